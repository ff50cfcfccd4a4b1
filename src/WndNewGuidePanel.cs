/*
 * Runs the LavaGuide match. Opening hides the battle window, disables the main window's
 * UIListener, shows the guide title, and creates a LavaGuide room with prepared rank data. While
 * HandGuideLevel is 0 the countdown is shown and the close button is hidden. Pressing close sets
 * the level to 1, broadcasts GuideGameOver, closes the guide and wait windows, and restores the
 * battle window and listener.
 */
using UnityEngine;

public class WndNewGuidePanel : BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>
{
    public override void OnInit(GameObject _wnd)
    {
        base.OnInit(_wnd);
        CommonFunction.SetButtonClick(mono.CloseBtn, Close);
    }
    public override void OnOpen()
    {
        base.OnOpen();
        BaseWndSingleton<WndNewBattle, WndNewBattleMono>.Instance.OnClose();
        MgrNewMain.instance.wndMono.UIListener.enabled = false;
        mono.GuideTxtObj.SetActive(true);
        mono.TitleTxt.text= BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200302);
        GameDataManager.RoomType = RoomType.LavaGuide;
        LaunchManager.instance.CreateRoomWithMyOptions(GameDataManager.RoomType);
        LaunchManager.instance.PrepareRoomDataForLavaRank();
    }
    public void SetGuideTxtStep(int step)
    {
        CommonFunction.SetText(mono.TipsTxt, CommonFunction.GetMovieGuideString(step));
    }

    /// <summary>
    /// At level 0, shows the number and hides the close button; at any other level, goes straight
    /// to ShowBtn.
    /// </summary>
    public void  ShowCountDownTxt(int txt)
    {
        if (GameDataManager.HandGuideLevel == 0)
        {
            BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.mono.TxtCountDownTime.text = txt.ToString();
            BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.mono.CountDownObj.SetActive(true);
            BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.mono.CloseBtn.SetActive(false);
        }
        else
        {
            ShowBtn();
        }
    }
    public void ShowBtn()
    {
        BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.mono.CountDownObj.SetActive(false);
        BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.mono.CloseBtn.SetActive(true);
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    void Close(GameObject go)
    {
        // Raising the level first means later ShowCountDownTxt calls show the button instead of
        // the countdown.
        GameDataManager.HandGuideLevel = 1;

        mono.CountDownObj.SetActive(false);
        mono.CloseBtn.SetActive(false);
        mono.GuideTxtObj.SetActive(false);
        GameModeManager.Instance.GameMode.Notify.broadcast((ushort)ModeMsg.GuideGameOver);
        BaseWndSingleton<WndNewHandGuide, WndNewHandGuideMono>.Instance.OnClose();
        BaseWndSingleton<WndNewWait, WndNewWaitMono>.Instance.OnClose();
        BaseWndSingleton<WndNewWait2, WndNewWaitMono2>.Instance.OnClose();
        BaseWndSingleton<WndNewBattle, WndNewBattleMono>.Instance.OnOpen();
        MgrNewMain.instance.wndMono.UIListener.enabled = true;
        OnClose();
    }
}
