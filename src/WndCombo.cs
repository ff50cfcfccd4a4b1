/*
 * Singleton window that announces kill streaks. AddRecord cancels any pending hide, writes the
 * names, shows the panel, plays a sound and sets a title chosen by the count, then schedules a new
 * hide after 2000. Because myTimer keeps only the latest timer, rapid records keep the panel open
 * until 2000 after the last one.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Object = System.Object;

public class WndCombo : BaseWndSingleton<WndCombo, WndComboMono>
{
    private int timeType = 0;
    private TimerSystem.Timer myTimer = null;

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

    public void AddRecord(string KillerName, string KilledName, int times)
    {
        // Without this removal, an earlier record's timer would hide the panel while a newer
        // record is showing.
        if (myTimer != null)
        {
            TimerSystem.Inst.Remove(myTimer);
        }
        CommonFunction.SetText(mono.Txt_Killer, KillerName); // 打别人的XX增加一条
        CommonFunction.SetText(mono.Txt_Killed, KilledName);
        CommonFunction.SetObjActive(mono.Obj_Panel, true);
        // Counts 1 to 5 map to sound 900+n and text 101002+n; for example, 3 gives 903 and 101005.
        if (times == 1)
        {
            MgrMusic.Instance.SoundPlayShot(901);
            CommonFunction.SetText(mono.Txt_KillName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101003));
        }
        else if(times == 2)
        {
            MgrMusic.Instance.SoundPlayShot(902);
            CommonFunction.SetText(mono.Txt_KillName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101004));
        }
        else if (times == 3)
        {
            MgrMusic.Instance.SoundPlayShot(903);
            CommonFunction.SetText(mono.Txt_KillName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101005));
        }
        else if (times == 4)
        {
            MgrMusic.Instance.SoundPlayShot(904);
            CommonFunction.SetText(mono.Txt_KillName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101006));
        }
        else if (times == 5)
        {
            MgrMusic.Instance.SoundPlayShot(905);
            CommonFunction.SetText(mono.Txt_KillName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101007));
        }
        else
        {
            // Any other count, 6 and above but also 0 or negative, uses this last pair.
            MgrMusic.Instance.SoundPlayShot(906);
            CommonFunction.SetText(mono.Txt_KillName_Language, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101008));
        }

        // Stored so that the next AddRecord can cancel it.
        myTimer = TimerSystem.Inst.AddTimer(2000, () =>
        {
            CommonFunction.SetObjActive(mono.Obj_Panel, false);
        });
    }
}
