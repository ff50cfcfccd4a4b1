using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

public class ScratchTests
{
    readonly ITestOutputHelper _out;
    public ScratchTests(ITestOutputHelper o) { _out = o; }
    static StreamWriter W;

    [Fact]
    public void Explore()
    {
        W = new StreamWriter("/tmp/battle2-scratch/out.txt") { AutoFlush = true };
        Console.SetOut(W);
        MgrGameDataLogin.Instance = null;
        new MgrRefData().InitLogout();
        Host.Start(Path.Combine(Path.GetTempPath(), "scratch-" + Guid.NewGuid().ToString("N")), "device-x001", "127.0.0.1:9", "127.0.0.1:9");
        Engine.Wait(3f);
        GameDataManager.HandGuideLevel = 1;
        Engine.RegisterPrefab("Hero_30007", new SceneObject("Hero_30007", typeof(PlayerCtrl), typeof(PhotonView), typeof(PhotonReceive), typeof(CharacterController), typeof(CapsuleCollider), typeof(Rigidbody)) { Values = { ["normalMaterial"] = Resources.Load<Material>("Materials/Hero") } },
            new SceneObject("Hero_30007/characterAni", typeof(Animator), typeof(PhotonView)));
        Engine.RegisterPrefab("HpItem", new SceneObject("HpItem", typeof(RectTransform), typeof(HpItem)));
        Host.Execute("click Canvas/Ui_Offline/wndNewMainMono/btnBattle");
        Host.Execute("click Canvas/Ui_Offline/wndNewBattleMono/objBtn_1");
        int n = 0;
        while (SceneManager.GetActiveScene().buildIndex != 1 && n++ < 200) Engine.Frame();
        W.WriteLine("frames " + n + " scene " + SceneManager.GetActiveScene().name);
        MyGameManager.Instance.playerPrefabList = new List<MyGamePlayer>();
        foreach (int id in new[] { 30001, 30002, 30003, 30004, 30005, 30006, 30007, 30008, 30009, 30010 })
            MyGameManager.Instance.playerPrefabList.Add(new MyGamePlayer { HeroId = id, HeroPrefab = (GameObject)Resources.Load("Hero_30007") });
        MyGameMgr_Extensions_Normal.instance.rebornPosTransList = new List<Transform>();
        for (int i = 0; i < 10; i++)
        {
            Transform t = new GameObject("Reborn" + i).transform;
            t.position = new Vector3(i * 3, 0, 0);
            MyGameMgr_Extensions_Normal.instance.rebornPosTransList.Add(t);
        }
        Engine.Wait(4f);
        foreach (PlayerCtrl p in UnityEngine.Object.FindObjectsOfType<PlayerCtrl>())
            W.WriteLine(p.name + " " + p.OwnerID + " robot=" + p.isRobot + " init=" + p.InitDown + " hp=" + p.Health);
        W.WriteLine("local " + (PlayerCtrl.LocalPlayerInstance != null));
        var mode = (GameMode_WarlockBattle)GameModeManager.Instance.GameMode;
        foreach (var kv in mode.allDeathDataList) W.WriteLine("dead " + kv.Key + " rank " + kv.Value.Rank + " by " + kv.Value.wasKilledby_ID + " last " + kv.Value.lastHitPlayerID);
        W.WriteLine("alive " + MyGameMgr_Extensions_Lava.instance.AliveCount.text + " state " + mode.ModeState1);
    }
}
