/*
 * Window with no behavior of its own: each lifecycle override only calls the base class.
 */
using UnityEngine;

public class WndNewHandGuide : BaseWndSingleton<WndNewHandGuide, WndNewHandGuideMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    public override void OnClose()
    {
        base.OnClose();
    }
}
