/*
 * Controls the lifetime of a pooled effect. Each enable clears trail points, starts a timer that
 * after DestroyTime either deactivates the object or returns it to GamePool, and resets material
 * alphas to their start values. FadeOut, a coroutine started from elsewhere, lerps those alphas
 * toward the end values.
 */
using System.Collections;
using UnityEngine;

public class FxDuration : MonoBehaviour
{
    public float DestroyTime;

    public bool IsHide;
    public TrailRenderer[] trailRenderers;

    public float FadeOutTime;
    public Material[] Materials;
    public float[] InitMatAlphas;
    public float[] EndMatAlphas;

    public void ClearTrailRenderPoint()
    {
        int len = trailRenderers.Length;
        if (len > 0)
        {
            for (int i = 0; i < len; i++)
            {
                trailRenderers[i].Clear();
            }
        }
    }
    private void OnEnable()
    {
        ClearTrailRenderPoint();
        StopCoroutine("Destroy");
        StopCoroutine("Hide");
        // A DestroyTime of zero or less starts no timer, so the effect stays active until
        // something else removes it.
        if (DestroyTime > 0)
        {
            if (!IsHide)
            {
                StartCoroutine(Destroy());
            }
            else
            {
                StartCoroutine(Hide());
            }
        }

        if (Materials != null && Materials.Length > 0)
        {
            for (int i = 0, len = Materials.Length; i < len; i++)
            {
                // InitMatAlphas and EndMatAlphas are indexed alongside Materials and must be at
                // least as long.
                Color color = Materials[i].GetColor("_Color");
                Materials[i].SetColor("_Color", new Color(color.r, color.g, color.b, InitMatAlphas[i]));
            }
        }
    }

    private IEnumerator Hide()
    {
        yield return new WaitForSeconds(DestroyTime);
        this.gameObject.SetActive(false);
    }

    private IEnumerator Destroy()
    {
        yield return new WaitForSeconds(DestroyTime);
        // The object's name is the pool key it is returned under.
        GamePool.instance.RecycleGO(this.name, this.transform);
    }

    public IEnumerator FadeOut()
    {
        float time = 0;
        do
        {
            yield return new WaitForEndOfFrame();
            time += Time.deltaTime;
            if (Materials != null && Materials.Length > 0)
            {
                for (int i = 0, len = Materials.Length; i < len; i++)
                {
                    Color color = Materials[i].GetColor("_Color");

                    // Example: FadeOutTime 0.5 and alphas 1 to 0 give about 0.5 after 0.25 s. A
                    // FadeOutTime of zero jumps to the end alpha after one frame.
                    Materials[i].SetColor("_Color", new Color(color.r, color.g, color.b, Mathf.Lerp(InitMatAlphas[i], EndMatAlphas[i], time / FadeOutTime)));
                }
            }
        } while (time < FadeOutTime);
    }
}
