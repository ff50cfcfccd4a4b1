/*
 * Each test starts a HostRun, runs typed commands, and checks the printed `show` text, the saved
 * preferences and the test server's records. A later host.Run on the same host starts the game
 * again over the same data folder, which is how the tests check that data persists. Deleting that
 * folder makes the next start behave as it would after a reinstall.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

// The lobby's jobs, each run from the start (host/) with typed commands, as a player would.
public class LobbyTests
{
    [Fact]
    public void FirstStartCreatesTheGuestAndShowsTheLobbyAndASecondStartKeepsIt()
    {
        using (var host = new HostRun())
        {
            string shown = host.Run("wait 3", "show");
            string nickname = host.Pref("GameData_PlayerName");
            // A fresh guest gets a nickname beginning with Player, no gold and the Bronze rank,
            // and its player id is the device id.
            Assert.StartsWith("Player", nickname);
            Assert.Contains("wndNewMainMono/inputFieldPlayerName [input \"" + nickname + "\"]", shown);
            Assert.Contains("wndNewMainMono/txtGold = \"0\"", shown);
            Assert.Contains("wndNewMainMono/txtPlayerRank = \"Bronze\"", shown);
            Assert.Equal(host.DeviceId, host.Pref("GameData_PlayerId"));
            Assert.Equal("30007", host.Pref("GameData_BattleHero"));
            // The task list is built, and today's login counted on the login task.
            Assert.Equal("1_1_0", host.Pref("GameData_PlayerTasksStringArray0"));

            // A second start keeps the same nickname instead of making a new one.
            host.Run("wait 3");
            Assert.Equal(nickname, host.Pref("GameData_PlayerName"));
        }
    }

    [Fact]
    public void ASidewaysDragTurnsTheLobbyHeroAndAMostlyVerticalOneDoesNot()
    {
        using (var host = new HostRun())
        {
            // Each drag takes start x, start y, end x and end y. The first drag moves 200 across
            // and 10 down; the second moves 10 across and 200 down.
            string shown = host.Run("wait 2", "show", "drag 500 800 700 810", "show", "drag 500 800 510 1000", "show");
            var turns = Regex.Matches(shown, @"objHeroParanct/Hero\(Clone\) \[model turned (\d+)\]");
            Assert.Equal(3, turns.Count);
            // The sideways drag changed the captured turn value, and the vertical drag left it as
            // it was.
            Assert.NotEqual(turns[0].Groups[1].Value, turns[1].Groups[1].Value);
            Assert.Equal(turns[1].Groups[1].Value, turns[2].Groups[1].Value);
        }
    }

    [Fact]
    public void TheFirstStartRegistersOnTheServerAndAFreshFolderRestoresTheServersPlayer()
    {
        using (var host = new HostRun())
        {
            host.Run("wait 3");
            // Once registered on the server, the player is no longer flagged as temporary data.
            Assert.Equal("0", host.Pref("gameDataIsTempData"));
            Assert.Contains("\"PlayerName\":\"" + host.Pref("GameData_PlayerName") + "\"", host.Server.GetLeaderboard(host.DeviceId));

            // A phone whose id the server knows, with its data folder wiped (as after a reinstall).
            host.DeviceId = "device-known";
            // This server record, with rank 150, two heroes, two weapons and three tasks, is what
            // the start from an empty folder should find.
            host.Server.GetPlayerData(host.Signed(new JObject
            {
                ["DeviceUniqueId"] = host.DeviceId,
                ["PlayerName"] = "Keeper", ["PlayerGD"] = 500, ["PlayerCT"] = 20, ["PlayerRank"] = 150,
                ["PlayerHeros"] = "30007|30001|", ["PlayerArmss"] = "1|2|", ["PlayerTasks"] = "1_3_0|2_1_0|3_0_0|",
            }));
            Directory.Delete(host.DataDir, true);
            // The start asks whether to load the server's player, and clicking Yes copies that
            // player's data in.
            string shown = host.Run("wait 3", "show", "click Canvas/Ui_Offline/wndNewConfirmationMono3/btnYes", "wait 1", "show");
            Assert.Contains("wndNewConfirmationMono3/txtMessage = \"Do you want to load <color=red>Keeper</color>'s progress?", shown);
            Assert.Contains("wndNewMainMono/inputFieldPlayerName [input \"Keeper\"]", shown);
            Assert.Contains("wndNewMainMono/txtGold = \"500\"", shown);
            Assert.Contains("wndNewMainMono/txtDiamond = \"20\"", shown);
            // Rank 150 shows as Silver, while the new player's rank showed as Bronze.
            Assert.Contains("wndNewMainMono/txtPlayerRank = \"Silver\"", shown);
            Assert.Equal("30001", host.Pref("GameData_PlayerHerosStringArray1"));
            Assert.Equal("2", host.Pref("GameData_PlayerArmssStringArray1"));
            Assert.Equal("1_3_0", host.Pref("GameData_PlayerTasksStringArray0"));
            Assert.Equal("0", host.Pref("gameDataIsTempData"));
        }
    }

    [Fact]
    public void ANewNicknameIsFilteredSavedAndSentToTheServer()
    {
        using (var host = new HostRun())
        {
            // The first type command enters a name containing a banned word; the second enters
            // nothing.
            string shown = host.Run("wait 3", "type Canvas/Ui_Offline/wndNewMainMono/inputFieldPlayerName Big idiot", "wait 1",
                "type Canvas/Ui_Offline/wndNewMainMono/inputFieldPlayerName", "wait 1", "show");
            // The banned word becomes five asterisks, one per letter, and the rest of the name is
            // kept.
            Assert.Equal("Big *****", host.Pref("GameData_PlayerName"));
            Assert.Contains("\"PlayerName\":\"Big *****\"", host.Server.GetLeaderboard(host.DeviceId));
            // An empty name puts the saved one back.
            Assert.Contains("wndNewMainMono/inputFieldPlayerName [input \"Big *****\"]", shown);

            // A banned word in capitals is caught too.
            host.Run("wait 3", "type Canvas/Ui_Offline/wndNewMainMono/inputFieldPlayerName My IDIOT", "wait 1");
            Assert.Equal("My *****", host.Pref("GameData_PlayerName"));
        }
    }

    [Fact]
    public void TheBackKeyAsksToQuitAndConfirmingEndsTheGame()
    {
        using (var host = new HostRun())
        {
            // Escape opens a quit hint, and confirming it ends the game.
            string shown = host.Run("wait 3", "key Escape", "wait 0.5", "show", "click Canvas_Hint(Clone)/confirmButton", "wait 1", "show");
            Assert.Contains("Canvas_Hint(Clone)/contentText = \"Quit the game?\"", shown);
            // The game ended at the confirmation, so the second show never ran.
            Assert.Single(Regex.Matches(shown, "contentText"));
        }
    }

    [Fact]
    public void LosingTheNetworkShowsTheOfflineHintUntilItComesBack()
    {
        using (var host = new HostRun())
        {
            // The hint is in the show taken while offline and gone from the show taken after the
            // network returns.
            string shown = host.Run("wait 3", "net off", "wait 2.5", "show", "net on", "wait 2.5", "show");
            Assert.Single(Regex.Matches(shown, Regex.Escape("Canvas_OfflineHint(Clone)/Text = \"No network connection\"")));
        }
    }
}
