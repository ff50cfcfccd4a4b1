/*
 * Scene holder for the lava arena, referencing its areas, lava, bubbles and reflection renderer.
 * Update moves the reflection hue back and forth between 0 and 1, and ShowBubbleNear shows a few
 * random bubbles close to a target.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarLockScene : MonoBehaviour
{
    [Tooltip("地块预制件")]
    public List<LavaGround> DropAreaList;
    [Tooltip("岩浆")]
    public LavaSystem Lava;
    public List<Transform> Bubbles;
    public MeshRenderer ReflectionRender;

    /// <summary>
    /// _colorH is the hue from 0 to 1, and _add is its direction. _add starts at 0, so on the first
    /// frame the hue stays at 0 and the else branch sets _add to 1.
    /// </summary>
    float _colorH;
    int _add;
    float _time;
    List<GameObject> ShowList = new List<GameObject>();
    public void AddBubble(int areaIndex)
    {
    }


    private void Update()
    {
        // At 0.022222 per second, one sweep from 0 to 1 takes about 45 seconds.
        _colorH += Time.deltaTime * 0.022222f * _add;
        _colorH = Mathf.Clamp(_colorH, 0, 1);
        if (_colorH == 1f)
        {
            _add = -1;
        }
        else if (_colorH == 0)
        {
            _add = 1;
        }
        // Writing to sharedMaterial changes every renderer that uses this material.
        ReflectionRender.sharedMaterial.color = Color.HSVToRGB(_colorH, 84f / 255f, 103f / 255f);
    }

    /// <summary>
    /// First hides the bubbles from the previous call. It then shows up to count distinct bubbles
    /// within 10 units of the target, since the squared distance is below 100. Chosen bubbles are
    /// removed from the candidates, so none is picked twice. If none are in range, nothing is
    /// shown.
    /// </summary>
    public void ShowBubbleNear(Transform target, int count)
    {
        for (int i = 0; i < ShowList.Count; i++)
        {
            ShowList[i].SetActive(false);
        }
        ShowList.Clear();
        List<int> indexList = new List<int>();
        for (int i = 0; i < Bubbles.Count; i++)
        {
            if ((Bubbles[i].position - target.position).sqrMagnitude < 100f)
            {
                indexList.Add(i);
            }
        }
        if (indexList.Count > 0)
        {
            int idx = 0;
            for (int i = 0; i < count; i++)
            {
                idx = Random.Range(0, indexList.Count);
                var obj = Bubbles[indexList[idx]].gameObject;
                ShowList.Add(obj);
                obj.SetActive(true);
                indexList.RemoveAt(idx);
                if (indexList.Count == 0)
                {
                    break;
                }
            }
        }
    }
}
