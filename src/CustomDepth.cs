/*
 * Applies `order` once at Start: a UI panel gets a Canvas with override sorting at that order and
 * a GraphicRaycaster, each added if missing; otherwise every Renderer on this object and its
 * active children gets that sorting order.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomDepth : MonoBehaviour {
    public int order;
    [Tooltip("是否为UI")]
    public bool isUIPanel = true;
    [Tooltip("界面上，包括子层级，是否有需要接收射线的组件，如按钮")]
    public bool panelHasButtom = true;

    void Start()
    {
        if(isUIPanel == true)
        {
            //UI层级
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
                canvas = gameObject.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;

            // A canvas that overrides sorting needs its own raycaster for its buttons to receive
            // clicks.
            GraphicRaycaster rcaster = GetComponent<GraphicRaycaster>();
            if(rcaster == null)
                rcaster = gameObject.AddComponent<GraphicRaycaster>();
        }
        else
        {
            //实体层级
            Renderer[] rs = GetComponentsInChildren<Renderer>();
            foreach (Renderer r in rs)
                r.sortingOrder = order;
        }
    }
}
