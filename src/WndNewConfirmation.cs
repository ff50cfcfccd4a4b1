/*
 * OK dialog whose OK button runs the callback given to Show once and then clears it. The close
 * button and the background close the dialog without running anything.
 */
using UnityEngine;

public class WndNewConfirmation : BaseWndSingleton<WndNewConfirmation, WndNewConfirmationMono>
{
    private Callback _clickOK;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.btnClose, OnClickClose);
        CommonFunction.SetButtonClick(mono.objCloseBg, OnClickClose);
        CommonFunction.SetButtonClick(mono.btnOK, OnClickOK);
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    void OnClickClose(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        OnClose();
    }

    /// <summary>
    /// OK does not close the window itself; the callback must do so if needed. A second click does
    /// nothing.
    /// </summary>
    void OnClickOK(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        if (_clickOK != null)
        {
            _clickOK();
        }
        _clickOK = null;
    }

    /// <summary>
    /// Sets the label and message before opening, replacing any earlier callback.
    /// </summary>
    public void Show(string content, Callback ClickOk)
    {
        CommonFunction.SetText(mono.txtOK_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100501));
        CommonFunction.SetText(mono.txtMessage, content);
        _clickOK = ClickOk;
        OnOpen();
    }
}
