/*
 * Runs one pooled skill object (a projectile, an area or a returning missile) from setup to
 * despawn. One of the three start methods takes a SkillSystemPara, scales its damage, picks a
 * flight state and schedules the PoolTick despawn. FixedUpdate then steers and moves the object by
 * flight state. The trigger callbacks resolve hits; damage, reflect and bounce decisions there run
 * on the Photon master client, and other clients see the results through RPCs on the shooter's or
 * the target's photonView. Hit effects come from WeaponPool and are set up through this same
 * component, and OnDisable resets per-use state so the pooled instance can be started again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Beebyte.Obfuscator;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IO.Operations;
using Newtonsoft.Json;
using Photon.Pun;
using UnityEngine;

/// <summary>
/// 技能系统，用于单次技能的初始设置和渲染
/// </summary>
public class SkillSystem : MonoBehaviour
{
	/// <summary>
	/// True only on the Photon master client. Hit resolution is gated on it so that a single client
	/// applies damage, reflects and bounces, then broadcasts the outcome.
	/// </summary>
	public static bool InAttackClient
	{
		get
		{
			return PhotonNetwork.IsMasterClient;
		}
	}

	/// <summary>
	/// Works in two phases each physics step: first it steers according to flyState, then it moves
	/// forward if SSP.needFly is set. Nothing happens until Enable is set, which OnEnable does
	/// through SetEnable.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.Enable)
		{
			return;
		}
		// Normal skips steering. Waitting and Stop match none of the branches below, so those
		// states only reach the movement phase.
		if (this.flyState != SkillSystem.FlyState.Normal)
		{
			if (this.flyState == SkillSystem.FlyState.TraceTarget)
			{
				// Tracing continues while the target exists and has health above zero. If the
				// target is missing or dead, a Skill_Trace object despawns at once, while other
				// damage types keep flying on their current heading.
				if (this.tracePlayer_T != null && (int)this.tracePlayer_T.Health > 0)
				{
					base.transform.LookAt(this.tracePlayer_T.transform);
				}
				else if (this.SSP.skillDamageType == SkillDamageType.Skill_Trace)
				{
					base.GetComponent<PoolTick>().DestorySelf(0f);
					DebugGame.LogWarning("追踪技能对象为空，或已死亡。结束追踪并销毁！", DebugColor.Null);
				}
			}
			else if (this.flyState == SkillSystem.FlyState.GotoTarget)
			{
				// circleRoundDistance starts at FinalSkillRange and shrinks by the forward speed
				// each step, so it approximates the distance left to targetPos. For example, range
				// 10 with speed.z 0.5 turns after 20 fixed steps. speedRate is not applied to this
				// count.
				this.circleRoundDistance -= this.SSP.speed.z;
				if (this.circleRoundDistance < 0.1f)
				{
					int skillID = this.SSP.skillID;
					// At the turn point, 2003 heads straight back to the shooter and 7001 pauses
					// 1.5 s through delayReturn. Any other ID keeps GotoTarget and flies on
					// without further steering.
					if (skillID != 2003)
					{
						if (skillID == 7001)
						{
							this.flyState = SkillSystem.FlyState.Waitting;
							base.StartCoroutine(this.delayReturn(1.5f));
						}
					}
					else
					{
						this.flyState = SkillSystem.FlyState.ReturnToPC;
						base.transform.LookAt(this.fromPC.transform);
					}
				}
				else if (this.SSP.skillID != 7001)
				{
					// Re-aiming at targetPos every step lets 2003 follow a targetPos that a wall
					// reflection has moved. 7001 keeps the heading it was given at start.
					base.transform.LookAt(this.SSP.targetPos);
				}
			}
			else if (this.flyState == SkillSystem.FlyState.ReturnToPC)
			{
				// The return ends within 0.5 units of the shooter's live position, not the
				// position the shot came from.
				if (Vector3.Distance(base.transform.position, this.fromPC.transform.position) < 0.5f)
				{
					this.flyState = SkillSystem.FlyState.Normal;
					base.GetComponent<PoolTick>().DestorySelf(0f);
				}
				else
				{
					int skillID2 = this.SSP.skillID;
					if (skillID2 != 2003)
					{
						if (skillID2 == 7001)
						{
							// tempLerpRate starts at 0.05 (set in delayReturn) and moves 10% of
							// the way toward 0.7 each step: 0.115, then 0.1735, and so on. The
							// homing turn therefore starts gentle and tightens as the missile
							// comes back.
							this.tempLerpRate = Mathf.Lerp(this.tempLerpRate, 0.7f, 0.1f);
							Quaternion b = Quaternion.LookRotation(this.fromPC.transform.position - base.transform.position);
							base.transform.rotation = Quaternion.Lerp(base.transform.rotation, b, this.tempLerpRate);
						}
					}
					else
					{
						base.transform.LookAt(this.fromPC.transform);
					}
				}
			}
		}
		// Translation runs unless movement is paused by waittingNextStep or by the Stop state.
		if (this.SSP.needFly)
		{
			if (!this.waittingNextStep && this.flyState != SkillSystem.FlyState.Stop)
			{
				// Moves by the local-axis vector SSP.speed scaled by speedRate each fixed step.
				base.transform.Translate(this.SSP.speed * this.speedRate, Space.Self);
			}
			else if (this.reflectDirV3 != Vector3.zero)
			{
				// While movement is paused, a pending direction from DoReflect is applied once as
				// the new heading and then cleared. Vector3.zero means no direction is pending.
				this.waittingNextStep = false;
				base.transform.rotation = Quaternion.LookRotation(this.reflectDirV3);
				this.reflectDirV3 = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// The list is stored as given and handed to OnDamage on hits. For 3101, OnTriggerStay writes
	/// shoterID into its entries.
	/// </summary>
	public void SetEffect(List<SkillEffect> _se)
	{
		this.skillEffectList = _se;
	}

	/// <summary>
	/// Sets up a flying projectile. The order matters: SSP and fromPC must be set before the skill
	/// data lookup, the damage scaling and the despawn scheduling, all of which read them.
	/// </summary>
	public void StartMove(SkillSystemPara ssp)
	{
		this.flyState = SkillSystem.FlyState.Normal;
		this.SSP = ssp;
		this.fromPC = this.SSP.shotPC;
		this._refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(this.SSP.skillID);
		// Passive 80001 scales damage by 2 minus the health fraction. At 300 of 600 health the
		// factor is 1.5, so damage 100 becomes 150; at full health it stays 100. The cast
		// truncates.
		if (this.fromPC != null && this.fromPC.ppData.heroPassiveSkillID == 80001)
		{
			float num = 2f - (float)this.fromPC.Health / (float)this.fromPC.ppData.playerMaxHealth;
			this.SSP.damage = (int)(this.SSP.damage * num);
		}
		// Every skill except 1002 has damage multiplied by damageRate here. 1002 skips that step
		// and gets a speed curve instead.
		if (this.SSP.skillID != 1002)
		{
			this.SSP.damage = Mathf.RoundToInt(this.SSP.damage * this.SSP.damageRate);
		}
		else
		{
			// For 1002, speedRate eases from 2 to 1.9 over 40% of stayTime on the fixed update,
			// then drops to 0.3 and eases to 0.2 over the remaining 60%. With stayTime 2, the
			// phases last 0.8 s and 1.2 s. The tweener is stored so OnDisable can kill it.
			this.speedRate = 2f;
			this.mySpeedTweener = DOTween.To(() => this.speedRate, delegate(float x)
			{
				this.speedRate = x;
			}, 1.9f, this.SSP.stayTime * 0.4f).SetEase(Ease.Linear).SetUpdate(UpdateType.Fixed).OnComplete(delegate
			{
				this.speedRate = 0.3f;
				this.mySpeedTweener = DOTween.To(() => this.speedRate, delegate(float x)
				{
					this.speedRate = x;
				}, 0.2f, this.SSP.stayTime * 0.6f).SetEase(Ease.Linear);
			});
		}
		// Bullets record their sphere radius. The wall sphere-casts for 2003 and 7002 read it;
		// without a SphereCollider it stays at 0.1.
		if (this.SSP.skillDamageType == SkillDamageType.Skill_Bullet)
		{
			SphereCollider component = base.GetComponent<SphereCollider>();
			if (component != null)
			{
				this.spColliderRadius = component.radius;
			}
		}
		// A real player ID is longer than the "0" placeholder. If a trace target was already
		// assigned, the object homes on it; otherwise it flies straight and needFly is forced on.
		if (this.SSP.skillDamageType == SkillDamageType.Skill_Trace)
		{
			if (this.tracePlayerID.Length > 3)
			{
				this.flyState = SkillSystem.FlyState.TraceTarget;
			}
			else
			{
				this.flyState = SkillSystem.FlyState.Normal;
				this.SSP.needFly = true;
			}
		}
		// PoolTick gets a back-reference and a despawn after stayTime. The hit types listed below,
		// plus skill 3102, also register SkillActionOnDestroy, so their despawn spawns a follow-up
		// effect or ends the trail.
		PoolTick component2 = base.GetComponent<PoolTick>();
		if (component2 != null)
		{
			component2.SetSelfBS(this);
			component2.DestorySelf(this.SSP.stayTime);
			switch (this.SSP.hitType)
			{
			case HitPoolType.SKILL_ID_2001:
			case HitPoolType.SKILL_ID_1001:
			case HitPoolType.SKILL_ID_1002:
			case HitPoolType.SKILL_ID_4004:
			case HitPoolType.SKILL_ID_3002:
			case HitPoolType.SKILL_ID_4003_1:
			case HitPoolType.SKILL_ID_9001:
				component2.SetDelegate(new Action(this.SkillActionOnDestroy));
				break;
			}
			int skillID = this.SSP.skillID;
			if (skillID == 3102)
			{
				component2.SetDelegate(new Action(this.SkillActionOnDestroy));
			}
		}
		else
		{
			DebugGame.LogError("未使用对象池对象请检查!");
		}
	}

	/// <summary>
	/// Sets up stationary area skills, including the hit effects that CreateOneHitEffect spawns.
	/// There is no flight state beyond Normal.
	/// </summary>
	public void Start_CircleSkill(SkillSystemPara ssp)
	{
		this.flyState = SkillSystem.FlyState.Normal;
		this.SSP = ssp;
		this.fromPC = this.SSP.shotPC;
		this._refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(this.SSP.skillID);
		if (this.fromPC != null && this.fromPC.ppData.heroPassiveSkillID == 80001)
		{
			float num = 2f - (float)this.fromPC.Health / (float)this.fromPC.maxHealth;
			this.SSP.damage = (int)(this.SSP.damage * num);
		}
		// 6007 clears hitIdList every 1.5 s. Together with its OnTriggerStay case, this lets each
		// target be hit once per 1.5 s window.
		if (this.SSP.skillID == 6007)
		{
			base.StartCoroutine(this.IE_HitIdClearLoop(1.5f));
		}
		this.SSP.damage = Mathf.RoundToInt(this.SSP.damage * this.SSP.damageRate);
		PoolTick component = base.GetComponent<PoolTick>();
		if (component != null)
		{
			component.SetSelfBS(this);
			component.DestorySelf(ssp.stayTime);
			// 6108 immediately spawns its secondary 6108_1 area. 2102 and 1003 show their first
			// child visual and register the destroy callback.
			switch (this.SSP.hitType)
			{
			case HitPoolType.SKILL_ID_6108:
				this.SkillSccondAction(0f);
				break;
			case HitPoolType.SKILL_ID_2102:
			case HitPoolType.SKILL_ID_1003:
				component.SetDelegate(new Action(this.SkillActionOnDestroy));
				base.transform.GetChild(0).gameObject.SetActive(true);
				// For viewers on the opposing side, the child visual is hidden after 1 s. Allies
				// keep seeing it.
				if (PlayerCtrl.LocalPlayerInstance != null && PlayerCtrl.LocalPlayerInstance.SideID != this.SSP.sideID)
				{
					this.SetDelayInvisiable(1f);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Sets up out-and-back skills. _refSkillInfo must be loaded before FinalSkillRange, which
	/// reads it to set the outbound distance.
	/// </summary>
	public void Start_CircleRoundSkill(SkillSystemPara ssp)
	{
		this.SSP = ssp;
		this.fromPC = this.SSP.shotPC;
		if (this.fromPC != null && this.fromPC.ppData.heroPassiveSkillID == 80001)
		{
			float num = 2f - (float)this.fromPC.Health / (float)this.fromPC.maxHealth;
			this.SSP.damage = (int)(this.SSP.damage * num);
		}
		this.SSP.damage = Mathf.RoundToInt(this.SSP.damage * this.SSP.damageRate);
		this._refSkillInfo = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(this.SSP.skillID);
		this.circleRoundDistance = this.FinalSkillRange();
		base.transform.LookAt(this.SSP.targetPos);
		this.flyState = SkillSystem.FlyState.GotoTarget;
		if (base.GetComponent<PoolTick>() != null)
		{
			float destroytime = ssp.stayTime;
			// 2003 gets a 60 s lifetime so the timer does not cut off its return. FixedUpdate
			// despawns it on arrival back at the shooter.
			if (this.SSP.skillID == 2003)
			{
				destroytime = 60f;
			}
			base.GetComponent<PoolTick>().SetSelfBS(this);
			base.GetComponent<PoolTick>().DestorySelf(destroytime);
		}
		else
		{
			DebugGame.LogError("未使用对象池对象请检查");
		}
	}

	/// <summary>
	/// Disables the collider so the skill cannot hit during the delay. delayActiveSkill re-enables
	/// it and, if outParent is set, reparents the object under the shooter's effectStay_T.
	/// </summary>
	public void DelayActiveSkill(float time, bool outParent = true)
	{
		base.GetComponent<Collider>().enabled = false;
		base.StartCoroutine(this.delayActiveSkill(time, outParent));
	}

	[SkipRename]
	private IEnumerator delayActiveSkill(float time, bool outSide)
	{
		yield return new WaitForSeconds(time);
		if (outSide)
		{
			base.transform.SetParent(this.fromPC.effectStay_T);
		}
		base.GetComponent<Collider>().enabled = true;
		yield break;
	}

	/// <summary>
	/// Teleports the object to the reflect point and queues the new heading. FixedUpdate applies
	/// the heading once movement is paused or stopped.
	/// </summary>
	public void DoReflect(Vector3 newPos, Vector3 newDir)
	{
		base.transform.position = newPos;
		this.reflectDirV3 = newDir;
		base.StartCoroutine(this.resetReflectID());
	}

	[SkipRename]
	private IEnumerator resetReflectID()
	{
		yield return new WaitForSeconds(0.5f);
		this.reflectID = "0";
		yield break;
	}

	/// <summary>
	/// The master applies damage to the target just hit. The object then either ends its chain or
	/// retargets the next player.
	/// </summary>
	public void DoBounce(string lastHitID, string nextid)
	{
		PlayerCtrl playerCtrl = RoomDataManager.instance.GetPlayerCtrl(lastHitID) as PlayerCtrl;
		if (playerCtrl != null && SkillSystem.InAttackClient)
		{
			playerCtrl.OnDamage(this.SSP.damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
		}
		this.lastTracePlayerID = nextid;
		// A nextid shorter than 3 characters (the "0" sent when no target was found) ends the
		// chain. lastTracePlayerID is still updated.
		if (nextid.Length < 3)
		{
			return;
		}
		this.tracePlayerID = nextid;
		this.flyState = SkillSystem.FlyState.TraceTarget;
		this.tracePlayer_T = (RoomDataManager.instance.GetPlayerCtrl(nextid) as PlayerCtrl);
		if (this.tracePlayer_T == null)
		{
			DebugGame.LogError("不存在玩家ID，请检查！");
			base.GetComponent<PoolTick>().DestorySelf(0f);
		}
		// Unlocking lets OnTriggerEnter register a hit on the new trace target.
		this.lockSkill = false;
	}

	/// <summary>
	/// Handles two cases: contact with a character (tag Player or NPC) and contact with a wall.
	/// Colliders tagged Weapon are ignored. For characters, the master checks reflects first and
	/// then applies damage by damage type.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != null)
		{
			if (other.CompareTag("Player") || other.CompareTag("NPC"))
			{
				CharacterBaseCtrl component = other.gameObject.GetComponent<CharacterBaseCtrl>();
				if (component != null && this.fromPC != null)
				{
					if (SkillSystem.InAttackClient)
					{
						if (component.characterType == CharacterType.Player)
						{
							PlayerCtrl component2 = other.gameObject.GetComponent<PlayerCtrl>();
							// A reflect needs three things: the target has reflect or super
							// reflect, this shot was not itself a reflection, and the target is on
							// the opposite side from the shooter. CanReflect acts as a final gate
							// keyed by instance, skill and owner.
							if ((component2.IsReflect || component2.IsSuperReflect) && !this.SSP.isReflected && component2.SideID != this.fromPC.SideID)
							{
								RefSkill refSkillBySkillId = BaseRefDataSingleton<RefSkillList>.Instance.GetRefSkillBySkillId(this.SSP.skillID);
								if (refSkillBySkillId != null)
								{
									// An ordinary reflect applies only to skills tagged
									// Projectile. The skill is recast as if fired by the
									// reflecting player, aimed back along vector, which points
									// from the reflector to the original shooter.
									if (refSkillBySkillId.skillTag.Contains(SkillTag.Projectile.ToString()))
									{
										if (component2.CanReflect(this.SSP.instanceID, this.SSP.skillID, this.fromPC.OwnerID))
										{
											SkillParameterData skillParameterData = new SkillParameterData();
											skillParameterData.skillID = this.SSP.skillID;
											skillParameterData.isReflect = true;
											skillParameterData.instanceID = component2.GetBulletID();
											skillParameterData.playerID = component2.OwnerID;
											Vector3 vector = this.fromPC.transform.position - component2.transform.position;
											Vector3 eulerAngles = Quaternion.LookRotation(vector).eulerAngles;
											if (this._refSkillInfo != null)
											{
												// The new shot spawns at the reflector's muzzle
												// distance along the line to the shooter. That
												// distance is the horizontal gap from the body to
												// bulletShotPoint_T, so a shot point 0.8 units out
												// gives a spawn 0.8 units toward the shooter.
												Vector3 b = new Vector3(component2.bulletShotPoint_T.position.x, component2.transform.position.y, component2.bulletShotPoint_T.position.z);
												float d = Vector3.Distance(b, component2.transform.position);
												skillParameterData.bornV3 = component2.transform.position + vector.normalized * d;
												skillParameterData.skillAngle = eulerAngles;
												skillParameterData.stayTime = this.SSP.stayTime;
												// The recast depends on the skill. 4001 runs locally
												// through the reflector's event handler, created
												// first if missing. Out-and-back skills get a target
												// at range plus muzzle offset. 2103 sends steps 1
												// and 2. 1002 sends fixed shape values. 9001 goes to
												// the game manager. Every other skill uses a plain
												// RPC.
												switch (this.SSP.skillID)
												{
												case 4001:
													if (!component2.baseSkillEventDic.ContainsKey(this.SSP.skillID))
													{
														component2.InitBaseEventWithID(this.SSP.skillID);
													}
													component2.baseSkillEventDic[this.SSP.skillID].SkillActionLocal(skillParameterData);
													break;
												case 7001:
												case 2003:
												{
													RefSkillInfo refSkillInfoBySkillId = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(this.SSP.skillID);
													if (refSkillInfoBySkillId.skillRange < 0.5f)
													{
														DebugGame.LogError(this.SSP.skillID + "技能设置距离过短请检查！");
														// This return leaves OnTriggerEnter entirely, so
														// neither the bullet destroy nor any damage below
														// runs.
														return;
													}
													Vector3 vector2 = component2.transform.position + vector.normalized * (refSkillInfoBySkillId.skillRange + d);
													skillParameterData.targetPos = vector2;
													component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
													{
														skillParameterData.ToJson().ToStringForJS()
													});
													break;
												}
												case 7002:
													skillParameterData.step = this._refSkillInfo.skillHitNum;
													component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
													{
														skillParameterData.ToJson().ToStringForJS()
													});
													break;
												case 2103:
												{
													RefSkillInfo refSkillInfoBySkillId2 = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(this.SSP.skillID);
													Vector3 vector3 = component2.transform.position + vector.normalized * (refSkillInfoBySkillId2.skillRange + d);
													skillParameterData.targetPos = vector3;
													skillParameterData.step = 1;
													component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
													{
														skillParameterData.ToJson().ToStringForJS()
													});
													skillParameterData.step = 2;
													component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
													{
														skillParameterData.ToJson().ToStringForJS()
													});
													break;
												}
												case 1002:
													skillParameterData.distance = 10;
													skillParameterData.radius = 0.5f;
													skillParameterData.center = (int)eulerAngles.y;
													skillParameterData.width = 25;
													component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
													{
														skillParameterData.ToJson().ToStringForJS()
													});
													break;
												case 9001:
													MyGameManager.Instance.CustomSkill9001(skillParameterData, component2);
													break;
												default:
													component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
													{
														skillParameterData.ToJson().ToStringForJS()
													});
													break;
												}
											}
										}
										// After an ordinary reflect, the original bullet is
										// removed on all clients through the shooter's
										// RPC_DestroyBullet2, and the reflector takes no damage.
										// With super reflect alone, execution continues to the
										// next check and to the damage code.
										if (component2.IsReflect && base.GetComponent<PoolTick>() != null)
										{
											this.fromPC.photonView.RPC("RPC_DestroyBullet2", RpcTarget.All, new object[]
											{
												this.SSP.skillID,
												this.SSP.instanceID
											});
										}
										if (component2.IsReflect)
										{
											return;
										}
									}
									// Super reflect covers any skill tagged neither Channel nor
									// Move that deals positive damage, projectiles or not. A copy
									// is recast from the reflector toward the shooter.
									if (component2.IsSuperReflect && !refSkillBySkillId.skillTag.Contains(SkillTag.Channel.ToString()) && !refSkillBySkillId.skillTag.Contains(SkillTag.Move.ToString()) && this.SSP.damage > 0 && component2.CanReflect(this.SSP.instanceID, this.SSP.skillID, this.fromPC.OwnerID))
									{
										SkillParameterData skillParameterData2 = new SkillParameterData();
										skillParameterData2.skillID = this.SSP.skillID;
										skillParameterData2.isReflect = true;
										skillParameterData2.instanceID = component2.GetBulletID();
										skillParameterData2.playerID = component2.OwnerID;
										Vector3 vector4 = this.fromPC.transform.position - component2.transform.position;
										Vector3 eulerAngles2 = Quaternion.LookRotation(vector4).eulerAngles;
										if (this._refSkillInfo != null)
										{
											skillParameterData2.bornV3 = component2.transform.position;
											skillParameterData2.skillAngle = eulerAngles2;
											skillParameterData2.stayTime = this.SSP.stayTime;
											switch (this.SSP.skillID)
											{
											case 2102:
											case 1003:
												skillParameterData2.bornV3 = new Vector3(component2.transform.position.x, component2.bulletShotPoint_T.position.y, component2.transform.position.z);
												component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
												{
													skillParameterData2.ToJson().ToStringForJS()
												});
												break;
											case 4005:
											case 6104:
											case 6106:
											case 2104:
												component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
												{
													skillParameterData2.ToJson().ToStringForJS()
												});
												break;
											case 4007:
											case 3005:
											case 7003:
												// Area skills land on the shooter if the shooter is
												// within skill range. Otherwise they land at range
												// along the line: range 8 with the shooter 12 units
												// away places the area 8 units toward the shooter,
												// at CircleAimTarget height.
												if (Vector3.Distance(this.fromPC.transform.position, component2.transform.position) < this._refSkillInfo.skillRange)
												{
													skillParameterData2.bornV3 = new Vector3(this.fromPC.transform.position.x, component2.CircleAimTarget_T.position.y, this.fromPC.transform.position.z);
												}
												else
												{
													Vector3 vector5 = component2.transform.position + vector4.normalized * this._refSkillInfo.skillRange;
													skillParameterData2.bornV3 = new Vector3(vector5.x, component2.CircleAimTarget_T.position.y, vector5.z);
												}
												component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
												{
													skillParameterData2.ToJson().ToStringForJS()
												});
												break;
											case 4101:
											case 6107:
											case 9007:
											{
												Vector3 b2 = new Vector3(component2.bulletShotPoint_T.position.x, component2.transform.position.y, component2.bulletShotPoint_T.position.z);
												float d2 = Vector3.Distance(b2, component2.transform.position);
												skillParameterData2.bornV3 = component2.transform.position + vector4.normalized * d2;
												component2.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
												{
													skillParameterData2.ToJson().ToStringForJS()
												});
												break;
											}
											}
										}
									}
								}
							}
						}
						// Applies the hit by damage type. Bullet, Trace and Bounce hits decrement
						// hitTimes and send the remaining count in their RPCs, so every client can
						// tell when the projectile is used up.
						SkillDamageType skillDamageType = this.SSP.skillDamageType;
						if (skillDamageType != SkillDamageType.Skill_Bullet)
						{
							if (skillDamageType != SkillDamageType.Skill_Once)
							{
								if (skillDamageType != SkillDamageType.Skill_Bounce)
								{
									if (skillDamageType == SkillDamageType.Skill_Trace)
									{
										// A tracing shot damages only the player it traces; other
										// characters are passed through.
										if (component.OwnerID == this.tracePlayerID)
										{
											this.SSP.hitTimes--;
											component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
											if (this.fromPC != null)
											{
												this.fromPC.photonView.RPC("RPC_DestroyBullet", RpcTarget.All, new object[]
												{
													this.SSP.skillID,
													this.SSP.instanceID,
													this.SSP.hitTimes
												});
											}
											else
											{
												this.DestroyBulletByRPC();
											}
										}
									}
								}
								else
								{
									// The first enemy touched becomes the trace target if none is
									// set. lockSkill then blocks further bounce handling until
									// DoBounce picks the next target.
									if (component.SideID != this.SSP.sideID && this.tracePlayerID.Length < 3)
									{
										this.tracePlayerID = component.OwnerID;
									}
									if (component.SideID != this.SSP.sideID && !this.lockSkill && this.tracePlayerID == component.OwnerID)
									{
										this.lockSkill = true;
										this.SSP.hitTimes--;
										float num = 7f;
										Vector3 position = component.transform.position;
										DebugGame.DrawLine(position + new Vector3(-num, 0f, 0f), position + new Vector3(num, 0f, 0f), Color.red, 2f);
										DebugGame.DrawLine(position + new Vector3(0f, 0f, -num), position + new Vector3(0f, 0f, num), Color.red, 2f);
										// Searches for the next bounce target: a sphere of radius
										// 7, cast from 5 units above straight down over 5 units on
										// the Player layer. The nearest living enemy other than
										// the current target wins; 100 is only the starting best
										// distance.
										RaycastHit[] array = Physics.SphereCastAll(position + new Vector3(0f, 5f, 0f), num, Vector3.down, 5f, 1 << LayerMask.NameToLayer("Player"));
										float num2 = 100f;
										PlayerCtrl playerCtrl = null;
										if (array.Length > 0)
										{
											for (int i = 0; i < array.Length; i++)
											{
												PlayerCtrl component3 = array[i].transform.GetComponent<PlayerCtrl>();
												if (component3 != null && component3.OwnerID != component.OwnerID && component3.SideID != this.SSP.sideID && !component3.HasDead)
												{
													float num3 = Vector3.Distance(component.transform.position, component3.transform.position);
													if (num3 < num2)
													{
														num2 = num3;
														playerCtrl = component3;
													}
												}
											}
										}
										if (playerCtrl == null)
										{
											DebugGame.Log("未能找到弹跳对象", DebugColor.Null);
											// With no candidate, "0" and a hit count of 0 are
											// sent, which ends the chain on every client.
											this.fromPC.photonView.RPC("RPC_SkillBounce", RpcTarget.All, new object[]
											{
												this.SSP.skillID,
												this.SSP.instanceID,
												component.OwnerID,
												"0",
												0
											});
										}
										else
										{
											this.fromPC.photonView.RPC("RPC_SkillBounce", RpcTarget.All, new object[]
											{
												this.SSP.skillID,
												this.SSP.instanceID,
												component.OwnerID,
												playerCtrl.OwnerID,
												this.SSP.hitTimes
											});
										}
									}
								}
							}
							else
							{
								// Same-side contacts never take damage. Only 6103 (a healing hit
								// whose RecoverHP effects are multiplied by 5) and 6107/2103 act
								// on allies.
								if (component.SideID == this.SSP.sideID)
								{
									switch (this.SSP.skillID)
									{
									case 6103:
										if (component.characterType == CharacterType.Player)
										{
											PlayerCtrl component5 = other.gameObject.GetComponent<PlayerCtrl>();
											List<SkillEffect> selfSkillEffectList = component5.GetSelfSkillEffectList(this.SSP.skillID);
											for (int j = 0; j < selfSkillEffectList.Count; j++)
											{
												if (selfSkillEffectList[j].effectType == SkillEffectType.RecoverHP)
												{
													selfSkillEffectList[j].effectValue *= 5f;
												}
											}
											component5.OnDamage(0, this.fromPC.OwnerID, selfSkillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
											component5.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
											{
												component5.transform.position,
												this.SSP.hitType,
												this.fromPC.OwnerID,
												this.SSP.skillID
											});
										}
										break;
									case 6107:
									case 2103:
										if (component.OwnerID != this.fromPC.OwnerID)
										{
											// Heals allies other than the shooter by half the
											// damage, rounded up: damage 75 heals 38.
											component.photonView.RPC("RPC_AddHP", RpcTarget.All, new object[]
											{
												Mathf.CeilToInt(this.SSP.damage.GetDecrypted() * 0.5f),
												this.fromPC.OwnerID
											});
										}
										break;
									}
								}
								else
								{
									// 7003 deals five times its damage. 6103, 6108 and 6007 skip
									// the generic hit; 6108 damages only through its 6108_1
									// secondary, once per target as tracked by hitIdList.
									int damage = (int)this.SSP.damage;
									if (this.SSP.skillID == 7003)
									{
										damage *= 5;
									}
									if (this.SSP.skillID != 6103 && this.SSP.skillID != 6108 && this.SSP.skillID != 6007)
									{
										component.OnDamage(damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
										component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
										{
											component.transform.position,
											this.SSP.hitType,
											this.fromPC.OwnerID,
											this.SSP.skillID
										});
									}
									if (this.SSP.skillID == 6108 && this.SSP.hitType == HitPoolType.SKILL_ID_6108_1 && !this.hitIdList.Contains(component.OwnerID))
									{
										this.hitIdList.Add(component.OwnerID);
										component.OnDamage(damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
										component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
										{
											component.transform.position,
											this.SSP.hitType,
											this.fromPC.OwnerID,
											this.SSP.skillID
										});
									}
								}
							}
						}
						else
						{
							if (component.SideID != this.SSP.sideID)
							{
								// A bullet hits only enemies. Skill 3102 also hauls the shooter to
								// the hit point before the destroy RPC is sent.
								this.SSP.hitTimes--;
								component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
								if (this.fromPC != null)
								{
									if (this.SSP.skillID == 3102)
									{
										SkillEffect skillEffect = new SkillEffect();
										skillEffect.targetPos = component.transform.position;
										skillEffect.skillId = "3102";
										skillEffect.effectValue = this.SSP.speed.z;
										skillEffect.effectType = SkillEffectType.Haul;
										this.fromPC.HaulStateAddFromOutSide(skillEffect);
									}
									this.fromPC.photonView.RPC("RPC_DestroyBullet", RpcTarget.All, new object[]
									{
										this.SSP.skillID,
										this.SSP.instanceID,
										this.SSP.hitTimes
									});
								}
								else
								{
									this.DestroyBulletByRPC();
								}
							}
						}
					}
					else if (this.SSP.skillDamageType == SkillDamageType.Skill_Bullet && component.SideID != this.SSP.sideID)
					{
						this.SSP.hitTimes--;
						if (this.fromPC == null)
						{
							this.DestroyBulletByRPC();
						}
					}
				}
			}
			else if (!other.CompareTag("Weapon"))
			{
				// Only Bullet, Bounce and Once skills react to walls. AirWall is excluded from the
				// impact block below but still reaches the 6001, 7002 and sprint-interrupt
				// handling after it.
				if (other.CompareTag("Wall") || other.CompareTag("BoundWall") || other.CompareTag("AirWall"))
				{
					switch (this.SSP.skillDamageType)
					{
					case SkillDamageType.Skill_Bullet:
					case SkillDamageType.Skill_Bounce:
					case SkillDamageType.Skill_Once:
						if (other.tag != "AirWall")
						{
							// The listed skills shake the camera for the local shooter and spawn
							// an impact effect at the wall.
							if (this.SSP.skillID == 1001 || this.SSP.skillID == 1002 || this.SSP.skillID == 2003 || this.SSP.skillID == 9001 || this.SSP.skillID == 2001 || this.SSP.skillID == 4003 || this.SSP.skillID == 3102 || this.SSP.skillID == 3002 || this.SSP.skillID == 7002 || this.SSP.skillID == 2103 || this.SSP.skillID == 7001)
							{
								if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
								{
									FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
								}
								this.CreateOneHitEffect(base.transform.position, this.SSP.hitType, null);
							}
							// The listed skills stop at walls. 3102 hauls the shooter to the
							// impact point and ends its trail after the haul time. The others
							// despawn at once with an impact effect.
							if (this.SSP.skillID == 1001 || this.SSP.skillID == 1002 || this.SSP.skillID == 2001 || this.SSP.skillID == 3002 || this.SSP.skillID == 4003 || this.SSP.skillID == 4008 || this.SSP.skillID == 6004 || this.SSP.skillID == 3102)
							{
								if (this.fromPC != null)
								{
									if (this.SSP.skillID == 3102)
									{
										SkillEffect skillEffect2 = new SkillEffect();
										skillEffect2.targetPos = base.transform.position;
										skillEffect2.skillId = "3102";
										skillEffect2.effectValue = this.SSP.speed.z;
										skillEffect2.effectType = SkillEffectType.Haul;
										if (SkillSystem.InAttackClient)
										{
											this.fromPC.HaulStateAddFromOutSide(skillEffect2);
										}
										this.myTrailTick.SetTrailTimeEnd(this.GetHaulTime(this.fromPC.transform.position, base.transform.position));
									}
									this.fromPC.DestroyBullet(this.SSP.skillID, this.SSP.instanceID, 0);
								}
								if (this.SSP.skillID != 3102)
								{
									if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
									{
										FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
									}
									this.CreateOneHitEffect(base.transform.position, this.SSP.hitType, null);
									if (base.GetComponent<PoolTick>() != null)
									{
										base.GetComponent<PoolTick>().DestorySelf(0f);
									}
									else
									{
										DebugGame.LogError("未使用对象池对象请检查");
									}
								}
							}
							// 2003 bounces off walls. It sphere-casts forward from one unit behind
							// itself, mirrors its heading about the wall normal, and moves
							// targetPos to the remaining outbound distance along the mirrored
							// direction; FixedUpdate's LookAt then turns it.
							if (this.SSP.skillID == 2003)
							{
								Vector3 vector = base.transform.position - base.transform.forward;
								DebugGame.DrawLine(vector, vector + new Vector3(0f, 2f, 0f), Color.red, 2f);
								RaycastHit raycastHit;
								if (Physics.SphereCast(vector, this.spColliderRadius * base.transform.localScale.x, base.transform.forward, out raycastHit, 5f, 1 << LayerMask.NameToLayer("Wall")))
								{
									Vector3 normalized = Vector3.Reflect(base.transform.forward, raycastHit.normal);
									DebugGame.DrawLine(vector, vector + normalized * 2f, Color.red, 2f);
									DebugGame.DrawLine(raycastHit.point, raycastHit.point + new Vector3(0f, 2f, 0f), Color.blue, 2f);
									this.SSP.targetPos = base.transform.position + normalized.normalized * this.circleRoundDistance;
								}
							}
							// A 7001 that hits a wall on its way out stops early and starts its
							// return pause.
							if (this.SSP.skillID == 7001 && this.flyState == SkillSystem.FlyState.GotoTarget)
							{
								this.flyState = SkillSystem.FlyState.Waitting;
								base.StartCoroutine(this.delayReturn(1.5f));
							}
							if (this.SSP.skillID == 2103)
							{
								// touchWall makes CircleFly run its curve backward to the shooter.
								this.touchWall = true;
							}
						}
						if (this.SSP.skillID == 6001)
						{
							if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
							{
								FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
							}
							this.CreateOneHitEffect(base.transform.position, this.SSP.hitType, null);
						}
						if (this.SSP.skillID == 7002)
						{
							if (SkillSystem.InAttackClient)
							{
								// On the master, 7002 splits at a wall: shots go along the wall
								// normal and at ±45° around it. ShotAgain stops the chain once
								// Step reaches 1.
								Vector3 a = base.transform.position - base.transform.forward * 0.5f;
								RaycastHit raycastHit2;
								if (Physics.SphereCast(a, this.spColliderRadius * base.transform.localScale.x, base.transform.forward, out raycastHit2, 5f, 1 << LayerMask.NameToLayer("Wall")))
								{
									DebugGame.DrawLine(a, a + raycastHit2.normal * 2f, Color.red, 2f);
									Quaternion quaternion = Quaternion.LookRotation(raycastHit2.normal);
									// Converts Unity yaw (clockwise from +Z) to a counterclockwise
									// angle from +X, so that cos and sin give the direction. A yaw
									// of 0 gives 90° (+Z); a yaw of 90 gives 0° (+X).
									int center = this.Adjust360Angle(360 - ((int)quaternion.eulerAngles.y - 90));
									this.ShotAgain(a + raycastHit2.normal.normalized * 0.1f, quaternion.eulerAngles);
									float hudu = (float)(center + 45) * 3.1415927f / 180f;
									float x = a.x + 2f * Mathf.Cos(hudu);
									float z = a.z + 2f * Mathf.Sin(hudu);
									Vector3 vector2 = new Vector3(x, a.y, z);
									Vector3 vector3 = vector2 - a;
									Quaternion quaternion2 = Quaternion.LookRotation(vector3);
									DebugGame.DrawLine(a, vector2, Color.green, 2f);
									this.ShotAgain(a + vector3.normalized * 0.1f, quaternion2.eulerAngles);
									float hudu2 = (float)(center - 45) * 3.1415927f / 180f;
									float x2 = a.x + 2f * Mathf.Cos(hudu2);
									float z2 = a.z + 2f * Mathf.Sin(hudu2);
									Vector3 vector4 = new Vector3(x2, a.y, z2);
									Vector3 vector5 = vector4 - a;
									Quaternion quaternion3 = Quaternion.LookRotation(vector5);
									DebugGame.DrawLine(a, vector4, Color.green, 2f);
									this.ShotAgain(a + vector5.normalized * 0.1f, quaternion3.eulerAngles);
								}
							}
							if (this.fromPC != null)
							{
								this.fromPC.DestroyBullet(this.SSP.skillID, this.SSP.instanceID, 0);
							}
							if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
							{
								FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
							}
							this.CreateOneHitEffect(base.transform.position, this.SSP.hitType, null);
							if (base.GetComponent<PoolTick>() != null)
							{
								base.GetComponent<PoolTick>().DestorySelf(0f);
							}
							else
							{
								DebugGame.LogError("未使用对象池对象请检查");
							}
						}
						// On the shooter's owning client, 6001 turns the shooter away from the
						// wall. A ray goes from 0.3 units behind the character toward the wall's
						// closest bounds point, and the walking direction becomes the facing
						// mirrored about the wall normal.
						if (this.SSP.skillID == 6001 && this.fromPC.photonView.IsMine)
						{
							Vector3 a2 = this.fromPC.transform.position - this.fromPC.characterAni.transform.forward * 0.3f;
							DebugGame.DrawLine(a2, a2 + new Vector3(0f, 2f, 0f), Color.red, 10f);
							Vector3 vector6 = other.ClosestPointOnBounds(this.fromPC.transform.position);
							DebugGame.DrawLine(vector6, vector6 + new Vector3(0f, 2f, 0f), Color.cyan, 10f);
							DebugGame.DrawLine(this.fromPC.transform.position, this.fromPC.transform.position + new Vector3(0f, 2f, 0f), Color.green, 10f);
							Vector3 normalized = (vector6 - a2).normalized;
							DebugGame.DrawLine(a2, a2 + normalized * 5f, Color.black, 10f);
							RaycastHit raycastHit3;
							if (Physics.Raycast(a2, normalized, out raycastHit3, 5f, 1 << LayerMask.NameToLayer("Wall")))
							{
								Vector3 normalized2 = Vector3.Reflect(this.fromPC.characterAni.transform.forward, raycastHit3.normal);
								DebugGame.DrawLine(a2, a2 + normalized2 * 2f, Color.red, 10f);
								this.fromPC.WalkingDir_T.rotation = Quaternion.LookRotation(normalized2);
							}
						}
						// On wall contact, 7005 and the primary 6108 end the shooter's Sprint
						// buff.
						if (this.SSP.skillID == 7005 || (this.SSP.skillID == 6108 && this.SSP.hitType != HitPoolType.SKILL_ID_6108_1))
						{
							this.fromPC.BuffManager.InterruptBuffByType(SkillEffectType.Sprint);
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles repeated ticks while characters stay inside, on the master only. Per-target timers
	/// are keyed by OwnerID. The first contact registers the target with a count of 0 and no
	/// damage. Each later step adds time; at intervalTime the interval is subtracted, keeping the
	/// remainder, and one tick fires.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject != null)
		{
			if (other.CompareTag("Player") || other.CompareTag("NPC"))
			{
				CharacterBaseCtrl component = other.gameObject.GetComponent<CharacterBaseCtrl>();
				if (component != null && this.fromPC != null && SkillSystem.InAttackClient)
				{
					SkillDamageType skillDamageType = this.SSP.skillDamageType;
					if (skillDamageType != SkillDamageType.Skill_Once)
					{
						if (skillDamageType == SkillDamageType.Skill_AreaContinueHit)
						{
							// 3101 and 6103 are handled by their ally-only blocks below. Every
							// other continuous area here ticks on enemies.
							if (this.SSP.skillID != 3101 && this.SSP.skillID != 6103 && component.SideID != this.SSP.sideID)
							{
								if (this.continueHitCounterDic.ContainsKey(component.OwnerID))
								{
									this.continueHitCounterDic[component.OwnerID] += Time.deltaTime;
									if (this.continueHitCounterDic[component.OwnerID] >= this.SSP.intervalTime)
									{
										this.continueHitCounterDic[component.OwnerID] -= this.SSP.intervalTime;
										this.continuehitTimesCounterDic[component.OwnerID]++;
										Vector3 position = component.transform.position;
										switch (this.SSP.skillID)
										{
										case 4007:
											if (component.characterType != CharacterType.Player)
											{
												break;
											}
											PlayerCtrl component2 = other.gameObject.GetComponent<PlayerCtrl>();
											float forceStrength = 8f;
											Vector3 vector = base.transform.position - component2.transform.position;
											if (vector != Vector3.zero)
											{
												SphereCollider component3 = base.GetComponent<SphereCollider>();
												if (component3 != null)
												{
													// Pull strength is 8 × |1 − distance/radius|,
													// clamped to 3..8. With radius 4, a target 1 unit
													// from the centre gets 6; one 3.5 units out gets 1,
													// raised to 3.
													forceStrength = Mathf.Clamp(Mathf.Abs(1f - (base.transform.position - component2.transform.position).magnitude / component3.radius) * forceStrength, 3f, forceStrength);
												}
												component2.ConstraintMove(vector.normalized, forceStrength);
											}
											break;
										case 4101:
											if (component.characterType != CharacterType.Player)
											{
												break;
											}
											PlayerCtrl component4 = other.gameObject.GetComponent<PlayerCtrl>();
											SphereCollider component5 = base.GetComponent<SphereCollider>();
											float forceStrength2 = 8f;
											if (component5 != null)
											{
												forceStrength2 = Mathf.Clamp(Mathf.Abs(1f - (base.transform.position - component4.transform.position).magnitude / component5.radius) * forceStrength2, 3f, forceStrength2);
											}
											component4.ConstraintMove((base.transform.position - component4.transform.position).normalized, forceStrength2);
											break;
										case 6007:
											// A 6007 target that was already hit in this window
											// returns before the damage. Its timer has still
											// advanced.
											if (!this.hitIdList.Contains(component.OwnerID))
											{
												this.hitIdList.Add(component.OwnerID);
											}
											else
											{
												return;
											}
											break;
										}
										// The first tick carries the skill effects. Later ticks
										// pass none, except for 3103, 7003 and 6007.
										if (this.continuehitTimesCounterDic[component.OwnerID] > 1)
										{
											if (this.SSP.skillID == 3103 || this.SSP.skillID == 7003 || this.SSP.skillID == 6007)
											{
												component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
											}
											else
											{
												component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, null, this.SSP.skillID, this.fromPC.transform, 0f);
											}
										}
										else
										{
											component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
										}
										component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
										{
											position,
											this.SSP.hitType,
											this.fromPC.OwnerID,
											this.SSP.skillID
										});
									}
								}
								else
								{
									this.continuehitTimesCounterDic.Add(component.OwnerID, 0);
									this.continueHitCounterDic.Add(component.OwnerID, Time.deltaTime);
								}
							}
							// 7004 heals allies other than the shooter by the decrypted damage on
							// each tick. Its timers share the same dictionaries as the enemy case
							// above.
							if (this.SSP.skillID == 7004 && component.SideID == this.SSP.sideID && component.OwnerID != this.fromPC.OwnerID)
							{
								if (this.continueHitCounterDic.ContainsKey(component.OwnerID))
								{
									this.continueHitCounterDic[component.OwnerID] += Time.deltaTime;
									if (this.continueHitCounterDic[component.OwnerID] >= this.SSP.intervalTime)
									{
										this.continueHitCounterDic[component.OwnerID] -= this.SSP.intervalTime;
										this.continuehitTimesCounterDic[component.OwnerID]++;
										if (component.characterType == CharacterType.Player)
										{
											component.photonView.RPC("RPC_AddHP", RpcTarget.All, new object[]
											{
												this.SSP.damage.GetDecrypted(),
												this.fromPC.OwnerID
											});
										}
										component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
										{
											component.transform.position,
											this.SSP.hitType,
											this.fromPC.OwnerID,
											this.SSP.skillID
										});
									}
								}
								else
								{
									this.continuehitTimesCounterDic.Add(component.OwnerID, 0);
									this.continueHitCounterDic.Add(component.OwnerID, Time.deltaTime);
								}
							}
							if (this.SSP.skillID == 3101 && component.SideID == this.SSP.sideID)
							{
								if (this.continueHitCounterDic.ContainsKey(component.OwnerID))
								{
									this.continueHitCounterDic[component.OwnerID] += Time.deltaTime;
									if (this.continueHitCounterDic[component.OwnerID] >= this.SSP.intervalTime)
									{
										this.continueHitCounterDic[component.OwnerID] -= this.SSP.intervalTime;
										this.continuehitTimesCounterDic[component.OwnerID]++;
										if (component.characterType == CharacterType.Player)
										{
											// Each tick for 3101 reapplies every skill effect as a
											// buff keyed by skillId_effectType. This stamps the
											// shooter's ID into the shared effect list.
											for (int i = 0; i < this.skillEffectList.Count; i++)
											{
												SkillEffect skillEffect = this.skillEffectList[i];
												skillEffect.shoterID = this.fromPC.OwnerID;
												string data = skillEffect.ToJson().ToStringForJS();
												component.Base_RPC_BuffAdd(RpcTarget.All, skillEffect.skillId + "_" + (int)skillEffect.effectType, data);
											}
										}
									}
								}
								else
								{
									this.continuehitTimesCounterDic.Add(component.OwnerID, 0);
									this.continueHitCounterDic.Add(component.OwnerID, Time.deltaTime);
								}
							}
							if (this.SSP.skillID == 6103 && component.SideID == this.SSP.sideID)
							{
								if (this.continueHitCounterDic.ContainsKey(component.OwnerID))
								{
									this.continueHitCounterDic[component.OwnerID] += Time.deltaTime;
									if (this.continueHitCounterDic[component.OwnerID] >= this.SSP.intervalTime)
									{
										this.continueHitCounterDic[component.OwnerID] -= this.SSP.intervalTime;
										this.continuehitTimesCounterDic[component.OwnerID]++;
										// A 6103 tick delivers a zero-damage hit that carries the
										// skill effects to allies.
										component.OnDamage(0, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
										component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
										{
											component.transform.position,
											this.SSP.hitType,
											this.fromPC.OwnerID,
											this.SSP.skillID
										});
									}
								}
								else
								{
									this.continuehitTimesCounterDic.Add(component.OwnerID, 0);
									this.continueHitCounterDic.Add(component.OwnerID, Time.deltaTime);
								}
							}
						}
					}
					else
					{
						// A Once-type 4007 or 4101 hits each enemy at most once, tracked by
						// hitIdList. Damage is rebuilt from base values on each hit so it does not
						// compound: skillValue 20 + ceil(0.5 × maxAp 30) = 35, times 5 = 175, then
						// × damageRate 1.2 = 210.
						if (this.SSP.skillID == 4007 || this.SSP.skillID == 4101)
						{
							if (component.SideID == this.SSP.sideID || this.hitIdList.Contains(component.OwnerID))
							{
								return;
							}
							this.hitIdList.Add(component.OwnerID);
							if (this._refSkillInfo != null)
							{
								this.SSP.damage = 5 * (this._refSkillInfo.skillValue + Mathf.CeilToInt(this._refSkillInfo.skillValueRate * (int)this.fromPC.ppData.playerMaxAp));
								this.SSP.damage = Mathf.RoundToInt(this.SSP.damage * this.SSP.damageRate);
							}
							component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
							component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
							{
								component.transform.position,
								this.SSP.hitType,
								this.fromPC.OwnerID,
								this.SSP.skillID
							});
						}
						// 3101 moves each ally once, to its position offset by targetDir. A ray
						// from targetPos toward that destination, against Wall and AirWall, is
						// extended by half the ally's scaled size; if it is blocked, the
						// destination is pulled back that far from the hit point.
						if (this.SSP.skillID == 3101)
						{
							if (component.SideID != this.fromPC.SideID || this.hitIdList.Contains(component.OwnerID))
							{
								return;
							}
							this.hitIdList.Add(component.OwnerID);
							Vector3 vector2 = component.transform.position + this.SSP.targetDir;
							Vector3 position2 = this.SSP.targetPos;
							Vector3 vector3 = vector2 - position2;
							float maxDistance = Vector3.Distance(vector2, position2);
							float num = 0.5f * (float)component.ppData.playerScaleRate;
							RaycastHit raycastHit;
							if (Physics.Raycast(position2, vector3.normalized, out raycastHit, maxDistance + num, 1 << LayerMask.NameToLayer("Wall") | 1 << LayerMask.NameToLayer("AirWall")))
							{
								Vector3 vector4 = new Vector3(raycastHit.point.x, position2.y, raycastHit.point.z);
								DebugGame.DrawLine(vector4, vector4 + new Vector3(0f, 10f, 0f), Color.blue, 20f);
								Vector3 normalized = (position2 - vector4).normalized;
								DebugGame.DrawLine(position2, position2 + new Vector3(0f, 10f, 0f), Color.green, 20f);
								vector2 = vector4 + normalized * num;
							}
							component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
							{
								component.transform.position,
								this.SSP.hitType,
								this.fromPC.OwnerID,
								this.SSP.skillID
							});
							if (component.characterType == CharacterType.Player)
							{
								component.photonView.RPC("RPC_ChangePos", RpcTarget.All, new object[]
								{
									vector2,
									false
								});
							}
						}
						// 7001 ticks on enemies: the first tick deals 2.5 × damage with effects
						// (40 becomes 100), and later ticks deal base damage without effects.
						if (this.SSP.skillID == 7001 && component.SideID != this.SSP.sideID)
						{
							if (this.continueHitCounterDic.ContainsKey(component.OwnerID))
							{
								this.continueHitCounterDic[component.OwnerID] += Time.deltaTime;
								if (this.continueHitCounterDic[component.OwnerID] >= this.SSP.intervalTime)
								{
									this.continueHitCounterDic[component.OwnerID] -= this.SSP.intervalTime;
									this.continuehitTimesCounterDic[component.OwnerID]++;
									component.photonView.RPC("RPC_HitEffectShow", RpcTarget.All, new object[]
									{
										component.transform.position,
										this.SSP.hitType,
										this.fromPC.OwnerID,
										this.SSP.skillID
									});
									if (this.continuehitTimesCounterDic[component.OwnerID] <= 1)
									{
										component.OnDamage((int)(this.SSP.damage * 2.5f), this.fromPC.OwnerID, this.skillEffectList, this.SSP.skillID, this.fromPC.transform, 0f);
									}
									else
									{
										component.OnDamage(this.SSP.damage, this.fromPC.OwnerID, null, this.SSP.skillID, this.fromPC.transform, 0f);
									}
								}
							}
							else
							{
								this.continuehitTimesCounterDic.Add(component.OwnerID, 0);
								this.continueHitCounterDic.Add(component.OwnerID, Time.deltaTime);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Leaving contact does not reset per-target timers or counts; only OnDisable clears them.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
	}

	/// <summary>
	/// Takes a pooled hit object for hpType, with scale 1 and a 1 s lifetime by default. Some types
	/// configure the object as a damaging area by starting its own SkillSystem. The shooter
	/// supplies side and damage, so the method returns when the shooter is gone.
	/// </summary>
	private void CreateOneHitEffect(Vector3 pos, HitPoolType hpType, PlayerCtrl pc = null)
	{
		GameObject hitGO = WeaponPool.instance.GetHitGO(hpType);
		float num = 1f;
		float num2 = 1f;
		SkillSystemPara skillSystemPara = new SkillSystemPara();
		skillSystemPara.speed = new Vector3(0f, 0f, 0.2f);
		if (this.fromPC == null)
		{
			return;
		}
		skillSystemPara.sideID = this.fromPC.SideID;
		skillSystemPara.damage = 0;
		skillSystemPara.hitType = HitPoolType.HIT_EFFECT_NONE;
		skillSystemPara.skillDamageType = SkillDamageType.Skill_Once;
		skillSystemPara.stayTime = 1f;
		skillSystemPara.instanceID = this.SSP.instanceID;
		switch (hpType)
		{
		case HitPoolType.SKILL_ID_2001:
			num = 2f;
			break;
		case HitPoolType.SKILL_ID_1001:
		{
			num = 1f;
			hitGO.transform.localScale = Vector3.one * num;
			hitGO.transform.position = pos;
			skillSystemPara.shotPC = this.fromPC;
			skillSystemPara.skillID = this.SSP.skillID;
			skillSystemPara.hitType = HitPoolType.SKILL_BurningEffect;
			RefSkillInfo refSkillInfoBySkillId3 = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(1001);
			List<SkillEffect> selfSkillEffectList3 = this.fromPC.GetSelfSkillEffectList(1001);
			hitGO.GetComponent<SkillSystem>().SetEffect(selfSkillEffectList3);
			if (refSkillInfoBySkillId3 != null)
			{
				skillSystemPara.damage = refSkillInfoBySkillId3.skillValue + Mathf.CeilToInt(refSkillInfoBySkillId3.skillValueRate * this.fromPC.ppData.playerMaxAp);
				skillSystemPara.damage = Mathf.RoundToInt(skillSystemPara.damage * this.SSP.damageRate);
			}
			hitGO.GetComponent<SkillSystem>().Start_CircleSkill(skillSystemPara);
			break;
		}
		case HitPoolType.SKILL_ID_1002:
		case HitPoolType.SKILL_ID_9001:
			num = 1f;
			break;
		case HitPoolType.SKILL_ID_1003:
		{
			hitGO.transform.localScale = Vector3.one;
			hitGO.transform.position = pos;
			RefSkillInfo refSkillInfoBySkillId = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(1003);
			if (refSkillInfoBySkillId != null)
			{
				skillSystemPara.damage = refSkillInfoBySkillId.skillValue + Mathf.CeilToInt(refSkillInfoBySkillId.skillValueRate * this.fromPC.ppData.playerMaxAp);
				skillSystemPara.damage = Mathf.RoundToInt(skillSystemPara.damage * this.SSP.damageRate);
			}
			skillSystemPara.stayTime = 1f;
			skillSystemPara.sideID = this.fromPC.SideID;
			skillSystemPara.shotPC = this.fromPC;
			skillSystemPara.skillID = this.SSP.skillID;
			List<SkillEffect> selfSkillEffectList = this.fromPC.GetSelfSkillEffectList(this.SSP.skillID);
			hitGO.GetComponent<SkillSystem>().SetEffect(selfSkillEffectList);
			hitGO.GetComponent<SkillSystem>().Start_CircleSkill(skillSystemPara);
			break;
		}
		case HitPoolType.SKILL_ID_2102:
		{
			hitGO.transform.localScale = Vector3.one;
			hitGO.transform.position = pos;
			PlayerCtrl fromPC = this.fromPC;
			int damage = 0;
			RefSkillInfo refSkillInfoBySkillId2 = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(2102);
			if (refSkillInfoBySkillId2 != null)
			{
				damage = refSkillInfoBySkillId2.skillValue + Mathf.CeilToInt(refSkillInfoBySkillId2.skillValueRate * fromPC.ppData.playerMaxAp);
				damage = Mathf.RoundToInt((float)damage * this.SSP.damageRate);
			}
			// 2102 builds its own parameters: a 3.5 s stayTime and damage computed from skill
			// 2102's data.
			SkillSystemPara skillSystemPara2 = new SkillSystemPara();
			skillSystemPara2.speed = new Vector3(0f, 0f, 0.2f);
			skillSystemPara2.stayTime = 3.5f;
			skillSystemPara2.sideID = fromPC.SideID;
			skillSystemPara2.damage = damage;
			skillSystemPara2.hitType = HitPoolType.HIT_EFFECT_NONE;
			skillSystemPara2.skillDamageType = SkillDamageType.Skill_Once;
			skillSystemPara2.shotPC = fromPC;
			skillSystemPara2.skillID = this.SSP.skillID;
			List<SkillEffect> selfSkillEffectList2 = this.fromPC.GetSelfSkillEffectList(this.SSP.skillID);
			hitGO.GetComponent<SkillSystem>().SetEffect(selfSkillEffectList2);
			hitGO.GetComponent<SkillSystem>().Start_CircleSkill(skillSystemPara2);
			break;
		}
		case HitPoolType.SKILL_ID_6108:
		{
			// 6108 spawns its 6108_1 secondary, scaled by the passive level, parented to the
			// shooter, with a 1.1 s lifetime.
			skillSystemPara.hitType = HitPoolType.SKILL_ID_6108_1;
			RefSkillInfo refSkillInfoBySkillId4 = BaseRefDataSingleton<RefSkillInfoList>.Instance.GetRefSkillInfoBySkillId(6108);
			num = this.GetSkillScale(refSkillInfoBySkillId4, this.fromPC);
			hitGO.transform.localScale = Vector3.one * num;
			hitGO.transform.position = pos;
			hitGO.transform.rotation = Quaternion.Euler(this.SSP.targetDir);
			hitGO.transform.SetParent(this.fromPC.transform);
			skillSystemPara.shotPC = this.fromPC;
			skillSystemPara.skillID = this.SSP.skillID;
			num2 = 1.1f;
			skillSystemPara.stayTime = num2;
			if (refSkillInfoBySkillId4 != null)
			{
				skillSystemPara.damage = refSkillInfoBySkillId4.skillValue + Mathf.CeilToInt(refSkillInfoBySkillId4.skillValueRate * this.fromPC.ppData.playerMaxAp);
				skillSystemPara.damage = Mathf.RoundToInt(skillSystemPara.damage * this.SSP.damageRate);
			}
			hitGO.GetComponent<SkillSystem>().Start_CircleSkill(skillSystemPara);
			break;
		}
		case HitPoolType.SKILL_ID_4003_1:
			hitGO.transform.rotation = base.transform.rotation;
			break;
		}
		// Final scale, parent and position are set here for every type. When a player is given
		// (bounce hits), the effect attaches to them at their centre, at shot-point height.
		hitGO.transform.localScale = Vector3.one * num;
		if (pc != null)
		{
			hitGO.transform.SetParent(pc.transform);
			pos = new Vector3(pc.transform.position.x, pc.bulletShotPoint_T.position.y, pc.transform.position.z);
		}
		hitGO.transform.position = pos;
		if (hitGO.GetComponent<HitPoolTick>() != null)
		{
			hitGO.GetComponent<HitPoolTick>().DestorySelf(num2);
		}
		else
		{
			DebugGame.LogError("未使用对象池对象请检查");
		}
	}

	/// <summary>
	/// Spawns an impact effect on every call but despawns only when hitTimes is used up. A piercing
	/// bullet therefore leaves one effect per hit and keeps flying.
	/// </summary>
	public void DestroyBulletByRPC()
	{
		if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
		{
			FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
		}
		this.CreateOneHitEffect(base.transform.position, this.SSP.hitType, null);
		if (this.SSP.hitTimes <= 0)
		{
			if (base.GetComponent<PoolTick>() != null)
			{
				base.GetComponent<PoolTick>().DestorySelf(0f);
			}
			else
			{
				DebugGame.LogError("未使用对象池对象请检查");
			}
		}
	}

	/// <summary>
	/// Despawns at once without shake or effect; CircleFly uses this at the end of its path.
	/// </summary>
	public void DestroyBulletByRPC_WithNoEffect()
	{
		if (base.GetComponent<PoolTick>() != null)
		{
			base.GetComponent<PoolTick>().DestorySelf(0f);
		}
		else
		{
			DebugGame.LogError("未使用对象池对象请检查");
		}
	}

	/// <summary>
	/// Same as DestroyBulletByRPC, except the effect attaches to the bounced player found by hitID.
	/// </summary>
	public void DestroyBulletByRPCForBounce(string hitID)
	{
		if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
		{
			FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
		}
		PlayerCtrl pc = RoomDataManager.instance.GetPlayerCtrl(hitID) as PlayerCtrl;
		this.CreateOneHitEffect(base.transform.position, this.SSP.hitType, pc);
		if (this.SSP.hitTimes <= 0)
		{
			if (base.GetComponent<PoolTick>() != null)
			{
				base.GetComponent<PoolTick>().DestorySelf(0f);
			}
			else
			{
				DebugGame.LogError("未使用对象池对象请检查");
			}
		}
	}

	/// <summary>
	/// Registered as the PoolTick despawn callback in the start methods. It maps hitType to a
	/// follow-up effect, with 4003_1 producing 4003_3, and ends the 3102 trail.
	/// </summary>
	public void SkillActionOnDestroy()
	{
		if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
		{
			FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
		}
		HitPoolType hitType = this.SSP.hitType;
		switch (hitType)
		{
		case HitPoolType.SKILL_ID_2001:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_2001, null);
			break;
		case HitPoolType.SKILL_ID_1001:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_1001, null);
			break;
		case HitPoolType.SKILL_ID_1002:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_1002, null);
			break;
		case HitPoolType.SKILL_ID_1003:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_1003, null);
			break;
		case HitPoolType.SKILL_ID_3002:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_3002, null);
			break;
		case HitPoolType.SKILL_ID_4003_1:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_4003_3, null);
			break;
		case HitPoolType.SKILL_ID_9001:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_9001, null);
			break;
		case HitPoolType.SKILL_ID_2102:
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_2102, null);
			break;
		}
		int skillID = this.SSP.skillID;
		if (skillID == 3102)
		{
			this.myTrailTick.DestorySelf(0f, null);
		}
	}

	/// <summary>
	/// The camera shake fires before the delay. After the delay, only 1003 and 6108 produce an
	/// effect.
	/// </summary>
	public void SkillSccondAction(float dTime)
	{
		base.StartCoroutine(this.delaySecondAction(dTime));
	}

	[SkipRename]
	private IEnumerator delaySecondAction(float dTime)
	{
		if (this.fromPC != null && this.fromPC == PlayerCtrl.LocalPlayerInstance)
		{
			FollowTarget.instance.AtkShake(this.SSP.skillID, FollowTarget.SkillShakeType.Hit);
		}
		yield return new WaitForSeconds(dTime);
		HitPoolType hitType = this.SSP.hitType;
		if (hitType != HitPoolType.SKILL_ID_1003)
		{
			if (hitType == HitPoolType.SKILL_ID_6108)
			{
				this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_6108, null);
			}
		}
		else
		{
			this.CreateOneHitEffect(base.transform.position, HitPoolType.SKILL_ID_1003, null);
		}
		yield break;
	}

	/// <summary>
	/// After the delay, flight stops and the collider is disabled. The object stays visible until
	/// its despawn.
	/// </summary>
	public void SkillRemoveCollider(float dTime)
	{
		base.StartCoroutine(this.delayRemoveColliderAction(dTime));
	}

	[SkipRename]
	private IEnumerator delayRemoveColliderAction(float dTime)
	{
		yield return new WaitForSeconds(dTime);
		this.flyState = SkillSystem.FlyState.Stop;
		base.gameObject.GetComponent<Collider>().enabled = false;
		yield break;
	}

	/// <summary>
	/// After the delay, the object stops moving and switches damage type, so a flying shot can
	/// become a lingering area.
	/// </summary>
	public void SkillChangeDamageType(float dTime, SkillDamageType dType)
	{
		base.StartCoroutine(this.delayChangeSkillDamageTypeAction(dTime, dType));
	}

	[SkipRename]
	private IEnumerator delayChangeSkillDamageTypeAction(float dTime, SkillDamageType damageType)
	{
		yield return new WaitForSeconds(dTime);
		this.SSP.needFly = false;
		this.SSP.skillDamageType = damageType;
		yield break;
	}

	/// <summary>
	/// While needFly is false, translation stops for the wait. The object then faces a point 2
	/// units behind itself, resets the turn rate and doubles SSP.speed for the return.
	/// </summary>
	[SkipRename]
	private IEnumerator delayReturn(float dTime)
	{
		this.SSP.needFly = false;
		yield return new WaitForSeconds(dTime);
		this.flyState = SkillSystem.FlyState.ReturnToPC;
		Vector3 vector = base.transform.position - base.transform.forward * 2f;
		base.transform.LookAt(vector);
		this.tempLerpRate = 0.05f;
		this.SSP.needFly = true;
		this.SSP.speed *= 2f;
		yield break;
	}

	/// <summary>
	/// Starts a curved flight to target and back, driven by CircleFly.
	/// </summary>
	public void StartCircleFly(Vector3 target, bool isInversion)
	{
		base.StartCoroutine(this.CircleFly(target, isInversion));
	}

	[SkipRename]
	private IEnumerator CircleFly(Vector3 targetPos, bool isInversion)
	{
		// Index rises by 4 per frame. Index 4..100 follows the outbound curve start→midPos→target
		// over 25 frames; 101..200 follows the return curve target→midPos2→shooter, so Index 104
		// is step 4 of the return. The two control points sit 6 units out at ±45° from the
		// heading, and isInversion swaps them.
		int Index = 0;
		Vector3 startPos = base.transform.position;
		int center = this.Adjust360Angle(360 - ((int)base.transform.rotation.eulerAngles.y - 90));
		Vector3 startPoint = base.transform.position;
		float hudu = (float)(center + 45) * 3.1415927f / 180f;
		Vector3 midPos = new Vector3(startPoint.x + 6f * Mathf.Cos(hudu), startPoint.y, startPoint.z + 6f * Mathf.Sin(hudu));
		float hudu2 = (float)(center - 45) * 3.1415927f / 180f;
		Vector3 midPos2 = new Vector3(startPoint.x + 6f * Mathf.Cos(hudu2), startPoint.y, startPoint.z + 6f * Mathf.Sin(hudu2));
		DebugGame.DrawLine(midPos, midPos + new Vector3(0f, 2f, 0f), Color.cyan, 3f);
		DebugGame.DrawLine(midPos2, midPos2 + new Vector3(0f, 2f, 0f), Color.cyan, 3f);
		if (isInversion)
		{
			Vector3 vector = midPos;
			midPos = midPos2;
			midPos2 = vector;
		}
		do
		{
			// Once touchWall is set, Index falls by 4 per frame. The outbound curve is re-anchored
			// at the shooter's current position, so the object retraces to the shooter. The loop
			// ends when Index reaches 0 or 200.
			Index += ((!this.touchWall) ? 4 : -4);
			if (Index <= 100)
			{
				if (!this.touchWall)
				{
					base.transform.position = this.GetPointWithIndex(startPos, midPos, targetPos, Index);
				}
				else
				{
					base.transform.position = this.GetPointWithIndex(this.fromPC.transform.position, midPos, targetPos, Index);
				}
			}
			else
			{
				int index = Index - 100;
				base.transform.position = this.GetPointWithIndex(targetPos, midPos2, this.fromPC.transform.position, index);
			}
			yield return new WaitForEndOfFrame();
		}
		while ((Index > 0 && Index < 200));
		this.DestroyBulletByRPC_WithNoEffect();
		yield break;
	}

	public void SetDelayInvisiable(float delayTime)
	{
		base.StartCoroutine(this.DelayInvisiable(delayTime));
	}

	[SkipRename]
	private IEnumerator DelayInvisiable(float delaytime)
	{
		// Hides the first child visual after the delay.
		yield return new WaitForSeconds(delaytime);
		base.transform.GetChild(0).gameObject.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Grows the sphere collider from start to end at 2 units per second, once per frame.
	/// </summary>
	public void ColliderChangeScaleWithTime(float start, float end)
	{
		base.StartCoroutine(this.IE_ColliderChangeScaleWithTime(start, end));
	}

	[SkipRename]
	private IEnumerator IE_ColliderChangeScaleWithTime(float start, float end)
	{
		SphereCollider spCollider = base.GetComponent<SphereCollider>();
		if (spCollider != null)
		{
			// The do-while applies at least one step even when start ≥ end, and the radius is then
			// set exactly to end. Growing from 0.5 to 2 takes about 0.75 s.
			do
			{
				start += Time.deltaTime * 2f;
				spCollider.radius = start;
				yield return new WaitForEndOfFrame();
			}
			while (start < end);
			spCollider.radius = end;
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Repeats until coroutines are stopped; OnDisable stops it.
	/// </summary>
	[SkipRename]
	private IEnumerator IE_HitIdClearLoop(float rate)
	{
		for (;;)
		{
			yield return new WaitForSeconds(rate);
			this.hitIdList.Clear();
		}
	}

	public void SetTrailTick(TrailPoolTick tpt)
	{
		this.myTrailTick = tpt;
	}

	/// <summary>
	/// Wraps angles by 360: 450 becomes 90 and −30 becomes 330.
	/// </summary>
	private int Adjust360Angle(int angle)
	{
		if (angle >= 360)
		{
			return angle % 360;
		}
		if (angle < 0)
		{
			return 360 + angle % 360;
		}
		return angle;
	}

	/// <summary>
	/// Each split fires with Step − 1, so a shot with Step 3 makes children at step 2 and
	/// grandchildren at step 1, which split no further. Each split gets a new bullet ID and the
	/// skill's destroy time.
	/// </summary>
	private void ShotAgain(Vector3 bornV3, Vector3 angle)
	{
		if (this.SSP.Step <= 1)
		{
			return;
		}
		SkillParameterData skillParameterData = new SkillParameterData();
		skillParameterData.skillID = this.SSP.skillID;
		skillParameterData.instanceID = this.fromPC.GetBulletID();
		skillParameterData.isReflect = true;
		skillParameterData.stayTime = this._refSkillInfo.skillDestroyTimes;
		skillParameterData.bornV3 = bornV3;
		skillParameterData.skillAngle = angle;
		skillParameterData.step = this.SSP.Step - 1;
		this.fromPC.photonView.RPC("RPC_SkillAction", RpcTarget.All, new object[]
		{
			skillParameterData.ToJson().ToStringForJS()
		});
	}

	/// <summary>
	/// Evaluates a quadratic Bézier curve with t = index/100 by nested lerps. At index 50 the
	/// result is 0.25·start + 0.5·mid + 0.25·end.
	/// </summary>
	private Vector3 GetPointWithIndex(Vector3 posStart, Vector3 posMid, Vector3 posEnd, int index)
	{
		Vector3 a = Vector3.Lerp(posStart, posMid, (float)index / 100f);
		Vector3 b = Vector3.Lerp(posMid, posEnd, (float)index / 100f);
		return Vector3.Lerp(a, b, (float)index / 100f);
	}

	/// <summary>
	/// Stops the object and disables its collider. It then simulates steps of speed.z from start
	/// toward end until within 1 unit, and converts the step count at 0.03 s per step. Distance 10
	/// at speed 0.5 needs 19 steps, which gives 0.57 s; the despawn is scheduled for that time.
	/// </summary>
	public float GetHaulTime(Vector3 startPos, Vector3 endPos)
	{
		this.flyState = SkillSystem.FlyState.Stop;
		base.GetComponent<Collider>().enabled = false;
		float num = 0f;
		bool flag = false;
		int num2 = 0;
		Vector3 vector = (endPos - startPos).normalized;
		while (!flag)
		{
			num2++;
			startPos += vector * this.SSP.speed.z;
			if (Vector3.Distance(startPos, endPos) < 1f)
			{
				flag = true;
			}
		}
		num = (float)num2 * 0.03f;
		if (base.GetComponent<PoolTick>() != null)
		{
			base.GetComponent<PoolTick>().DestorySelf(num);
		}
		else
		{
			DebugGame.LogError("未使用对象池对象请检查");
		}
		return num;
	}

	/// <summary>
	/// Toggles both the collider and the Enable flag that FixedUpdate checks.
	/// </summary>
	public void SetEnable(bool e)
	{
		base.GetComponent<Collider>().enabled = e;
		this.Enable = e;
	}

	public void SetSkillEffectDelayDestroy(float time)
	{
		PoolTick component = base.GetComponent<PoolTick>();
		if (component != null)
		{
			component.delayDestroyTime = time;
		}
	}

	/// <summary>
	/// The skill's level is the number of times its ID appears in the shooter's passive list. The
	/// matching entry of the '|'-separated skillLevelUpDistance multiplies the base range, clamped
	/// to 0..600. With "1.2|1.5|2", level 2 and range 8, the result is 12. A string with one entry
	/// leaves the range unchanged.
	/// </summary>
	private float FinalSkillRange()
	{
		float num = this._refSkillInfo.skillRange;
		int num2 = 0;
		for (int i = 0; i < this.fromPC.ppData.passiveSkillIdList.Count; i++)
		{
			if (this.fromPC.ppData.passiveSkillIdList[i] == this._refSkillInfo.skillId)
			{
				num2++;
			}
		}
		if (num2 > 0 && this._refSkillInfo.skillLevelUpDistance != null)
		{
			string[] array = this._refSkillInfo.skillLevelUpDistance.Split(new char[]
			{
				'|'
			});
			if (array.Length > 1)
			{
				num = Mathf.Clamp(float.Parse(array[num2 - 1]) * num, 0f, 600f);
			}
		}
		return num;
	}

	/// <summary>
	/// Uses the same level lookup, but the entry is the scale itself, clamped to 1..60. The scale
	/// defaults to 1.
	/// </summary>
	private float GetSkillScale(RefSkillInfo skillInfo, PlayerCtrl pc)
	{
		float num = 1f;
		int num2 = 0;
		for (int i = 0; i < pc.ppData.passiveSkillIdList.Count; i++)
		{
			if (pc.ppData.passiveSkillIdList[i] == skillInfo.skillId)
			{
				num2++;
			}
		}
		if (num2 > 0 && skillInfo.skillLevelUpScaleValue != null)
		{
			string[] array = skillInfo.skillLevelUpScaleValue.Split(new char[]
			{
				'|'
			});
			if (array.Length > 1)
			{
				DebugGame.Log("触发技能大小加成，加成后大小为：" + array[num2 - 1], DebugColor.Yellow);
				num = Mathf.Clamp(float.Parse(array[num2 - 1]), 1f, 60f);
			}
		}
		return num;
	}

	/// <summary>
	/// Resets per-use state for pool reuse. It stops coroutines, clears timers and hit lists,
	/// restores the "0" ID placeholders and flight state, kills a running speed tween and restores
	/// speedRate to 1. SSP and fromPC stay set until the next start method replaces them.
	/// </summary>
	private void OnDisable()
	{
		base.StopAllCoroutines();
		this.continuehitTimesCounterDic.Clear();
		this.continueHitCounterDic.Clear();
		this.Enable = false;
		this.reflectID = "0";
		this.tracePlayerID = "0";
		this.lastTracePlayerID = "0";
		this.tracePlayer_T = null;
		this.waittingNextStep = false;
		this.lockSkill = false;
		this.touchWall = false;
		this.reflectDirV3 = Vector3.zero;
		this.flyState = SkillSystem.FlyState.Normal;
		this.hitIdList.Clear();
		if (this.mySpeedTweener != null && this.mySpeedTweener.IsPlaying())
		{
			this.mySpeedTweener.Kill(false);
			this.mySpeedTweener = null;
		}
		this.speedRate = 1f;
	}

	/// <summary>
	/// Every activation from the pool re-enables the collider and movement.
	/// </summary>
	private void OnEnable()
	{
		this.SetEnable(true);
	}

	public SkillSystemPara SSP = new SkillSystemPara();

	public SkillParameterData SPdata = new SkillParameterData();

	/// <summary>
	/// Steering mode read by FixedUpdate. It is set by the start methods, DoBounce, wall contacts
	/// and the delay coroutines.
	/// </summary>
	private SkillSystem.FlyState flyState;

	private bool waittingNextStep;

	[HideInInspector]
	public PlayerCtrl fromPC;

	[HideInInspector]
	private List<SkillEffect> skillEffectList = new List<SkillEffect>();

	[HideInInspector]
	public PlayerCtrl tracePlayer_T;

	/// <summary>
	/// Blocks repeated bounce handling until DoBounce chooses the next target.
	/// </summary>
	private bool lockSkill;

	private bool inRangeChosen;

	/// <summary>
	/// Seconds accumulated since the last tick, per target OwnerID; the remainder carries over
	/// between ticks.
	/// </summary>
	private Dictionary<string, float> continueHitCounterDic = new Dictionary<string, float>();

	/// <summary>
	/// Ticks delivered per target OwnerID. A count of 1 marks the first tick, which deals the
	/// stronger or effect-carrying hit.
	/// </summary>
	private Dictionary<string, int> continuehitTimesCounterDic = new Dictionary<string, int>();

	private Tweener mySpeedTweener;

	private bool touchWall;

	[HideInInspector]
	public TrailPoolTick myTrailTick;

	/// <summary>
	/// Heading queued by DoReflect; Vector3.zero means none is pending.
	/// </summary>
	private Vector3 reflectDirV3 = Vector3.zero;

	private string reflectID = "0";

	/// <summary>
	/// OwnerID of the player being traced. "0" means none, and the length checks elsewhere treat
	/// anything under 3 characters as no target.
	/// </summary>
	[HideInInspector]
	public string tracePlayerID = "0";

	[HideInInspector]
	public string lastTracePlayerID = "0";

	private float spColliderRadius = 0.1f;

	/// <summary>
	/// Remaining outbound distance for out-and-back skills, counted down in FixedUpdate.
	/// </summary>
	private float circleRoundDistance;

	/// <summary>
	/// OwnerIDs already hit by once-per-target skills, or within the current 6007 window.
	/// </summary>
	private List<string> hitIdList = new List<string>();

	/// <summary>
	/// Gate for FixedUpdate, set through SetEnable and cleared in OnDisable.
	/// </summary>
	[HideInInspector]
	public bool Enable;

	/// <summary>
	/// Rotation lerp fraction for the 7001 return, eased up from 0.05 in FixedUpdate.
	/// </summary>
	private float tempLerpRate = 0.1f;

	/// <summary>
	/// Multiplier on the per-step translation; only 1002 tweens it away from 1.
	/// </summary>
	private float speedRate = 1f;

	private RefSkillInfo _refSkillInfo;

	/// <summary>
	/// Waitting is the 7001 pause before returning. Stop halts translation after haul or collider
	/// removal.
	/// </summary>
	private enum FlyState
	{
		Normal,
		TraceTarget,
		GotoTarget,
		ReturnToPC,
		Waitting,
		Stop
	}
}
