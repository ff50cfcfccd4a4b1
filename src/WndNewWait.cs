/*
 * Two wait windows. WndNewWait sets a localized caption when it opens and takes a caller-supplied
 * time text through SetTextInfo; WndNewWait2 only defers to its base class.
 */
using UnityEngine;
public class WndNewWait : BaseWndSingleton<WndNewWait, WndNewWaitMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
    }

    public override void OnOpen()
    {
        base.OnOpen();

        CommonFunction.SetText(this.mono.txtWait_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100901));
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The text is shown exactly as given; OnOpen does not clear it, so it stays until the next
    /// call.
    /// </summary>
    public void SetTextInfo(string _timesContent)
    {
        CommonFunction.SetText(this.mono.txtWaitTime, _timesContent);
    }
}

public class WndNewWait2 : BaseWndSingleton<WndNewWait2, WndNewWaitMono2>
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
