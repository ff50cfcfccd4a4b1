/*
 * A networked projectile skill that flies forward along its local z axis and, for the Trace type,
 * steers toward and damages one enemy player. SkillStart sets the speed, broadcasts damage, side
 * and shooter to every client, and starts the TraceComponent search. When that search finds a
 * target, BeginFollowPlayer broadcasts needFollow, which enables steering in Update and hit
 * handling in OnTriggerEnter. Hits are resolved on the shooter's client, which applies damage or a
 * reflect and then sends RPC_Destroy; AutoDestroy ends the projectile on a timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;

public class TraceSystem : MonoBehaviourPunCallbacks, IPunObservable
{
    public TraceComponent traceCom;

    private Vector3 _speed = Vector3.zero;
    private bool needFollow;
    private bool needFly;

    private RefSkillInfo _refSkillInfo;
    private int _damage = 10;

    private PlayerCtrl fromPC;
    private PlayerCtrl targetPC;
    private Quaternion targetQ;
    private TraceType traceType;
    private int skillSideID;
    private bool isLiving;
    private int frameCounter;

    private List<SkillEffect> skillEffectList = new List<SkillEffect>();

    private int HitTimes;//技能可伤害次数

    private HitPoolType hitType;

    void Start()
    {
    }

    void Update()
    {
        if (traceType == TraceType.Trace)
        {
            if (needFollow && targetPC != null)
            {
                // Steering stops once the target's health is zero or less.
                if (targetPC.Health > 0)
                {
                    frameCounter++;
                    // Rotation updates every third frame (the counter goes 1, 2, 3 and then
                    // resets) and moves 20% of the way toward facing the target, so the turn is
                    // gradual.
                    if (frameCounter > 2)
                    {
                        frameCounter = 0;
                        var xz = targetPC.transform.position - transform.position;
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(xz), 0.2f);//xz为朝向
                    }
                }
            }
        }
        else if (traceType == TraceType.BounceTrace)
        {
        }
    }


    void FixedUpdate()
    {
        if (needFly)
        {
            // Moves along local axes each physics step, so the heading set in Update becomes the
            // flight direction.
            transform.Translate(_speed, Space.Self);
        }
    }
    /// <summary>
    /// 技能开始时配置参数或处理
    /// </summary>
    /// <param name="pc"></param>
    /// <param name="speed_z"></param>
    /// <param name="_skillInfo">技能Info</param>
    /// <param name="sideID"></param>
    /// <param name="tType">追踪类型</param>
    public void SkillStart(PlayerCtrl pc, float speed_z, RefSkillInfo _skillInfo, int sideID, TraceType tType, int hittimes = 1)
    {
        // The Trace type needs the TraceComponent reference; without it the skill does not start.
        if (tType == TraceType.Trace && traceCom == null)
        {
            DebugGame.LogError("追踪组件未拖拽请检查！");
            return;
        }

        HitTimes = hittimes;
        skillSideID = sideID;
        _refSkillInfo = _skillInfo;
        // Damage = skillValue + ceil(max AP truncated to int × skillValueRate). For example, 10 +
        // ceil(150 × 0.25 = 37.5) = 48.
        int damage_Cache = _skillInfo.skillValue + Mathf.CeilToInt((int)pc.ppData.playerMaxAp * _skillInfo.skillValueRate);
        // Sent to all clients, including this one, so every copy holds the same skill, side,
        // damage, hit count and shooter ID.
        photonView.RPC("RPC_SetPublicValue", RpcTarget.All, _refSkillInfo.skillId,sideID, damage_Cache, HitTimes, pc.OwnerID);//id and 战力
        needFly = true;
        _speed = new Vector3(0f, 0f, speed_z);

        traceType = tType;
        if (traceType == TraceType.Trace)
        {
            traceCom.BeginTrace(this, fromPC);
        }
    }
    /// <summary>
    /// 自动销毁,如果是追踪的就不需要此处切换状态了
    /// </summary>
    public void AutoDestroy(float autoTime)
    {
        StartCoroutine(delayDestroy(autoTime));
    }
    /// <summary>
    /// 找到玩家后追随追踪
    /// </summary>
    /// <param name="pc"></param>
    public void BeginFollowPlayer(PlayerCtrl pc)
    {
        // targetPC is set only on the client that calls this method, while the RPC below turns on
        // needFollow on every client.
        targetPC = pc;
        StartCoroutine(delayFollow());
    }
    // 为了等待追踪物的旋转完成
    [Beebyte.Obfuscator.SkipRenameAttribute]
    IEnumerator delayFollow()
    {
        yield return new WaitForEndOfFrame();
        photonView.RPC("RPC_SetNeedFollow", RpcTarget.All, true);
    }
    //延时destroy
    [Beebyte.Obfuscator.SkipRenameAttribute]
    IEnumerator delayDestroy(float t)
    {
        yield return new WaitForSeconds(t);
        // Only the owner may destroy the networked object.
        if (photonView.IsMine)
        {
            PhotonNetwork.Destroy(photonView);
        }
        photonView.RPC("RPC_DestroyAndCreateHitEffect", RpcTarget.All, hitType);

        yield break;
    }

    [PunRPC]
    void RPC_DestroyAndCreateHitEffect(HitPoolType _hitType)
    {
    }
    //同步数据
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.IsWriting)
        { //数据发送端
     

        }
        else
        {
        }
    }

    [PunRPC]
    void RPC_SetNeedFollow(bool b)
    {
        needFollow = b;
    }

    [PunRPC]
    public void RPC_SetPublicValue(int _skillId,int id, int damage,int hittimes,string playerId)
    {
        // Resets per-launch state: no hit effect type, alive again, and the shooter looked up by
        // player ID. The effect list comes from the local player's own list for this skill ID.
        hitType = HitPoolType.HIT_EFFECT_NONE;
        isLiving = true;
        skillSideID = id;
        fromPC = RoomDataManager.instance.GetPlayerCtrl(playerId) as PlayerCtrl;
        skillEffectList = PlayerCtrl.LocalPlayerInstance.GetSelfSkillEffectList(_skillId);
        _damage = damage;
        HitTimes = hittimes;
    }

    [PunRPC]
    void RPC_Destroy(string shoterid)
    {
        // Runs on every client, but destroys the projectile only on the shooter's owning client
        // and only when the ID matches.
        if (fromPC != null && fromPC.photonView.IsMine && shoterid == fromPC.OwnerID)
        {
            PhotonNetwork.Destroy(photonView);
        }
    }
    /// <summary>
    /// 自己创建命中特效
    /// </summary>
    /// <param name="pos"></param>
    void CreateOneHitEffect(Vector3 pos,HitPoolType _hpType,PlayerCtrl pc = null)
    {
        // Takes a pooled effect. When a player is given, the effect is parented to that player and
        // placed at its x and z at the height of its bullet shot point.
        GameObject go = WeaponPool.instance.GetHitGO(_hpType);
        float Scale_Cache = 1;
        go.transform.localScale = Vector3.one * Scale_Cache;
        if (pc != null)
        {
            go.transform.SetParent(pc.transform);
            pos = new Vector3(pc.transform.position.x, pc.bulletShotPoint_T.position.y, pc.transform.position.z);
        }
        go.transform.position = pos;
        if (go.GetComponent<HitPoolTick>() != null)
        {
            // The pooled effect returns itself after 1 s.
            go.GetComponent<HitPoolTick>().DestorySelf(1f);
        }
        else
        {
            DebugGame.LogError("未使用对象池对象请检查");
        }
    }
    // 碰撞
    void OnTriggerEnter(Collider other)
    {
        // No hit handling happens until following has been switched on.
        if (!needFollow)
        {
            return;
        }
       
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            var pc_Cache =  other.gameObject.GetComponent<PlayerCtrl>();
            if (pc_Cache != null)
            {
                if (traceType == TraceType.Trace)
                {
                    if (skillSideID != pc_Cache.SideID && fromPC.photonView.IsMine && isLiving)
                    {
                        // Cleared first so a second overlap cannot hit twice. StopAllCoroutines
                        // cancels a pending timed destroy or follow start.
                        isLiving = false;
                        StopAllCoroutines();

                        bool isImmue = false;
                        // A reflecting target takes no damage. Instead, this projectile is
                        // destroyed and the same skill is replayed through the target's own skill
                        // event, with a new bullet ID and isReflect set.
                        if (pc_Cache.IsReflect)
                        {
                            isImmue = true;
                            if (fromPC != null)
                            {
                                photonView.RPC("RPC_Destroy", RpcTarget.All, fromPC.OwnerID);
                                SkillParameterData spdata = new SkillParameterData();
                                spdata.skillID = _refSkillInfo.skillId;
                                spdata.instanceID = pc_Cache.GetBulletID();
                                spdata.isReflect = true;
                                if (pc_Cache.baseSkillEventDic.ContainsKey(_refSkillInfo.skillId))
                                {
                                    pc_Cache.baseSkillEventDic[_refSkillInfo.skillId].SkillActionLocal(spdata);
                                }
                                else
                                {
                                    DebugGame.LogError("调用了未配置baseSkillEvent的技能,ID =" + _refSkillInfo.skillId);
                                }
                                return;
                            }

                        }
                        if (!isImmue)
                        {
                            //伤害
                            pc_Cache.OnDamage(_damage, fromPC.OwnerID, skillEffectList, _refSkillInfo.skillId, fromPC != null ? fromPC.transform : null);
                            pc_Cache.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, transform.position, hitType, fromPC.OwnerID, _refSkillInfo.skillId);
                            photonView.RPC("RPC_Destroy", RpcTarget.All, fromPC.OwnerID);
                        }
                    }
                }
                else if (traceType == TraceType.BounceTrace)
                {

                }
            }

        }
    }
}
