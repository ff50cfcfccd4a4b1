/*
 * Shows a brief message that dismisses itself. Show writes the text and then opens, and opening
 * arms a TimerSystem timer with delay 2000 whose callback closes the window. Closing by any path
 * removes the pending timer.
 */
using UnityEngine;

public class WndNewHint : BaseWndSingleton<WndNewHint, WneNewHintMono>
{
    bool _isWindow;
    TimerSystem.Timer _thisTimer;

    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
       
    }

    public override void OnOpen()
    {
        base.OnOpen();
        if(_thisTimer != null)
        {
            TimerSystem.Inst.Remove(_thisTimer);
        }
        _thisTimer = null;
        // A fresh timer is started on every open; the earlier one is removed first.
        _thisTimer = TimerSystem.Inst.AddTimer(2000, () => { OnClose(); });
    }

    public override void OnClose()
    {
        base.OnClose();
        if(_thisTimer != null)
        {
            TimerSystem.Inst.Remove(_thisTimer);
        }
    }

    public void Show(string content)
    {
        CommonFunction.SetText(mono.txtMessage, content);
        OnOpen();
    }
}
