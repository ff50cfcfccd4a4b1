/*
 * Battle-mode selection window. OnInit wires the back, rules and two mode buttons once, and each
 * one plays the same click sound first. OnOpen fills the button labels and descriptions through
 * OnData every time the window is shown. The two mode buttons differ only in the RoomType they
 * pass to LaunchManager.
 */
using UnityEngine;

public class WndNewBattle : BaseWndSingleton<WndNewBattle, WndNewBattleMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);

        //返回
        CommonFunction.SetButtonClick(mono.objBtn_Back, (go) =>
        {
            MgrMusic.Instance.SoundPlayShot(3, 1.0f);
            // The sound plays before closing, which goes through this window's own OnClose
            // override.
            OnClose();
        });

        //游戏规则
        CommonFunction.SetButtonClick(mono.objBtn_Question, (go) =>
        {
            MgrMusic.Instance.SoundPlayShot(3, 1.0f);

            WndNewGuidePanel.Instance.OnOpen();
        });

        //排位模式
        CommonFunction.SetButtonClick(mono.objBtn_1, (go) =>
        {
            MgrMusic.Instance.SoundPlayShot(3, 1.0f);

            DebugGame.Log("开始战斗！！！！！！！！！！！！！！！！！！！！", DebugColor.Green);

            LaunchManager.instance.GameStartButton(RoomType.LavaRank);
        });

        //休闲模式
        CommonFunction.SetButtonClick(mono.objBtn_2, (go) =>
        {
            MgrMusic.Instance.SoundPlayShot(3, 1.0f);

            DebugGame.Log("开始战斗！！！！！！！！！！！！！！！！！！！！", DebugColor.Green);

            // The casual entry launches LavaRankDeadFight rather than a separate casual type.
            LaunchManager.instance.GameStartButton(RoomType.LavaRankDeadFight);
        });


    }

    public override void OnOpen()
    {
        base.OnOpen();
        // Labels are reapplied on every open rather than once in OnInit.
        OnData();
    }

    public override void OnClose()
    {
        base.OnClose();


    }

    /// <summary>
    /// Both mode buttons use language id 101202 for their caption, while their names and
    /// descriptions come from different sources.
    /// </summary>
    void OnData()
    {
        //排位模式
        CommonFunction.SetText(mono.txtBtn_Name_1_Language, RefLanguageList.Instance.GetNewLanguage(101201));
        CommonFunction.SetText(mono.txtBtn_1_Language, RefLanguageList.Instance.GetNewLanguage(101202));
        CommonFunction.SetText(mono.txtBtn_Desc_1_Language, CommonFunction.GetBattleTips_1());



        //休闲模式
        CommonFunction.SetText(mono.txtBtn_Name_2_Language, RefLanguageList.Instance.GetNewLanguage(101203));
        CommonFunction.SetText(mono.txtBtn_2_Language, RefLanguageList.Instance.GetNewLanguage(101202));
        CommonFunction.SetText(mono.txtBtn_Desc_2_Language, CommonFunction.GetBattleTips_2());





    }

}
