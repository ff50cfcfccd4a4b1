using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// What happens in a match and after it: moving, damage and death, a picked passive firing, the
/// robots' choice of action; back in the lobby the result screen, the lottery and the reward queue.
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
        // The offline room (a Photon static) of an earlier match in this process is left.
        if (PhotonNetwork.InRoom)
        {
            PhotonNetwork.LeaveRoom();
            Engine.Frame();
        }
    }

    // A finished lava match as GameMode_WarlockBattle.CalculateRank hands it on: the players read
    // from their room data, ranked, in the list the lobby shows; then the room is left and the
    // lobby scene loads.
    static void FinishMatch(int localRank)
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

    [Fact]
    public void WonMatchShowsTheResultCountsTasksRaisesTrophiesAndReturnCreditsTheGold()
    {
        StartLobby();
        int streak = GameDataManager.BattleWinningStreak;

        FinishMatch(1);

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

        // Return queues the gold; the reward popup credits it half a second later.
        Host.Execute("click Canvas/Ui_Offline/wndNewResultMono/objReturn");
        Assert.False(result.gameObject.activeInHierarchy);
        Host.Execute("wait 1");
        Assert.Equal(50, GameDataManager.PlayerCurrencyDT);
        Assert.Equal("50", WndNewReward.Instance.mono.txtCurrencyCount.text);
    }

    [Fact]
    public void LotteryAfterAnAdAddsTheSlotRewardToTheMatchGoldAndReturnCreditsIt()
    {
        StartLobby();
        FinishMatch(5);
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

    // A ranked lava match started from the lobby as a player past the tutorial starts it. The
    // level's content that the engine scene would hold is given here: the hero prefab (with its
    // joystick, which is the UI canvas, and no gravity since the level has no floor), the level's
    // list of hero prefabs and its ten spawn points.
    static PlayerCtrl StartMatch()
    {
        StartLobby();
        GameDataManager.HandGuideLevel = 1;
        GameObject aim = new GameObject("AimAtTarget");
        UnityEngine.Object.DontDestroyOnLoad(aim);
        Engine.RegisterPrefab("JoyStick", new SceneObject("JoyStick", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster), typeof(PlayerButtonEventReg)),
            new SceneObject("JoyStick/skillCancel_T", typeof(RectTransform), typeof(EventTrigger)));
        Engine.RegisterPrefab("Hero", new SceneObject("Hero", typeof(PlayerCtrl), typeof(PhotonView), typeof(PhotonReceive), typeof(CharacterController), typeof(CapsuleCollider), typeof(Rigidbody))
            {
                Values = { ["normalMaterial"] = Resources.Load<Material>("Materials/Hero"), ["Gravity"] = 0f, ["AimAtTarget_T"] = aim.transform, ["PlayerJoyStickPrefab"] = Resources.Load<GameObject>("JoyStick") }
            },
            new SceneObject("Hero/characterAni", typeof(Animator), typeof(PhotonView)));
        Engine.RegisterPrefab("HpItem", new SceneObject("HpItem", typeof(RectTransform), typeof(HpItem)));
        Engine.RegisterPrefab("ZX_Skill/NewEffect/*", new SceneObject("Effect", typeof(SphereCollider), typeof(SkillCollider)));
        Engine.RegisterPrefab("ZX_Skill/NewEffect/Ghost_trail", new SceneObject("Ghost_trail", typeof(GhostTrail)));

        Host.Execute("click Canvas/Ui_Offline/wndNewMainMono/btnBattle");
        Host.Execute("click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1");
        for (int i = 0; i < 200 && SceneManager.GetActiveScene().buildIndex != 1; i++)
        {
            Engine.Frame();
        }
        MyGameManager.Instance.playerPrefabList = RefHeroList.Instance.refList.Select(h => new MyGamePlayer { HeroId = h.itemId, HeroPrefab = Resources.Load<GameObject>("Hero") }).ToList();
        MyGameMgr_Extensions_Normal.instance.rebornPosTransList = Enumerable.Range(0, 10).Select(i =>
        {
            Transform t = new GameObject("Reborn" + i).transform;
            t.position = new Vector3(i * 3, 0, 0);
            return t;
        }).ToList();
        // The 3-2-1 countdown runs on the wall clock; robots join one a second.
        Host.Execute("wait 5");
        return PlayerCtrl.LocalPlayerInstance;
    }

    // The first robot that has joined (they join one a second).
    static PlayerCtrl Robot()
    {
        return UnityEngine.Object.FindObjectsOfType<PlayerCtrl>().First(p => p.isRobot && p.InitDown);
    }

    [Fact]
    public void JoystickMovesTheLocalHero()
    {
        PlayerCtrl self = StartMatch();
        Vector3 start = self.transform.position;
        for (int i = 0; i < 15; i++)
        {
            PlayerButtonEventReg.instance.playerMoveJS.onMove(new Vector2(1, 0));
            Engine.Frame();
        }
        // Half a second to the right (+x with the camera unturned) at the hero's speed.
        Assert.Equal(start.x + (float)self.MoveSpeed * 0.5f, self.transform.position.x, 0.01);
        Assert.Equal(start.z, self.transform.position.z, 0.01);
    }

    [Fact]
    public void HitDamagesARobotAndALethalOneKillsItLevelsTheKillerAndRanksItLast()
    {
        PlayerCtrl self = StartMatch();
        PlayerCtrl robot = Robot();
        Assert.Equal(GameModeBase.ModeState.Start, GameModeManager.Instance.GameMode.ModeState1);
        Assert.Equal(200, (int)robot.Health);

        // As SkillTrigger_Hit lands a hit: damage, the caster's id, the hit's buffs, its level, the caster.
        robot.OnDamage(30, self.OwnerID, new List<SkillEffect>(), 1, self.transform, 0);
        Assert.Equal(170, (int)robot.Health);
        Assert.Equal(self.OwnerID, robot.ppData.wasKilledby_ID);
        Assert.Equal(30, robot.ppData.DamageList[self.OwnerID]);
        // A hit whose source carries no character (a mine, say) lands as well.
        robot.OnDamage(30, self.OwnerID, new List<SkillEffect>(), 1, new GameObject("Mine").transform, 0);
        Assert.Equal(140, (int)robot.Health);
        // The room's start list knows the hero by its player id.
        Assert.True(RoomDataManager.instance.IsTeamMate(self.ppData.PlayerID, self.ppData.PlayerID));

        robot.OnDamage(500, self.OwnerID, new List<SkillEffect>(), 1, self.transform, 0);
        Engine.Frame();
        Engine.Frame();
        Assert.True(robot.HasDead);
        Assert.Equal(2, (int)self.ppData.Level);
        Assert.Equal("1@0@0", self.ppDataScoreStr.ToString());
        GameMode_WarlockBattle mode = (GameMode_WarlockBattle)GameModeManager.Instance.GameMode;
        Assert.Equal(10, (int)mode.allDeathDataList[robot.OwnerID].Rank);
        Assert.Equal("9", MyGameMgr_Extensions_Lava.instance.AliveCount.text);

        // The kill streak lapses 20 s after the last kill (MgrTimeDelegate's clock, ticked by LaunchManager).
        Assert.Equal(1, self.ppData.ContinuousKill);
        Engine.Wait(21f);
        Assert.Equal(0, self.ppData.ContinuousKill);
    }

    [Fact]
    public void RobotsChooseAndRunActionsOnceTheCountdownEnds()
    {
        StartMatch();
        PlayerCtrl robot = Robot();
        Vector3 start = robot.transform.position;
        Host.Execute("wait 2");
        // An AIData row of its AIConfig, or the weapon, move-skill or wander rows added for it.
        Assert.NotNull(robot.AiComponent.CurAI);
        Assert.Contains(robot.AiComponent.CurAI.Data, AIDataList.Instance.refList);
        Assert.NotEqual(start, robot.transform.position);

        // A robot's mine whose rune locks its skills ends while the hero's own cast has the hero's
        // rune buttons locked: they stay locked.
        PlayerButtonEventReg.instance.SilenceAllRuneSkill(true);
        RuneFxData fx = new RuneFxData(string.Empty, "Mine", "MineHit", 0f, 0f, string.Empty, "0|0|0", (int)SkillTargetEnum.Enemy);
        fx.FxSound = string.Empty;
        fx.HitSound = string.Empty;
        RuneSkillData mine = new RuneSkillData("7000000500100001", new ElementRuneData(0, 0), new BuffRuneData(), RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed, 10f, 1f,
            new SpecialRuneData(3002, (int)SpecialRuneType.Sprint, 0.3f, 1, 8, 8), null, fx, new PropertyRuneData(), 5001);
        SkillTrigger.ParseSkillTxt.Instance.RuneSkillDic[mine.SkillId] = mine;
        SkillMain cast = ParseRuneSkill.Instance.ParseRune(robot.OwnerID, mine);
        cast.UseSkill(robot.OwnerID, new SkillTarget(Vector3.zero, robot.transform.position, "0"), 1);
        Engine.Frame();
        cast.StopSkill();
        Assert.True(PlayerButtonEventReg.instance.inSilence);
    }

    [Fact]
    public void PickedPassiveFiresWhenItsConditionIsMetByTheHerosCasts()
    {
        PlayerCtrl self = StartMatch();
        // What PassiveUI.SelectPassiveSkill ends in: the pick goes to every client.
        self.photonView.RPC(PlayerCtrl.Method_RPC_SetPassiveSkillIdList, RpcTarget.All, "100001");
        SkillEntityBase passive = self.SkillComponent.GetSkillItemBySkillId("100001");
        Assert.IsType<SkillEntity_Passive>(passive);
        Assert.Equal(new[] { "100001" }, self.ppData.PassiveSkillList);

        // Passive 100001 fires on every third cast: the weapon skill cast three times, as the
        // skill button sends it, each once its cooldown is over.
        string weapon = self.SkillComponent.Skills[0].RuneskillData.SkillId;
        for (int i = 0; i < 3; i++)
        {
            Assert.False(passive.IsInCD());
            self.NetSync.SendRpcToServer("RPC_UseSkill", RpcTarget.All, weapon, Vector3.zero, Vector3.zero, "0", SkillTargetEnum.Enemy, 1, 0f);
            Host.Execute("wait " + (self.SkillComponent.Skills[0].CDTime + 0.1f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        Assert.True(passive.IsInCD());

        // The rune test panel's cast of a skill with its data is cast once, not once a rune skill.
        Assert.True(self.SkillComponent.ActiveSkills.Count > 1);
        RuneSkillData tried = SkillTrigger.ParseSkillTxt.Instance.AddRuneSkillData("3002400100000000");
        self.Notify.broadcast<string, SkillTarget, RuneSkillData>((ushort)FightMsg.UseSkillTest, self.OwnerID, new SkillTarget(), tried);
        Assert.Single(self.SkillComponent.ActiveSkills, s => s.SkillMain != null && s.SkillMain.MainSkillId == tried.SkillId);
    }

    [Fact]
    public void LastPlaceTakesTrophiesButNotBelowZeroAndKeepsTheStreakAtLeastOne()
    {
        StartLobby();
        GameDataManager.PlayerRank = 10;
        FinishMatch(10);
        // Rank 10: -20 trophies and 5 gold.
        Assert.Equal(0, GameDataManager.PlayerRank);
        Assert.Equal(1, GameDataManager.BattleWinningStreak);
        Assert.Equal("+5", WndNewResult.Instance.mono.txtAddCurrency.text);
        Assert.Equal("10th", WndNewResult.Instance.mono.txtRankNum.text);
    }

    [Fact]
    public void ShieldStopsASkillHitButNotTheLava()
    {
        PlayerCtrl self = StartMatch();
        PlayerCtrl robot = Robot();
        robot.SkillEffectSelfCheck(new List<SkillEffect> { new SkillEffect { skillId = "10088", effectType = SkillEffectType.Shield, buffTarget = SkillEffect.BuffTargetType.Atker,
            effectInterval = -1f, effectTime = 3f, buffProbability = 100f, SuperpositionMax = 1 } });
        Assert.True(robot.playerStateNum[(int)PlayerState.Shield] > 0);

        robot.OnDamage(30, self.OwnerID, new List<SkillEffect>(), 1, self.transform, 0);
        Assert.Equal(200, (int)robot.Health);
        // Lava hurts with skill id 0, which the shield does not stop.
        robot.OnDamage(10, "0", null, 0);
        Assert.Equal(190, (int)robot.Health);
    }
}
