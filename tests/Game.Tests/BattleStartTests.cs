/*
 * Tests the paths from the lobby into a match and back, driving the game in two ways. The first
 * four tests use HostRun: each Run starts the host as a separate process, types the commands in,
 * and returns everything it printed. Parts then cuts that output at each Mark, so each show can be
 * checked on its own. The last three tests start the host inside this process through StartLobby
 * and read engine, Photon and manager state directly. The in-process tests rely on StartLobby
 * clearing the state an earlier test left in this process, which works only because test
 * parallelization is turned off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The ways from the lobby into a match and back: the tutorial, the two lava modes, the in-battle settings and
/// leaving the room. The levels are not written, so a match runs without heroes, spawn points or lava tiles.
/// </summary>
public class BattleStartTests
{
    // A click on nothing: its answer marks where one part of a run's output ends.
    const string Mark = "click ---";

    /// <summary>
    /// N Marks give N+1 parts, so parts[0] is everything printed before the first Mark; output with
    /// no Mark comes back as a single part.
    /// </summary>
    static string[] Parts(string output)
    {
        return output.Split(new[] { "no active object at ---" }, StringSplitOptions.None);
    }

    // A player who has done the tutorial: the first start creates the guest, then the guide level is saved as done.
    static void PastTheTutorial(HostRun host)
    {
        // This run only lets the first start create PlayerPrefs.json; SetPrefs parses that file,
        // so it must exist before the next line.
        host.Run("wait 3");
        // The value is merged into the saved prefs, so the next Run starts as a player who has
        // already finished the guide level.
        host.SetPrefs(new Newtonsoft.Json.Linq.JObject { ["gameDataHandGuideLevel"] = 1 });
    }

    [Fact]
    public void TutorialRunsTheGuideLevelAndItsCloseOpensTheBattleSelector()
    {
        using (var host = new HostRun())
        {
            // parts[0] is the guide about three seconds in; parts[1] is 16 s later, once the close
            // button has appeared; parts[2] is after the close click.
            string[] parts = Parts(host.Run("wait 3", "click Canvas/Ui_Offline/wndNewMainMono/btnBattle", "wait 3", "show", Mark,
                "wait 16", "show", Mark, "click Canvas/Ui_Offline/WndNewGuidePanelMono/CloseBtn", "wait 1", "show"));
            Assert.Contains("WndNewGuidePanelMono/TitleTxt = \"Tutorial\"", parts[0]);
            // The regex accepts any count from 10 to 15, leaving room for start-up timing.
            Assert.Matches("WndNewGuidePanelMono/TxtCountDownTime = \"1[0-5]\"", parts[0]);
            Assert.Contains("GuidePlane(Clone)/MyGameManager/txtGuide_1", parts[0]);
            // The close button is hidden while the countdown runs.
            Assert.DoesNotContain("CloseBtn", parts[0]);
            Assert.Contains("WndNewGuidePanelMono/CloseBtn [button]", parts[1]);
            Assert.Contains("wndNewBattleMono/objBtn_1 [button]", parts[2]);
            Assert.DoesNotContain("GuidePlane(Clone)", parts[2]);
            // Closing the guide also saves the guide level as done.
            Assert.Equal("1", host.Pref("gameDataHandGuideLevel"));
        }
    }

    [Fact]
    public void RankedLavaMatchMakesTheRoomWithNineRobotsLoadsItsLevelAndCountsDown()
    {
        using (var host = new HostRun())
        {
            PastTheTutorial(host);
            string[] parts = Parts(host.Run("wait 2", "click Canvas/Ui_Offline/wndNewMainMono/btnBattle", "click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1",
                "wait 1.5", "show", Mark, "wait 6", "show"));
            Assert.Contains("创建房间回调", parts[0]);
            Assert.Equal(9, Regex.Matches(parts[0], "存储房间Json数据：.*\"isRobot\":true").Count);
            Assert.Contains("加载场景完成：PunBasics_Room_30001", parts[0]);
            // Any of 3, 2 or 1 passes, since the exact second of the countdown depends on timing.
            Assert.Matches("MyGameManager/countDownText = \"[1-3]\"", parts[0]);
            // The match's result and lottery windows wait hidden until it opens them.
            Assert.DoesNotMatch("wndNewResultMono|wndNewLotteryMono", parts[0]);
            // parts[1] comes six seconds later, after the countdown has ended.
            Assert.Contains("Extensions/AliveCount = \"10\"", parts[1]);
            Assert.Contains("Extensions/WarlockTimeText = \"塌陷:1", parts[1]);
        }
    }

    [Fact]
    public void LavaSurvivalLoadsItsLevelAndRunsTheTwoMinuteClock()
    {
        using (var host = new HostRun())
        {
            PastTheTutorial(host);
            string[] parts = Parts(host.Run("wait 2", "click Canvas/Ui_Offline/wndNewMainMono/btnBattle", "click Canvas/Ui_Offline/wndNewBattleMono/objBtn_2",
                "wait 1.5", "show", Mark, "wait 6", "show"));
            Assert.Contains("加载场景完成：PunBasics_Room_30002", parts[0]);
            Assert.Contains("MyGameManager/timeText = \"02:00\"", parts[0]);
            // Six seconds later the two-minute clock reads 01:5x; any final digit passes.
            Assert.Matches("MyGameManager/timeText = \"01:5\\d\"", parts[1]);
        }
    }

    [Fact]
    public void InBattleSettingsSaveTheSoundAndJoystickChoices()
    {
        using (var host = new HostRun())
        {
            PastTheTutorial(host);
            // The printed output is not used; only the saved prefs are checked.
            host.Run("wait 2", "click Canvas/Ui_Offline/wndNewMainMono/btnBattle", "click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1", "wait 1.5",
                "click MyGameManager/Tog_Music", "click MyGameManager/Tog_MusicBg", "click MyGameManager/Tog_OperationFix");
            // Each of the three toggles flips its setting away from the default, giving 0, 0 and
            // 1.
            Assert.Equal("0", host.Pref("IsPlayClipKey"));
            Assert.Equal("0", host.Pref("IsPlayBGMKey"));
            Assert.Equal("1", host.Pref("BattleOpTypeKey"));
        }
    }

    // The start in this process, as a fresh install past the tutorial; nothing listens at the server address.
    static void StartLobby()
    {
        // Clearing the login singleton and the tables undoes what an earlier test in this process
        // left behind.
        MgrGameDataLogin.Instance = null;
        new MgrRefData().InitLogout();
        // Photon's offline room outlives the engine's reset: an earlier test's room is left first.
        if (PhotonNetwork.InRoom) PhotonNetwork.LeaveRoom();
        // A new temp data folder on every call makes each start a fresh install.
        Host.Start(Path.Combine(Path.GetTempPath(), "battlestart-" + Guid.NewGuid().ToString("N")), "device-s001", "127.0.0.1:9", "127.0.0.1:9");
        Engine.Wait(3f);
        // The guide level is set in memory after the start, not through prefs, so the battle
        // button opens the selector.
        GameDataManager.HandGuideLevel = 1;
        Host.Execute("click Canvas/Ui_Offline/wndNewMainMono/btnBattle");
    }

    [Fact]
    public void LeavingTheMatchRoomBringsTheLobbyBackWithTheRoomClosed()
    {
        StartLobby();
        Host.Execute("click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1");
        Engine.Wait(1.5f);
        Assert.Equal("PunBasics_Room_30001", SceneManager.GetActiveScene().name);

        // What the exit button's MyGameManager.LeaveRoom ends in.
        PhotonNetwork.LeaveRoom();
        Engine.Wait(0.5f);
        // Build index 0 is the lobby scene.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(GameRoomState.None, LaunchManager.instance.gameRoomState);
        Assert.False(PhotonNetwork.InRoom);
        Assert.NotNull(GameObject.Find("Canvas/Ui_Offline/wndNewMainMono/btnBattle"));
        Assert.Null(GameObject.Find("Canvas/Ui_Offline/wndNewResultMono"));
        // The lobby's UI listener is enabled again after the match.
        Assert.True(MgrNewMain.instance.wndMono.UIListener.enabled);
    }

    [Fact]
    public void LavaRoomGivesEveryoneOneOfTheTenPlacesAndTheModeItsPlan()
    {
        StartLobby();
        Host.Execute("click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1");
        Engine.Wait(1.5f);
        // Each player has its own room property, keyed with the "ID_" prefix and holding that
        // player's JSON, which is parsed back into PlayerPrivateData.
        PlayerPrivateData[] players = PhotonNetwork.CurrentRoom.CustomProperties.Keys.Cast<object>().Select(k => k.ToString()).Where(k => k.StartsWith("ID_"))
            .Select(k => new PlayerPrivateData(JsonUtilityPlus.ToObjectFromJS(PhotonNetwork.CurrentRoom.GetJson(k)))).ToArray();
        // The sorted team ids must be exactly 10001 through 10010, one for each of the ten
        // players.
        Assert.Equal(Enumerable.Range(10001, 10), players.Select(p => p.TeamID).OrderBy(t => t));
        // Exactly one entry is a non-robot, and it belongs to the local player.
        Assert.Equal(1, players.Count(p => !p.isRobot && p.PlayerID == GameDataManager.PlayerID));
        Assert.InRange(PhotonNetwork.CurrentRoom.GetRoomLavaPlan(), 0, GameMode_WarlockBattle.planList.Length - 1);
        Assert.IsType<GameMode_WarlockBattle>(GameModeManager.Instance.GameMode);
    }

    [Fact]
    public void NoMatchStartsWhileARewardWaitsOrTheNetworkIsGone()
    {
        StartLobby();
        // A queued reward blocks the start. GameStartButton is called directly, and neither a room
        // nor a room state follows.
        MgrGameDataLogin.Instance._rewardQueue.Enqueue(new RewardNewInfo());
        LaunchManager.instance.GameStartButton(RoomType.LavaRank);
        Assert.False(PhotonNetwork.InRoom);
        Assert.Equal(GameRoomState.None, LaunchManager.instance.gameRoomState);

        // The queue is emptied so that only the network being off blocks the second attempt.
        MgrGameDataLogin.Instance._rewardQueue.Clear();
        Host.Execute("net off");
        Host.Execute("click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1");
        Engine.Wait(1.5f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(GameRoomState.None, LaunchManager.instance.gameRoomState);
    }
}
