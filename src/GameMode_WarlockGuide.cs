/*
 * Tutorial variant of the lava round. AddNotify handles only countdown-over, death and
 * guide-game-over messages, so no drop or warning handlers are bound. GameStart skips the
 * countdown and starts a coroutine that, after two seconds, sets Start and opens guide step 1.
 * GameCountDownEverySec counts GameTime against a 17-second limit and shows the remaining time,
 * then on expiry shows the guide button and text. Deaths are ignored, and GameOver leaves the room
 * and clears the mode's timers.
 */
using Photon.Pun;
using System.Collections;
using UnityEngine;

/// <summary>
/// 岩浆指引
/// </summary>
public class GameMode_WarlockGuide : GameMode_WarlockBattle
{
	/// <summary>
	/// Registering only these messages means DropArea and ShowWarning never run in the guide.
	/// </summary>
	protected override void AddNotify()
	{
        _notify.add((ushort)ModeMsg.CountDownOver, CountDownOver);
        _notify.add<string>((ushort)ModeMsg.PlayerDie, PlayerDie);
        _warlockScene = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();


        _notify.add((ushort)ModeMsg.GuideGameOver, GameOver);
    }
    /// <summary>
    /// No countdown or game timer is created here, and CountDownOver is empty, so DropLand never
    /// runs and no areas drop.
    /// </summary>
    protected override void GameStart(object[] data)
    {
        LaunchManager.instance.GameTime = 0;

        for (int i = 0; i < _warlockScene.DropAreaList.Count; i++)
        {
            var thisArea = _warlockScene.DropAreaList[i];
            thisArea.FxGround.SetActive(false);
            thisArea.RedGround.SetActive(false);
        }

        _planStrs = planList;

        if (PhotonNetwork.IsMasterClient)
        {
            _planIndex = 0;
        }

        MyGameManager.Instance.ReadyTxt.gameObject.SetActive(false);
        MyGameManager.Instance.countDownText.gameObject.SetActive(false);

        // Runs the coroutine on the GameModeManager instance.
        GameModeManager.Instance.StartCoroutine(GuideStart());

        LaunchManager.instance.GameTime = 0;
    }

    /// <summary>
    /// GameTime counts seconds, compared directly with ModeTime. For example, at 5 the panel shows
    /// 12. From 18 onward TimeOver runs again on every tick.
    /// </summary>
    public override void GameCountDownEverySec(int nowTime)
    {
        LaunchManager.instance.GameTime++;
        if(LaunchManager.instance.GameTime > ModeTime)
        {
            TimeOver();
        }
        else
        {
            BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.ShowCountDownTxt((int)(ModeTime- LaunchManager.instance.GameTime));
        }
    }

    /// <summary>
    /// The two-second wait happens before play starts; only then does the state become Start.
    /// </summary>
    private IEnumerator GuideStart()
    {
        yield return new WaitForSeconds(2);

        _modeState = ModeState.Start; NotifyModeState();

        MyGameManager.Instance.countDownText.gameObject.SetActive(false);
        BaseWndSingleton<WndNewHandGuide, WndNewHandGuideMono>.Instance.mono.gameObject.SetActive(true);
        (GameModeManager.Instance.Extension as MyGameMgr_Extensions_LavaGuide).SetStep(1);
        BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.SetGuideTxtStep(1);
    }

    private void TimeOver()
    {
        BaseWndSingleton<WndNewGuidePanel, WndNewGuidePanelMono>.Instance.ShowBtn();

        MyGameManager.Instance.countDownText.text = BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200301);
        MyGameManager.Instance.countDownText.gameObject.SetActive(true);
    }

    protected override void CountDownOver()
    {
    }

    /// <summary>
    /// Leaves ModeTime at 17 plain seconds because GameCountDownEverySec compares it with GameTime.
    /// </summary>
    protected override void InitShow()
    {
        ModeTime = (int)(17) * 1;
        _warlockScene = MyGameMgr_Extensions_Normal.instance.GetComponent<WarLockScene>();
    }

    protected override void PlayerDie(string playerId)
    {
  
    }

    /// <summary>
    /// Always gives AI the first weapon in the weapon list, which must not be empty.
    /// </summary>
    public override int GetAiWpon()
    {
        int wponId = BaseRefDataSingleton<RefWeaponList>.Instance.refList[0].Id;
        return wponId;
    }


    /// <summary>
    /// Leaves the room and clears the mode's timers without setting End, then destroys the guide
    /// plane.
    /// </summary>
    public override void GameOver()
    {
        PhotonNetwork.LeaveRoom(true);
        TimerSystem.Inst.RemoveAllModeList();
        Object.Destroy(LaunchManager.instance.GuidePlane);
    }
}
