/*
 * Each test drives the lobby through a command list on a HostRun and reads the text that each
 * `show` prints, along with the preferences and server records left behind. The output is split on
 * a window's close-button row, so every piece can be matched to one `show`. A second host.Run on
 * the same host starts the game again over the saved data, which is how the tests check what
 * persists.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;

// The lobby's menus (settings, leaderboard, battle selector, task rewards), each run from the start (host/) with
// typed commands, as a player would.
public class LobbyMenuTests
{
    /// <summary>
    /// Each prefix is a click command, and the child's name is appended to it to target one
    /// window's control.
    /// </summary>
    const string Main = "click Canvas/Ui_Offline/wndNewMainMono/";
    const string Setting = "click Canvas/Ui_Offline/wndNewSettingMono/";

    [Fact]
    public void SettingsSwitchTheMusicAndSoundAndTheLanguageAndKeepThem()
    {
        using (var host = new HostRun())
        {
            // Background music is switched off, then on again, and then sound and Chinese are
            // switched, with one `show` after each of the three steps.
            string shown = host.Run("wait 3", Main + "btnSetting", "wait 1",
                Setting + "objToggleMusicBg", "wait 1", "show",
                Setting + "objToggleMusicBg", "wait 1", "show",
                Setting + "objToggleMusic", Setting + "objToggleChinese", "wait 1", "show");
            // Each settings `show` prints the close-button row, so three shows give four parts:
            // part 0 is what came before the first show, and part n starts at the n-th show.
            string[] shows = shown.Split("wndNewSettingMono/objClose [button]");
            Assert.Equal(4, shows.Length);
            Assert.Contains("objToggleMusicBg [toggle off]", shows[1]);
            Assert.DoesNotContain("MgrMusic [playing", shows[1]);
            // Turning background music back on restarts track bgm_0.
            Assert.Contains("MgrMusic [playing bgm_0]", shows[2]);
            Assert.Contains("objToggleMusic [toggle off]", shows[3]);
            Assert.Contains("txtMusic_Language = \"音效\"", shows[3]);
            Assert.Contains("txtMusicBg_Language = \"音乐\"", shows[3]);
            // Sound was switched once and is saved as 0; background music went off and then on, so
            // it is saved as 1.
            Assert.Equal("0", host.Pref("GameData_SystemMusic"));
            Assert.Equal("1", host.Pref("GameData_SystemMusicBg"));
            Assert.Equal("Chinese", host.Pref("GameData_SystemLanguage"));

            // This run restarts over the saved settings, so the main window's texts, including the
            // rank name, come up in Chinese, and the music plays.
            shown = host.Run("wait 3", "show");
            Assert.Contains("wndNewMainMono/txtBattleName_Language = \"战斗\"", shown);
            Assert.Contains("wndNewMainMono/txtPlayerRank = \"青铜\"", shown);
            Assert.Contains("MgrMusic [playing bgm_0]", shown);
        }
    }

    [Fact]
    public void LeaderboardRanksThePlayersOnTheServerWithThePlayersOwnRow()
    {
        using (var host = new HostRun())
        {
            // Three other players are given ranks 250, 40 and 10, and the new local player is
            // expected to come fourth below them.
            foreach (var (id, name, rank) in new[] { ("other-1", "Ann", 250), ("other-2", "Bob", 40), ("other-3", "Cid", 10) })
            {
                // GetPlayerData with a name creates the server record, and SetLeaderboard then
                // gives that record its rank.
                host.Server.GetPlayerData(host.Signed(new JObject { ["DeviceUniqueId"] = id, ["PlayerName"] = name }));
                host.Server.SetLeaderboard(host.Signed(new JObject { ["DeviceUniqueId"] = id, ["PlayerRank"] = rank.ToString() }, true));
            }

            string shown = host.Run("wait 3", Main + "btnLeaderboard", "wait 2", "show");
            string nickname = host.Pref("GameData_PlayerName");
            // Grid rows are clones of one item. The first row has no suffix and later rows end in
            // #2, #3 and so on, in rank order from highest.
            const string grid = "wndNewRankMono/objGrid/objItem(Clone)";
            Assert.Contains(grid + "/txtRankPlayerName = \"Ann\"", shown);
            Assert.Contains(grid + "/txtRankValue = \"250\"", shown);
            Assert.Contains(grid + "#2/txtRankPlayerName = \"Bob\"", shown);
            Assert.Contains(grid + "#3/txtRankPlayerName = \"Cid\"", shown);
            // The local player appears twice: as the fourth grid row and again in the objSelf row.
            Assert.Contains(grid + "#4/txtRankNum = \"4\"", shown);
            Assert.Contains(grid + "#4/txtRankPlayerName = \"" + nickname + "\"", shown);
            Assert.Contains("wndNewRankMono/objSelf/txtRankNum = \"4\"", shown);
            Assert.Contains("wndNewRankMono/objSelf/txtRankPlayerName = \"" + nickname + "\"", shown);
            Assert.Contains("wndNewRankMono/txtTitleName = \"Leaderboard\"", shown);
        }
    }

    [Fact]
    public void BattleButtonOpensTheTutorialFirstThenTheBattleWindowWhoseButtonMakesTheRoom()
    {
        using (var host = new HostRun())
        {
            // Until the tutorial level is set, the battle button opens the tutorial panel and not
            // the battle window.
            string shown = host.Run("wait 3", Main + "btnBattle", "wait 1", "show");
            Assert.Contains("WndNewGuidePanelMono/TitleTxt = \"Tutorial\"", shown);
            Assert.DoesNotContain("wndNewBattleMono", shown);

            // The tutorial was played to its end.
            host.SetPrefs(new JObject { ["gameDataHandGuideLevel"] = 1 });
            // Clicking the first battle entry makes a room and joins it; the three log lines
            // asserted below follow those steps.
            shown = host.Run("wait 3", Main + "btnBattle", "wait 1", "show", "click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1", "wait 1");
            Assert.Contains("wndNewBattleMono/txtBtn_Name_1_Language = \"Lava battle\"", shown);
            Assert.Contains("wndNewBattleMono/txtBtn_Desc_1_Language = \"<color=#FFFFFF>Tips: </color>Survive to the end!\"", shown);
            Assert.Contains("wndNewBattleMono/txtBtn_Name_2_Language = \"Lava survival\"", shown);
            Assert.DoesNotContain("WndNewGuidePanelMono", shown);
            Assert.Contains("进入无匹配玩家模式", shown);
            Assert.Contains("创建房间回调", shown);
            Assert.Contains("加入房间成功", shown);
        }
    }

    [Fact]
    public void CompletedTasksUnlockTheirRewardsAndThePopupsShowOneAfterAnother()
    {
        using (var host = new HostRun())
        {
            host.Run("wait 3");
            Assert.Equal("1_1_0", host.Pref("GameData_PlayerTasksStringArray0"));

            // A login on the third day; a second hero owned and gold for a third one.
            int yesterday = int.Parse(DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            host.SetPrefs(new JObject
            {
                ["GameData_SystemLoginDate"] = yesterday, ["GameData_PlayerTasksStringArray0"] = "1_2_0", ["GameData_PlayerDT"] = 500,
                ["GameData_PlayerHerosStringArray"] = 2, ["GameData_PlayerHerosStringArray1"] = "30002", ["GameData_PlayerTasksStringArray1"] = "2_2_0",
            });
            const string reward = "Canvas/Ui_Offline/wndNewRewardMono/";
            const string shop = "click Canvas/Ui_Offline/wndNewShopMono/";
            // The test closes the login popup, buys skin #2 with the 500 gold, and then closes
            // each reward popup that follows, with a `show` after each step.
            string shown = host.Run("wait 3", "show", "click " + reward + "btnClose", "wait 1",
                Main + "btnShop", "wait 1", shop + "objScrollSkin/objGridSkin/objItemSkin(Clone)#2", "wait 1",
                shop + "objGroupPurchaseGold/btnUnlockPurchaseGold", "wait 1", "click Canvas/Ui_Offline/wndNewConfirmPurchaseMono/btnBuy", "wait 1", "show",
                "click " + reward + "btnClose", "wait 1", "show", "click " + reward + "btnClose", "wait 1", "show");
            // Three reward popups give four parts, in the order they appeared: first the login
            // task's weapon, then the bought hero, then the skins task's hero queued behind it.
            string[] shows = shown.Split("wndNewRewardMono/btnClose [button]");
            Assert.Equal(4, shows.Length);
            Assert.Contains("txtRewardName = \"Weapon 4\"", shows[1]);
            Assert.Contains("txtRewardName = \"Hero 30001\"", shows[2]);
            Assert.Contains("txtRewardName = \"Hero 30003\"", shows[3]);
            Assert.DoesNotContain("no active object", shown);

            // Each task moved from progress 2 to 3, and its last field turned from 0 to 1.
            Assert.Equal("1_3_1", host.Pref("GameData_PlayerTasksStringArray0"));
            Assert.Equal("2_3_1", host.Pref("GameData_PlayerTasksStringArray1"));
            // Weapon 4 is stored as the second weapon, and hero 30003 as the fourth hero, after
            // 30007, 30002 and 30001.
            Assert.Equal("4", host.Pref("GameData_PlayerArmssStringArray1"));
            Assert.Equal("30003", host.Pref("GameData_PlayerHerosStringArray3"));
        }
    }
}
