/*
 * Turns a player into a networked robot shell. Once the owning player ID arrives through
 * serialization, the robot attaches itself to that player, swaps in its own animator, shot point
 * and skills, and registers as armour. The master client drains its health by a fixed amount each
 * second through an RPC to all clients. When the inherited death path fires, every client plays
 * the death effect, while the master deals area damage and destroys the object two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class RobotComponent : ArmouredComBase
{
    private Animator playerAni;
    private float damageTimeCounter;
    private float damageRate = 1;
    private int damageNum = 5;

    public Transform shotPoint_T;

    IEnumerator Start()
    {
        // belongPlayerID starts as "0" and is only filled in by OnPhotonSerializeView, so this
        // loop polls each frame until a longer ID has arrived.
        while (belongPlayerID.Length <= 3)//id有三位数的时候 是3个字母加一个“-” 也就是出现一个伪Normal的符号再开始
        {
            yield return null;
        }
        SetRobotParent(belongPlayerID);
    }
    private void Update()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            // With damageRate 1 and damageNum 5, a full 300 health runs out after 60 ticks, about
            // a minute. Subtracting the rate instead of zeroing the counter keeps the overshoot,
            // so the ticks don't drift.
            damageTimeCounter += Time.deltaTime;
            if (damageTimeCounter > damageRate)
            {
                damageTimeCounter -= damageRate;
                photonView.RPC(Method_RPC_AutoDamage, RpcTarget.All);
            }
        }
    }

    void SetRobotParent(string playerid)
    {
        // StopAllCoroutines also ends any earlier attachment run, so only one attachment proceeds
        // at a time.
        StopAllCoroutines();
        StartCoroutine(IE_SetRobotParent(playerid));
    }

    IEnumerator IE_SetRobotParent(string playerID)
    {
        DebugGame.Log("设置机器人归属：" + playerID, DebugColor.Green);
        // The lookup can return null while the player's prefab is not spawned yet. Ownership is
        // settled before the wait below.
        pc = RoomDataManager.instance.GetPlayerCtrl(playerID) as PlayerCtrl;
        //该傀儡可能是挑战任务的时候采集的，没有玩家拥有傀儡，需要给一个owner
        if (playerID == GameDataManager.PlayerID)
        {
            photonView.TransferOwnership(PhotonNetwork.LocalPlayer);
        }
        else
        {
            if (pc != null && pc.isRobot)
            {
                photonView.TransferOwnership(PhotonNetwork.MasterClient);
            }
        }

        // Polls at the end of each frame until the player's controller appears in the room data.
        while (pc == null)
        {
            yield return new WaitForEndOfFrame();
            pc = RoomDataManager.instance.GetPlayerCtrl(playerID) as PlayerCtrl;
            DebugGame.Log("机器人正在等待玩家预制体出现。。。", DebugColor.White);
        }
        GameObject effGo = GamePool.instance.GetGO("Boss_01_Up");
        effGo.transform.position = new Vector3(pc.transform.position.x, 0.12f, pc.transform.position.z);
        transform.SetParent(pc.transform);
        // Dividing by the player's scale rate cancels the parent's scale. With a rate of 2, the
        // local scale is 0.5.
        transform.localScale = Vector3.one * (1f / pc.ppData.playerScaleRate);
        transform.localPosition = new Vector3(0, -1.18f, 0);
        transform.SetAsFirstSibling();

        if (pc != null)
        {
            // Only the client that owns the player rebuilds skills. An AI player gets AI config
            // 19, a human gets the four fixed robot skills, and the skill buttons are then rebuilt
            // from the local player's active skills.
            if (pc.photonView.IsMine)
            {
                pc.SkillComponent.Clear();
                if (pc.isRobot)
                {
                    pc.SetAIConfig(19);
                    pc.AI_Init();
                }
                else
                {
                    pc.SkillComponent.Init(pc, new string[] { "2000011", "2000012", "2000013", "2000014" });
                }
                PlayerButtonEventReg.instance.InitSkillButtonByRune((PlayerCtrl.LocalPlayerInstance.SkillComponent as SkillComponent_Normal).ActiveSkills.ToArray());
            }
            //改变碰撞临时用，策划修改当体型变化
            pc.characterController.radius = 1.2f;
            pc.beanCollector.radius = 2f;
            transform.rotation = pc.characterAni.transform.rotation;
            //替换玩家动画
            playerAni = pc.characterAni;
            // The player's own animator is hidden and kept in playerAni, and charAni takes its
            // place, so anything that drives pc.characterAni now animates the robot.
            playerAni.gameObject.SetActive(false);
            pc.characterAni = charAni;
            pc.effectObjInPlayerAni = gameObject;

            //换技能子弹发射位置
            pc.bulletShotPoint_T = shotPoint_T;

            pc.AddArmouredCom(this);
        }
        else
        {
            Debug.LogError("机器人放错地方，已销毁");
            Destroy(gameObject);
        }
    }

    [PunRPC]
    void RPC_AutoDamage()
    {
        // Runs on every client, so each one lowers its local health, while only the master reaches
        // the death branch in OnDamage.
        OnDamage(damageNum);
    }
    public const string Method_RPC_AutoDamage = "RPC_AutoDamage";
    [PunRPC]
    void RPC_OnDeath()
    {
        charAni.SetInteger("SkillNum", 3);
        charAni.SetTrigger("Attack");
        GameObject go = GamePool.instance.GetGO("Boss_01_Skill_003");
        go.transform.position = transform.position;

        StartCoroutine(IE_DelayDestroy());
    }
    public const string Method_RPC_OnDeath = "RPC_OnDeath";
    /// <summary>
    /// OnDamage calls this on the master client only, and the RPC spreads the death effect to
    /// everyone.
    /// </summary>
    public override void OnDeath()
    {
        base.OnDeath();
        photonView.RPC(Method_RPC_OnDeath, RpcTarget.All);
    }

    IEnumerator IE_DelayDestroy()
    {
        yield return new WaitForSeconds(2f);

        // After the two-second delay, only the master deals 100 damage to each player
        // GetNearPosPlayers returns within 3 units. PhotonNetwork.Destroy then removes the robot
        // on all clients.
        if (PhotonNetwork.IsMasterClient)
        {
            List<CharacterBaseCtrl> nPlayers = RoomDataManager.instance.GetNearPosPlayers(transform.position, 3f, false, belongPlayerID);
            for (int i = 0; i < nPlayers.Count; i++)
            {
                nPlayers[i].OnDamage(100, belongPlayerID, new List<SkillEffect>());
            }
            PhotonNetwork.Destroy(gameObject);
        }
    }
}
