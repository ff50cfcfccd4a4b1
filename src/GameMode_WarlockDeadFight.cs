/*
 * Variant of the lava round where dying never eliminates anyone. PlayerDie respawns the player and
 * refreshes stars. The round lasts a fixed 120 seconds, and the game timer's end callback calls
 * GameOver. Drops, warnings and the start countdown come from the base class. ShowTime adds an
 * mm:ss clock and a visible countdown for the last 15 seconds. Ranks come from the room's sorted
 * player list rather than from death order.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

/// <summary>
/// 熔岩生存淘汰
/// </summary>
public class GameMode_WarlockDeadFight : GameMode_WarlockBattle
{
    /// <summary>
    /// Counts ShowTime ticks.
    /// </summary>
    int _gameSecond;

	/// <summary>
	/// Nothing is added to allDeathDataList, so the base class's last-survivor ending never
	/// triggers. Each death instead respawns the player and sends a star value of 2 to all clients.
	/// </summary>
	protected override void PlayerDie(string playerId)
    {        
        if (_modeState == ModeState.End)
            return;

        PlayerPrivateData data = RoomDataManager.instance.GetPlayerDataByPlayerId(playerId);
        if (data != null)
        {
            ((PlayerCtrl)data.BaseCtrl).Reborn();

            int stars = 2;
            ((PlayerCtrl)data.BaseCtrl).photonView.RPC("RPC_RefreshStars", Photon.Pun.RpcTarget.All, stars);
        }  
    }

    /// <summary>
    /// Returns at once while _notLeaveRoom is set. Otherwise only the first call ends the mode and
    /// ranks the players. The clock reset and finish text are applied on every call that gets past
    /// the flag check.
    /// </summary>
    public override void GameOver()
    {
        if (MyGameManager.Instance._notLeaveRoom)
            return;

        if (_modeState != ModeState.End)
        {
            _modeState = ModeState.End;NotifyModeState();
            TimerSystem.Inst.Remove(_gameTime);

            CalculateRank();
        }

        MyGameManager.Instance.timeText.text = "00:00";
        MyGameManager.Instance.countDownText.gameObject.SetActive(false);
        MyGameManager.Instance.FinishObj.SetActive(true);
        CommonFunction.SetText(MyGameManager.Instance.FinishTxt, BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101009));

    }


    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Does not call the base version, so ModeTime stays in seconds: 120 gives "02:00" and a
    /// lifeTime of 120000 ms. The alive counter is not set here.
    /// </summary>
    protected override void InitShow()
    {
        ModeTime = (int)(2 * 60);
        MyGameManager.Instance.timeText.text = (ModeTime / 60).ToString("D2") + ":"
            + (ModeTime % 60).ToString("D2");
    }

    /// <summary>
    /// Redraws the full-length clock after the base start.
    /// </summary>
    protected override void GameStart(object[] data)
    {
        base.GameStart(data);
        MyGameManager.Instance.timeText.text = (ModeTime / 60).ToString("D2") + ":"
            + (ModeTime % 60).ToString("D2");
    }

    /// <summary>
    /// Matches the base version, and also has GameOver run when the timer expires. Each tick calls
    /// DropLand and then ShowTime, in the order they were attached to the delegate.
    /// </summary>
    protected override void CountDownOver()
    {
        if (PlayerButtonEventReg.instance != null)
            PlayerButtonEventReg.instance.GetComponent<GraphicRaycaster>().enabled = true;

        TimerSystem.Inst.Remove(_countDownTimer);

        _modeState = ModeState.Start; NotifyModeState();

        _gameTime = new TimerSystem.Timer();
        _gameTime.lifeTime = ModeTime * 1000;
        _gameTime.interval = 1000;
        _gameTime.intervalCallback = DropLand;
        _gameTime.callback = GameOver;
        TimerSystem.Inst.AddTimer(_gameTime);

        MyGameManager.Instance.countDownText.text = "GO!";
        TimerSystem.Inst.AddTimer(1000, delegate ()
        {
            MyGameManager.Instance.ReadyTxt.gameObject.SetActive(false);
            MyGameManager.Instance.countDownText.gameObject.SetActive(false);
        });

        _gameTime.intervalCallback += ShowTime;
    }

    /// <summary>
    /// Builds the display from the timer's remaining time in whole seconds. For example, 14 seconds
    /// left shows "14" in the countdown text and "00:14" on the clock. The countdown text is hidden
    /// outside the range 1 to 15.
    /// </summary>
    protected void ShowTime(int delta)
    {
        _gameSecond++;

        int totalSec = Mathf.FloorToInt(_gameTime.surplusTime / 1000);
        if (totalSec <= 15 && totalSec > 0)
        {
            MyGameManager.Instance.countDownText.gameObject.SetActive(true);
            MyGameManager.Instance.countDownText.GetComponent<EasyTween>().OpenObjectAnimation();
            MyGameManager.Instance.countDownText.text = totalSec.ToString();
        }
        else
        {
            MyGameManager.Instance.countDownText.gameObject.SetActive(false);
        }

        int min = totalSec / 60;
        int sec = totalSec % 60;
        MyGameManager.Instance.timeText.text = (min).ToString("D2") + ":"
            + (sec).ToString("D2");
    }

    /// <summary>
    /// Ranks follow the sorted list position, counting every entry, but only Player characters are
    /// published. For example, a sorted list of [AI, player] gives the player rank 2. The room is
    /// left one second later.
    /// </summary>
    protected override void CalculateRank()
    {
        LaunchManager.instance.allPlayerDataList.Clear();

        int rank = 0;
        foreach (PlayerPrivateData ppd in RoomDataManager.instance.getSortedPlayPrivateDataList())
        {
            rank++;
            ppd.Rank = rank;
            if (ppd.BaseCtrl.characterType == CharacterType.Player)
            {
                LaunchManager.instance.allPlayerDataList.Add(ppd);
            }
        }

        LaunchManager.instance.SetGameOverDelegate();

        TimerSystem.Inst.AddTimer(1000, MyGameManager.Instance.LeaveRoom);
    }

}
