/*
 * Colours a renderer by a hue lerped from StartColorH to EndColorH by percent.
 */
using UnityEngine;

public class FxProperty : MonoBehaviour
{
    public Renderer Renderer;
    public float StartColorH;
    public float EndColorH;

    private float _curColorH;
    public void OnUpdate(float percent)
    {
        _curColorH = Mathf.Lerp(StartColorH, EndColorH, percent);
        // Hues are given on a 0 to 255 scale, and Renderer.material gives this renderer its own
        // material instance.
        Renderer.material.color = Color.HSVToRGB(_curColorH / 255f, 152f / 255f, 1);
    }
}
