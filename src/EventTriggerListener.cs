/*
 * Gives a UI object a click callback. Get attaches at most one listener per object, and a pointer
 * click runs the EventTrigger entries first and then onClick with the clicked object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 按钮点击监听：挂在 UI 对象上，点击时回调 onClick(被点的对象)。
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary> 取对象上的监听，没有就加一个 </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // With no onClick assigned, only the base EventTrigger entries run.
        base.OnPointerClick(eventData);
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
