using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartupTests
{
    // The lobby scene (build index 0) with the root objects that the start places in it, and the
    // prefabs its first screen shows: the start's own registration.
    static void RegisterLobbyScene()
    {
        Scenes.Register();
    }

    [Fact]
    public void FirstStartLoadsEveryTableAndCreatesTheGuestPlayer()
    {
        Engine.Reset();
        // Game-side statics outlive Engine.Reset: start as a fresh process would.
        MgrGameDataLogin.Instance = null;
        new MgrRefData().InitLogout();

        string persistent = Path.Combine(Path.GetTempPath(), "startup-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(persistent);
        Engine.ResourcesPath = AppContext.BaseDirectory + "/Resources";
        Engine.StreamingAssetsPath = AppContext.BaseDirectory + "/StreamingAssets";
        Engine.PersistentDataPath = persistent;
        Engine.DeviceId = "device-0001";
        // Nothing listens there: the sync fails and the player stays on local data.
        MgrNewMain.ServerAddress = "127.0.0.1:9";
        RegisterLobbyScene();

        SceneManager.LoadScene(0);
        // 27 tables, one every 0.05 s.
        Engine.Wait(2f);

        RefBase[] tables =
        {
            RefTaskList.Instance, RefRankList.Instance, RefMusicList.Instance, RefLanguageList.Instance,
            RefHeroList.Instance, RefPositionList.Instance, RefWeaponList.Instance, RefSkillList.Instance,
            RefShopList.Instance, RefGiftList.Instance, AIConfigList.Instance, AIDataList.Instance,
            RefMedalRankLevelList.Instance, RefLotteryList.Instance, RefRandomNameList.Instance,
            RefRuneSkillDataList.Instance, RefElementRuneList.Instance, RefBuffRuneDataList.Instance,
            RefSpecialRuneDataList.Instance, RefFlyRuneDataList.Instance, RefFlyPerformanceRuneList.Instance,
            RefRuneFxDataList.Instance, RefPropertyRuneList.Instance, RefAreaRuneList.Instance,
            RefAreaPerformanceRuneList.Instance, RefPassiveDataList.Instance, RefRuneList.Instance,
        };
        Assert.All(tables, t => Assert.True(t.IsLoaded, t.GetType().Name));
        Assert.Equal(3, RefTaskList.Instance.refList.Count);
        Assert.NotNull(RefHeroList.Instance.GetRefHeroByHeroId(30007));
        Assert.NotNull(RefWeaponList.Instance.GetDataByID(1));
        Assert.NotNull(RefRankList.Instance.GetCurrRank(0));
        Assert.Equal("No.3", string.Format(RefLanguageList.Instance.GetNewLanguage(100601), 3));
        Assert.NotNull(AIConfigList.Instance.GetDataByID(22));
        Assert.NotNull(RefRuneFxDataList.Instance.GetDataByRune("Fire", "Special", "Sprint"));

        Assert.Equal("device-0001", GameDataManager.PlayerID);
        Assert.Equal(1, GameDataManager.IsTempData);
        Assert.StartsWith("Player", GameDataManager.PlayerNickname);
        Assert.Equal(new[] { "30007" }, GameDataManager.PlayerHeros);
        Assert.Equal(new[] { "1" }, GameDataManager.PlayerArmss);
        Assert.Equal("30007", GameDataManager.PlayerBattleHero);
        Assert.Equal("1", GameDataManager.PlayerBattleHeroArms);
        // Built from Task_List at login (skins owned starts at 1), then the daily login counted
        // once when the hero and weapon tables arrived.
        Assert.Equal(new[] { "1_1_0", "2_1_0", "3_0_0" }, GameDataManager.PlayerTasks);
        Assert.Equal(1, GameDataManager.SystemLoginNum);
        Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), GameDataManager.SystemLoginDate);
    }
}
