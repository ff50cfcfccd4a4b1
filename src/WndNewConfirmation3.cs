/*
 * Yes/cancel dialog: Show sets both button labels, the message and the callback, then opens with a
 * sound.
 */
using UnityEngine;

public class WndNewConfirmation3 : BaseWndSingleton<WndNewConfirmation3, WndNewConfirmation3Mono>
{
    public Callback _clickOK;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.btnYes, OnClickOK);
        CommonFunction.SetButtonClick(mono.btnCancel, OnClickClose);
    }

    public override void OnOpen()
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Cancel closes without running or clearing the callback; the next Show replaces it.
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        OnClose();
    }

    /// <summary>
    /// With a callback set, OK runs it, clears it and closes. With none, OK does nothing and the
    /// window stays open.
    /// </summary>
    void OnClickOK(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        if (_clickOK != null)
        {
            _clickOK();
            _clickOK = null;
            OnClose();
        }
    }

    public void Show(string content, Callback ClickOk)
    {
        CommonFunction.SetText(mono.txtYes_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101301));
        CommonFunction.SetText(mono.txtCancel_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101302));
        CommonFunction.SetText(mono.txtMessage, content);
        _clickOK = ClickOk;
        OnOpen();
    }
}
