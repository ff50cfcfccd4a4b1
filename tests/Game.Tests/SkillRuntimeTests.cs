using System;
using System.IO;
using System.Linq;
using System.Threading;
using Photon.Pun;
using SkillTrigger;
using UnityEngine;
using Xunit;

/// <summary>
/// Casts built by ParseRune_Fly from a projectile rune, run by SubSkillBase on the game's own
/// trigger manager, timers and effect pool.
/// </summary>
public class SkillRuntimeTests
{
    const string CasterId = "1001";
    const string FoeId = "2002";

    // The scene objects a cast runs on, and a caster and a foe in different teams. The players
    // stay asleep (their Awake needs a whole match); the room knows them as AddGamePlayer does.
    static PlayerCtrl StartMatch()
    {
        Engine.Reset();
        PhotonNetwork.OfflineMode = false;
        string resources = Path.Combine(Path.GetTempPath(), "skills-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(resources, "ScriptableObjectData"));
        File.WriteAllText(Path.Combine(resources, "ScriptableObjectData", "MyFxPathScriptableObject.json"), "{\"m_Script\": \"MyFxPath\", \"FxPaths\": []}");
        Engine.ResourcesPath = resources;
        Engine.RegisterPrefab("ZX_Skill/NewEffect/Bolt", new SceneObject("Bolt", typeof(SphereCollider), typeof(SkillCollider)));

        GamePool.instance = null;
        GameObject game = new GameObject("Game");
        game.AddComponent<SkillTriggerManager>();
        game.AddComponent<TimerSystem>();
        game.AddComponent<GamePool>();
        GameObject room = new GameObject("Room");
        room.SetActive(false);
        RoomDataManager.instance = room.AddComponent<RoomDataManager>();
        // GamePool sets up its queues 0.2 s after it starts.
        Engine.Wait(0.3f);

        Player(FoeId, 2, new Vector3(0, 0, 3));
        PlayerCtrl caster = Player(CasterId, 1, Vector3.zero);
        caster.effectObjInPlayerAni = new GameObject("EffectRoot");
        return caster;
    }

    static PlayerCtrl Player(string id, int team, Vector3 pos)
    {
        GameObject go = new GameObject("Player" + id);
        go.SetActive(false);
        go.layer = LayerManager.LAYER_PLAYER;
        go.transform.position = pos;
        go.AddComponent<CapsuleCollider>();
        PlayerCtrl ctrl = go.AddComponent<PlayerCtrl>();
        ctrl.OwnerID = id;
        ctrl.ppData.PlayerID = id;
        ctrl.ppData.TeamID = team;
        ctrl.ppData.BaseCtrl = ctrl;
        RoomDataManager.instance.AddGamePlayer(ctrl);
        return ctrl;
    }

    // A straight bolt: speed 8, range 18, damage 10, one hit, with the given performance.
    static SkillMain Cast(string skillId, FlyPerformanceType perf, int count)
    {
        RuneFxData fx = new RuneFxData(string.Empty, "Bolt", "BoltHit", 0f, 0f, string.Empty, "0|0|1", (int)SkillTargetEnum.Enemy);
        fx.FxSound = string.Empty;
        fx.HitSound = string.Empty;
        RuneSkillData dt = new RuneSkillData(skillId, new ElementRuneData(0, 0), new BuffRuneData(), RuneSkillType.Ball, FunctionType.Damage, DamageType.Fixed, 10f, 1f,
            new FlyRuneData(0, (int)FlyType.Line, 8, 8, 8, 18, 1), new FlyPerformanceRuneData(LayerManager.LAYER_PLAYER.ToString(), (int)perf, count, 1, 1), fx, new PropertyRuneData());
        ParseSkillTxt.Instance.RuneSkillDic[skillId] = dt;

        SkillMain main = ParseRuneSkill.Instance.ParseRune(CasterId, dt);
        // As RPC_UseSkill hands it on: the caster faces along +x.
        main.UseSkill(CasterId, new SkillTarget(Vector3.up * 90, Vector3.zero, "0", SkillTargetEnum.Enemy, true), 1);
        return main;
    }

    [Fact]
    public void CastRunsTheScriptedTriggersFromEffectToFinish()
    {
        StartMatch();
        SubSkillBase shot = Cast("7000000100000001", FlyPerformanceType.OneShot, 1).SkillFirsts[0];

        // The script's triggers, in its order, each with its own parameters, on the frame loop.
        Assert.Equal(new[] { typeof(SkillTrigger_PlayFx), typeof(SkillTrigger_Fly), typeof(SkillTrigger_CheckCollider), typeof(SkillTrigger_Hit) },
            shot.List.Select(t => t.GetType()));
        Assert.Equal("Bolt", shot.List[0].Parameters[5].Trim());
        Assert.Equal("18", shot.List[1].Parameters[7].Trim());
        Assert.Equal("10", shot.List[3].Parameters[6].Trim());
        Assert.All(shot.List, t => Assert.Same(t, SkillTriggerManager.Instance.GetTrigger(t.TriggerId)));

        // The start effect becomes the sub skill's and starts the fly and the collider; the hit
        // waits for a hit.
        Engine.Frame();
        Assert.Equal("Bolt", shot.Fx.name);
        Assert.Equal(90f, shot.Fx.transform.eulerAngles.y, 3);
        Assert.Equal(TriggerState.Running, shot.List[1].TriggerState);
        Assert.Equal(TriggerState.Running, shot.List[2].TriggerState);
        Assert.Equal(TriggerState.Ready, shot.List[3].TriggerState);

        // Out of range (18 at 8 a second), the perf ends every trigger and the effect goes back.
        GameObject bolt = shot.Fx;
        Engine.Wait(2.5f);
        Assert.Null(shot.Fx);
        Assert.False(bolt.activeSelf);
        Assert.All(shot.List, t => Assert.Equal(TriggerState.End, t.TriggerState));
    }

    [Fact]
    public void HitShotStartsItsSplitsWithItsHitHistory()
    {
        StartMatch();
        SubSkillBase shot = Cast("7000000200000001", FlyPerformanceType.Division, 2).SkillFirsts[0];
        Engine.Frame();

        // The foe walks into the bolt: its collider records the hit and the hit ends the shot.
        shot.Fx.SendMessage("OnTriggerEnter", RoomDataManager.instance.GetPlayerCtrl(FoeId).GetComponent<Collider>());
        float hitAgainAfter = shot.HitHistory[FoeId];

        Assert.Null(shot.Fx);
        Assert.All(shot.List, t => Assert.Equal(TriggerState.End, t.TriggerState));
        Assert.Equal(2, shot.NextSubSkill.Length);
        Assert.All(shot.NextSubSkill, split =>
        {
            Assert.NotNull(split.List);
            Assert.Equal(hitAgainAfter, split.HitHistory[FoeId]);
        });
        Engine.Frame();
        Assert.All(shot.NextSubSkill, split => Assert.Equal("Bolt", split.Fx.name));
    }

    [Fact]
    public void VolleyStartsAfterItsDelayUnlessStoppedFirst()
    {
        StartMatch();
        SkillMain main = Cast("7000000300000001", FlyPerformanceType.MultiShot, 2);
        Assert.NotNull(main.SkillFirsts[0].List);
        Assert.Null(main.SkillFirsts[1].List);
        // The second volley waits 0.2 s on TimerSystem, which counts wall-clock time.
        Thread.Sleep(300);
        Engine.Frame();
        Assert.NotNull(main.SkillFirsts[1].List);

        main = Cast("7000000300000002", FlyPerformanceType.MultiShot, 2);
        main.StopSkill();
        Thread.Sleep(300);
        Engine.Frame();
        Assert.All(main.SkillFirsts[0].List, t => Assert.Equal(TriggerState.End, t.TriggerState));
        Assert.Null(main.SkillFirsts[1].List);
    }
}
