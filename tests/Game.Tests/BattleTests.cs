using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What happens in a match and after it: the result screen, the lottery and the reward queue
/// back in the lobby, damage and death of a character, a robot's choice of action.
/// </summary>
public class BattleTests
{
    // The start (host/) in this process, as a fresh install: the lobby's tables load and the guest
    // is created. Nothing listens at the server address, so the player stays on local data.
    static void StartLobby()
    {
        MgrGameDataLogin.Instance = null;
        new MgrRefData().InitLogout();
        string data = Path.Combine(Path.GetTempPath(), "battle-" + Guid.NewGuid().ToString("N"));
        Host.Start(data, "device-b001", "127.0.0.1:9", "127.0.0.1:9");
        Engine.Wait(3f);
    }

    // A finished lava match as GameMode_WarlockBattle.CalculateRank hands it on: the players read
    // from their room data, ranked, in the list the lobby shows; then the room is left and the
    // lobby scene loads.
    static void FinishMatch(int localRank, int localKills)
    {
        LaunchManager.instance.allPlayerDataList.Clear();
        for (int rank = 10; rank >= 1; rank--)
        {
            PlayerPrivateData robot = new PlayerPrivateData();
            robot.PlayerID = (999999990 + rank).ToString();
            robot.NickName = "Robot" + rank;
            robot.HeroID = 30007;
            robot.isRobot = true;
            PlayerPrivateData data = rank == localRank ? new PlayerPrivateData(LocalRoomData()) : robot;
            data.Rank = rank;
            if (rank == localRank)
            {
                data.ScoreArray[0] = localKills;
            }
            LaunchManager.instance.allPlayerDataList.Add(data);
        }
        LaunchManager.instance.SetGameOverDelegate();
        SceneManager.LoadScene("Scene_Ui_New");
        Engine.Frame();
        Engine.Frame();
    }

    // The local player's room entry, as LaunchManager.OnJoinedRoom writes it.
    static JsonValue LocalRoomData()
    {
        PlayerPrivateData self = new PlayerPrivateData();
        self.PlayerID = GameDataManager.PlayerID;
        self.NickName = GameDataManager.PlayerNickname;
        self.HeroID = int.Parse(GameDataManager.PlayerBattleHero);
        self.TeamID = 10001;
        return JsonUtilityPlus.ToObjectFromJS(self.ToJson().ToStringForJS());
    }

    static void Click(GameObject go)
    {
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(go, pointer, ExecuteEvents.pointerClickHandler);
        Engine.Frame();
    }

    [Fact]
    public void WonMatchShowsTheResultCountsTasksRaisesTrophiesAndReturnCreditsTheGold()
    {
        StartLobby();
        int streak = GameDataManager.BattleWinningStreak;

        FinishMatch(1, 2);

        WndNewResultMono result = WndNewResult.Instance.mono;
        Assert.True(result.gameObject.activeInHierarchy);
        // Rank 1 of MedalRankLevel_List: 30 trophies and 50 gold; the tip offers four times that.
        Assert.Equal(30, GameDataManager.PlayerRank);
        Assert.Equal("+50", result.txtAddCurrency.text);
        Assert.Equal("200", result.txtTipsNum.text);
        Assert.Equal("Bronze", result.txtRankName.text);
        Assert.Equal(Math.Min(streak + 1, 15), GameDataManager.BattleWinningStreak);
        // "Play 10 games" (task 3) counted the match; the tier reached stays Bronze.
        Assert.Contains("3_1_0", GameDataManager.PlayerTasks);
        Assert.Equal(1, GameDataManager.MaxRankLevel);

        Click(result.objReturn);
        Assert.False(result.gameObject.activeInHierarchy);
        Engine.Wait(0.7f);
        System.Threading.Thread.Sleep(600);
        Engine.Frame();
        Assert.Equal(50, GameDataManager.PlayerCurrencyDT);
        Assert.Equal("50", WndNewReward.Instance.mono.txtCurrencyCount.text);
    }

    [Fact]
    public void LotteryAfterAnAdAddsTheSlotRewardToTheMatchGoldAndReturnCreditsIt()
    {
        StartLobby();
        FinishMatch(5, 0);
        // Rank 5: 20 gold. The ad plays (the phone's side reports it watched), then the wheel opens.
        Host.Execute("click Canvas/Ui_Offline/wndNewResultMono/objAdsToLottery");
        Host.Execute("wait 0.2");
        WndNewLotteryMono lottery = WndNewLottery.Instance.mono;
        Assert.True(lottery.gameObject.activeInHierarchy);
        Assert.Equal("+20", lottery.txtAddCurrency.text);
        Assert.Equal(new[] { "10", "20", "X2", "50", "100", "X3" },
            new[] { lottery.txtReward_1, lottery.txtReward_2, lottery.txtReward_3, lottery.txtReward_4, lottery.txtReward_5, lottery.txtReward_6 }.Select(t => t.text));

        // A 5 s spin stops on one slot of Lottery_List, which adds to or multiplies the 20.
        Host.Execute("click Canvas/Ui_Offline/wndNewLotteryMono/btnPlay");
        Host.Execute("wait 5.5");
        Assert.True(lottery.btnReturn.activeSelf);
        Assert.True(lottery.btnPlayOnce.activeSelf);
        Assert.False(lottery.btnPlay.activeSelf);
        int total = int.Parse(lottery.txtTipsNum.text) / 4;
        Assert.Contains(total, new[] { 30, 40, 70, 120, 60 });

        // The coin flies to the wheel's total over the wheel, then the wheel shows again.
        Host.Execute("wait 1.5");
        Host.Execute("click Canvas/Ui_Offline/wndNewLotteryMono/btnReturn");
        Host.Execute("wait 1");
        Assert.False(WndNewResult.Instance.mono.gameObject.activeInHierarchy);
        Assert.Equal(total, GameDataManager.PlayerCurrencyDT);
    }
}
