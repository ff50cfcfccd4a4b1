/*
 * A trigger zone for one fire or smoke area, set up by Start_CircleSkill once AreaNumber and SSP
 * are assigned. On the master client, OnTriggerStay keeps a timer per player, keyed by OwnerID,
 * and damages players not on the caster's side once per interval. OnTriggerEnter can send the
 * skill back through an RPC when a reflecting player walks in. Players on the creator's team are
 * marked as inside the area on enter and stay. They are unmarked 0.6 s after leaving through a
 * per-player DelayExit coroutine, which re-entry cancels, and OnDisable unmarks the source's team
 * at once.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 火烟触发体ـ功能函数
/// </summary>
public class FireSmokeSystem : MonoBehaviour
{
	/// <summary>
	/// AreaNumber is the key passed to PlayerChangeAreaForFireSmoke and also the key
	/// Start_CircleSkill uses to look up the creator's PlayerCtrl, so it must be set before that
	/// call.
	/// </summary>
	public string AreaNumber;

	/// <summary>
	/// 当烟雾伤害时记录烟雾来源者playerCtrl
	/// </summary>
	[HideInInspector]
	public PlayerCtrl fromPC;

	/// <summary>
	/// 技能施放者SideID
	/// </summary>
	private int _skillSideID;

	/// <summary>
	/// 烟雾创建者队伍ID
	/// </summary>
	private int _teamId;

	/// <summary>
	/// 触发的技能参数
	/// </summary>
	public SkillSystemPara SSP;

	/// <summary>
	/// 触发的技能数据
	/// </summary>
	private RefSkillInfo _refSkillInfo;

	/// <summary>
	/// 火烟持续伤害，对象id为key，冷却计数器为value
	/// </summary>
	private Dictionary<string, float> continueHitCounterDic = new Dictionary<string, float>();

	/// <summary>
	/// 火烟持续技能生效次数，对象id为key，命中次数为value
	/// </summary>
	private Dictionary<string, int> continueHitTimesCounterDic = new Dictionary<string, int>();

	/// <summary>
	/// 火烟持续技能命中间隔
	/// </summary>
	private float continueIntervalTime = 1f;

	/// <summary>
	/// Pending DelayExit coroutines keyed by OwnerID; there is at most one per player, because exit
	/// stops any earlier one and enter stops and removes it.
	/// </summary>
	private Dictionary<string, Coroutine> exitCorDic = new Dictionary<string, Coroutine>();
	/// <summary>
	/// These effects go to OnDamage on every tick; SetEffect replaces the list reference rather
	/// than copying it.
	/// </summary>
	private List<SkillEffect> skillEffectList = new List<SkillEffect>();

	/// <summary>
	/// 方法-延迟退出
	/// </summary>
	public const string Method_DelayExit = "DelayExit";

	/// <summary>
	/// 初始化圆形技能预制
	/// </summary>
	/// <param name="stayTime"></param>
	/// <param name="sideID"></param>
	/// <param name="intervalTime"></param>
	public void Start_CircleSkill(float stayTime, int sideID, float intervalTime = 1f)
    {        
        // _skillSideID decides who takes damage in OnTriggerStay, while _teamId decides who is
        // marked as inside; the two come from different sources.
        _skillSideID = sideID;
        // The damage period per player. With intervalTime 0.5, a player who stands inside for 2 s
        // takes about 4 hits.
        continueIntervalTime = intervalTime;

        //持续时间
        PoolTick poolTick = GetComponent<PoolTick>();
        // Without a PoolTick, nothing here schedules the object's removal.
        if (poolTick != null)
        {
            poolTick.DestorySelf(stayTime);
        }

        //获取队伍Id
        PlayerCtrl pc = RoomDataManager.instance.GetPlayerCtrl(AreaNumber) as PlayerCtrl;
        // If the lookup fails, _teamId keeps whatever it held before, which is 0 on a fresh
        // instance.
        if (pc != null)
        {
            _teamId = pc.SideID;
        }

        // SSP must be assigned before this call; the reflect path in OnTriggerEnter sends only
        // when this lookup returned non-null.
        _refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(SSP.skillID);
	}

    /// <summary>
    /// 燃烧弹赋效果池
    /// </summary>
    /// <param name="_se"></param>
	public void SetEffect(List<SkillEffect> _se)
	{
		skillEffectList = _se;
	}

    private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != null && other.CompareTag("Player"))
		{
			PlayerCtrl playerCtrl = other.GetComponent<PlayerCtrl>();
			if (playerCtrl == null)
			{
				return; 
			}

			// Reflection is decided only on the master client, and only when a source player is
			// known.
			if (playerCtrl != null && fromPC != null && PhotonNetwork.IsMasterClient)
			{
				if (playerCtrl.IsReflect || playerCtrl.IsSuperReflect)
				{
					if (!SSP.isReflected && playerCtrl.SideID != fromPC.SideID) //不处理已经反弹过的技能特效，不处理本队伍技能
					{
						RefSkill refSkillData = BaseRefDataSingleton<RefSkillList>.Instance.GetRefSkillBySkillId(SSP.skillID);
						if (refSkillData != null)
						{
							// Channel- and Move-tagged skills are never reflected; each tag is
							// matched as a substring of skillTag by its enum name.
							if (!refSkillData.skillTag.Contains(IO.Operations.SkillTag.Channel.ToString()))
							{
								//火烟/致盲 普通攻击，技能，可以被虚空蔽盾反弹
								if (!refSkillData.skillTag.Contains(IO.Operations.SkillTag.Move.ToString()))
								{
									if (SSP.damage > 0)
									{
										//反弹散射伤害，每个火焰标记只能反弹一次
										if (playerCtrl.CanReflect(SSP.instanceID, SSP.skillID, fromPC.OwnerID))
										{
											SkillParameterData dataJson = new SkillParameterData();
											dataJson.skillID = SSP.skillID;
											dataJson.isReflect = true;
											// A fresh bullet id from the reflecting player makes
											// the reflected copy a separate instance.
											dataJson.instanceID = playerCtrl.GetBulletID();

											// The vector runs from the reflector back to the
											// source, and LookRotation turns it into the launch
											// angle.
											Vector3 reflectDir = fromPC.transform.position - playerCtrl.transform.position;
											Vector3 eulerAngle = Quaternion.LookRotation(reflectDir).eulerAngles;
											if (_refSkillInfo != null)
											{
												dataJson.bornV3 = playerCtrl.transform.position;
												dataJson.skillAngle = eulerAngle;

												// Only skill 1007 sends the RPC; other skill IDs
												// pass every check above and send nothing.
												switch (SSP.skillID)
												{
													case 1007:
														// RPC_SkillAction runs on all clients through the
														// reflector's photonView, with the data sent as a
														// JSON string.
														playerCtrl.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(dataJson.ToJson()));
														break;
													default:
														break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			//做处理，若进入时退出Coroutine一致
			if(exitCorDic.ContainsKey(playerCtrl.OwnerID))
			{
                // Re-entering within the 0.6 s exit delay cancels the pending unmark, so the
                // player stays marked.
                StopCoroutine(exitCorDic[playerCtrl.OwnerID]);
				exitCorDic.Remove(playerCtrl.OwnerID);
            }


			//与烟雾创建者同队伍的玩家进入烟雾区域
			if ( playerCtrl.SideID == _teamId)
			{
				playerCtrl.PlayerChangeAreaForFireSmoke(AreaNumber, true);
			}
		}
	}

    private void OnTriggerStay(Collider other)
    {
		if (other.gameObject != null && other.CompareTag("Player"))
		{
			PlayerCtrl playerCtrl = other.GetComponent<PlayerCtrl>();
			if (playerCtrl == null)
			{
				return;
			}

			// Runs every physics step, so a mark cleared elsewhere comes back while the player
			// remains inside.
			if (playerCtrl.SideID == _teamId )
			{
				playerCtrl.PlayerChangeAreaForFireSmoke(AreaNumber, true);
			}

			//创建飘字交给伤害统一管理。因为有无敌效果
			if (PhotonNetwork.IsMasterClient && playerCtrl.SideID != _skillSideID)
			{
				// The first stay step only registers the player with one step of time and zero
				// hits, so the first damage lands after a full interval. Inside OnTriggerStay,
				// Time.deltaTime is the fixed step; at 0.02 and an interval of 1, that is about 50
				// steps.
				if (continueHitCounterDic.ContainsKey(playerCtrl.OwnerID))
				{
					continueHitCounterDic[playerCtrl.OwnerID] += Time.deltaTime;
					if (continueHitCounterDic[playerCtrl.OwnerID] >= continueIntervalTime)
					{
						//防止掉帧。余数未被清空
						continueHitCounterDic[playerCtrl.OwnerID] -= continueIntervalTime;
						// The remainder is carried, not reset: 1.03 against an interval of 1
						// leaves 0.03. Entries in both dictionaries outlive an exit, so a
						// returning player resumes the old remainder.
						continueHitTimesCounterDic[playerCtrl.OwnerID]++;

						// The hit effect is broadcast to every client before the master applies
						// the damage.
						playerCtrl.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, playerCtrl.transform.position, HitPoolType.HIT_EFFECT_NONE, fromPC.OwnerID, SSP.skillID);
						playerCtrl.OnDamage(SSP.damage, fromPC.OwnerID, skillEffectList, 0, fromPC.transform);
					}
				}
				else
				{
					continueHitTimesCounterDic.Add(playerCtrl.OwnerID, 0);
					continueHitCounterDic.Add(playerCtrl.OwnerID, Time.deltaTime);
				}
			}
            
        }

    }
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject != null && other.CompareTag("Player"))
		{
			PlayerCtrl playerCtrl = other.GetComponent<PlayerCtrl>();
			if (playerCtrl == null)
			{
				return;
			}

			if (exitCorDic.ContainsKey(playerCtrl.OwnerID))
			{
				StopCoroutine(exitCorDic[playerCtrl.OwnerID]);
				exitCorDic.Remove(playerCtrl.OwnerID);
			}

			// The coroutine is started by name with playerCtrl as its single argument, and the
			// returned handle is what enter and exit later stop.
			Coroutine cor = StartCoroutine(Method_DelayExit, playerCtrl);
			exitCorDic.Add(playerCtrl.OwnerID, cor);

		}
    }

    void OnEnable()
    {
        // Drops handles left from an earlier activation; Unity stops a component's coroutines when
        // its GameObject is deactivated.
        exitCorDic.Clear();
    }

    //销毁/火烟去掉效果(健壮处理)
    void OnDisable()
    {
        // Pending DelayExit coroutines stop with the object, so every player on the source's team
        // still listing AreaNumber is unmarked here instead.
        if (RoomDataManager.instance != null && fromPC != null)
        {
            List<PlayerCtrl> list = RoomDataManager.instance.GetTeamPlayerCtrl(fromPC.SideID);
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    PlayerCtrl pc = list[i];
                    if (pc != null && pc.AreaNumberList.Contains(AreaNumber))
                    {
                        pc.PlayerChangeAreaForFireSmoke(AreaNumber, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The method name must equal Method_DelayExit, because StartCoroutine looks it up by that
    /// string.
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator DelayExit(PlayerCtrl pc)
	{
		yield return new WaitForSeconds(0.6f);
		pc.PlayerChangeAreaForFireSmoke(AreaNumber, false);
	}
}
