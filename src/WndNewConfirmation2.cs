/*
 * Dialog like WndNewConfirmation, but it plays a sound on opening and keeps its public callback
 * after OK. Each OK click runs the callback again until a caller clears or replaces it.
 */
using UnityEngine;

public class WndNewConfirmation2 : BaseWndSingleton<WndNewConfirmation2, WndNewConfirmationMono>
{
    public Callback _clickOK;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.btnClose, OnClickClose);
        CommonFunction.SetButtonClick(mono.objCloseBg, OnClickClose);
        CommonFunction.SetButtonClick(mono.btnOK, OnClickOK);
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

    void OnClickClose(GameObject obj)
    {
        OnClose();
    }

    /// <summary>
    /// OK neither closes the window nor clears _clickOK; callers such as the battle-buff flow do
    /// both.
    /// </summary>
    void OnClickOK(GameObject obj)
    {
        MgrMusic.Instance.SoundPlayShot(3, 1);
        _clickOK();
    }

    public void Show(string content, Callback ClickOk)
    {
        CommonFunction.SetText(mono.txtOK_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200202));
        CommonFunction.SetText(mono.txtMessage, content);
        _clickOK = ClickOk;
        OnOpen();
    }
}
