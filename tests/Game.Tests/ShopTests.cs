/*
 * Each test opens the shop, the top-up window or a lobby button through a HostRun command list. It
 * then checks the printed `show` text, the saved preferences and the server's player record.
 * Cloned items are picked by suffix, with #2 meaning the second one. LastShopShow cuts the output
 * down to the final shop listing when a run has several shows.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;

// The lobby's shop, top-up, ads and buff jobs, each run from the start (host/) as a player would.
public class ShopTests
{
    const string Main = "Canvas/Ui_Offline/wndNewMainMono/";
    const string Shop = "Canvas/Ui_Offline/wndNewShopMono/";
    /// <summary>
    /// Appending #n picks the n-th cloned skin or weapon; the first clone takes no suffix.
    /// </summary>
    const string Skin = "click " + Shop + "objScrollSkin/objGridSkin/objItemSkin(Clone)";
    const string Arms = "click " + Shop + "objScrollArms/objGridArms/objItemArms(Clone)";

    // What `show` printed last for the shop (its rows start with the close button).
    static string LastShopShow(string output)
    {
        // The search is ordinal, and the substring runs to the end of the output, so any lines
        // printed after that last show are included too.
        return output.Substring(output.LastIndexOf(Shop + "btnClose [button]", StringComparison.Ordinal));
    }

    [Fact]
    public void ShopShowsALockedItemsTaskAndPriceAndEquipsAnOwnedWeaponForTheNextStart()
    {
        using (var host = new HostRun())
        {
            host.Run("wait 3");
            // The player is given weapon 2, making two weapons in all.
            host.SetPrefs(new JObject { ["GameData_PlayerArmssStringArray1"] = "2", ["GameData_PlayerArmssStringArray"] = 2 });

            // Skin #4 is locked. The second tab lists weapons: #3 is viewed, then the owned #2 is
            // picked, with a show after each.
            string shown = host.Run("wait 3", "click " + Main + "btnShop", "wait 1", Skin + "#4", "show", "click " + Shop + "objToggle_2",
                Arms + "#3", "show", Arms + "#2", "show", "click " + Shop + "btnClose", "wait 1");
            // The locked skin shows its unlock task at 1 of 3 heroes owned and a gold price of
            // 600, with no diamond price.
            Assert.Contains(Shop + "objGroupQuest/txtQuestName = \"Own 3 heroes\"", shown);
            Assert.Contains(Shop + "objGroupQuest/txtQuestFill = \"1/3\"", shown);
            Assert.Contains(Shop + "objGroupPurchaseGold/txtUnlockGold_Value = \"600\"", shown);
            Assert.DoesNotContain("btnUnlockPurchaseDiamond", shown);
            // Every icon has its (blank) sprite.
            Assert.DoesNotContain("没有SpriteRenderer控件", shown);
            // The last show is for owned weapon 2. It reads Unlocked, has no gold purchase group,
            // and picking it equipped the weapon.
            string owned = LastShopShow(shown);
            Assert.Contains(Shop + "objUnlocked/txtUnlocked_Language = \"Unlocked\"", owned);
            Assert.DoesNotContain("objGroupPurchaseGold", owned);
            Assert.Equal("2", host.Pref("GameData_BattleHeroArms"));

            // After a restart, the equipped weapon and the default hero are unchanged.
            host.Run("wait 3");
            Assert.Equal("2", host.Pref("GameData_BattleHeroArms"));
            Assert.Equal("30007", host.Pref("GameData_BattleHero"));
        }
    }

    [Fact]
    public void BuyingASkinWithGoldNeedsTheGoldThenOwnsItCountsItAndSyncsIt()
    {
        using (var host = new HostRun())
        {
            string buy = Skin + "#2";
            // With the starting 0 gold, buying skin #2 shows the currency hint and opens no
            // confirmation, and the hero count stays 1.
            string poor = host.Run("wait 3", "click " + Main + "btnShop", "wait 1", buy, "click " + Shop + "objGroupPurchaseGold/btnUnlockPurchaseGold", "show");
            Assert.Contains("wndNewHintMono/txtMessage = \"Not enough currency\"", poor);
            Assert.DoesNotContain("wndNewConfirmPurchaseMono", poor);
            Assert.Equal("1", host.Pref("GameData_PlayerHerosStringArray"));

            host.SetPrefs(new JObject { ["GameData_PlayerDT"] = 1000 });
            string shown = host.Run("wait 3", "click " + Main + "btnShop", "wait 1", buy, "click " + Shop + "objGroupPurchaseGold/btnUnlockPurchaseGold",
                "show", "click Canvas/Ui_Offline/wndNewConfirmPurchaseMono/btnBuy", "wait 1", "show");
            // The 500 price leaves 500 of the 1000 gold. Hero 30001 becomes the second hero, and
            // the skins task moves from 2_1_0 to 2_2_0.
            Assert.Contains("wndNewConfirmPurchaseMono/txtitemPrice = \"500\"", shown);
            Assert.Contains("wndNewRewardMono/txtRewardName = \"Hero 30001\"", shown);
            Assert.Equal("500", host.Pref("GameData_PlayerDT"));
            Assert.Equal("30001", host.Pref("GameData_PlayerHerosStringArray1"));
            Assert.Equal("2_2_0", host.Pref("GameData_PlayerTasksStringArray1"));

            // The server's record of the player (registered on the first start) has the change.
            JObject row = (JObject)JArray.Parse(host.Server.GetPlayerData(host.Signed(new JObject { ["DeviceUniqueId"] = host.DeviceId })))[0];
            Assert.Equal("exist", (string)row["result"]);
            Assert.Equal(500, (int)row["PlayerGD"]);
            // Hero ids are stored joined by |, each one followed by the separator.
            Assert.Equal("30007|30001|", (string)row["PlayerHeros"]);
        }
    }

    [Fact]
    public void TopUpWindowShowsThePacksAndTheDaysGiftAndBuysNothing()
    {
        using (var host = new HostRun())
        {
            const string Wnd = "Canvas/Ui_Offline/wndNewPurchaseMono/";
            // The test clicks the first pack and the first gift's buy button, then shows the
            // window.
            string shown = host.Run("wait 3", "click " + Main + "btnAddCurrency", "wait 1", "click " + Wnd + "objItem_1", "click " + Wnd + "objGift_1/btnBuy", "wait 1", "show");
            string[] packs = { "60", "300", "980", "1980", "3280" };
            for (int i = 0; i < packs.Length; i++)
                Assert.Contains(Wnd + "objItem_" + (i + 1) + "/txtItemValue = \"" + packs[i] + "\"", shown);
            Assert.Contains(Wnd + "objItem_5/txtItemValue2 = \"+600\"", shown);
            Assert.Contains(Wnd + "objGift_1/txtGiftName = \"Gift 1\"", shown);
            Assert.DoesNotContain(Wnd + "objGift_2", shown);
            // Neither currency nor the gift's buy time changed, so the clicks bought nothing.
            Assert.Equal("0", host.Pref("GameData_PlayerDT"));
            Assert.Equal("0", host.Pref("GameData_PlayerCT"));
            Assert.Equal("0", host.Pref("GameData_GiftBuyTime_1"));
        }
    }

    [Fact]
    public void RemoveAdsAndVipButtonsStayHiddenInTheLobby()
    {
        using (var host = new HostRun())
        {
            string shown = host.Run("wait 3", "show", "click " + Main + "btnCloseAds", "click " + Main + "btnVIP", "wait 1", "show");
            Assert.Contains(Main + "btnShop [button]", shown);
            Assert.DoesNotContain("btnCloseAds [button]", shown);
            Assert.DoesNotContain("btnVIP [button]", shown);
            // Clicking a hidden button is reported as finding no active object, and no
            // confirmation window opens.
            Assert.Contains("no active object at " + Main + "btnCloseAds", shown);
            Assert.DoesNotContain("wndNewConfirmationMono/", shown);
        }
    }

    [Fact]
    public void WatchingAnAdGivesTheBattleBuff()
    {
        using (var host = new HostRun())
        {
            string shown = host.Run("wait 3", "click " + Main + "btnGetBattleBuff", "wait 1", "show",
                "click Canvas/Ui_Offline/wndNewConfirmationMono2/btnOK", "wait 1", "show");
            // The confirmation shows once; after the ad, the hint that the buff is granted, and the button is gone.
            Assert.Single(shown.Split('\n'), l => l.Contains("wndNewConfirmationMono2/txtMessage = \"Watch an ad to start the next battle at level 3?\""));
            int granted = shown.IndexOf("wndNewHintMono/txtMessage = \"Battle buff ready\"", StringComparison.Ordinal);
            Assert.True(granted >= 0, shown);
            // Only the text after the granted hint is checked, so the earlier show, taken while
            // the button was still present, does not count.
            Assert.DoesNotContain(Main + "btnGetBattleBuff [button]", shown.Substring(granted));
        }
    }
}
