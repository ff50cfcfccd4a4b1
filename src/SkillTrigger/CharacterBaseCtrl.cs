/*
 * Serves as the base for networked combat characters built on Photon PUN. It keeps health, anger,
 * a buff manager with its summed bonuses, and an array of state counters that gate moving,
 * attacking and taking damage. A hit enters through OnDamage on the client that detects it, which
 * scales the damage, records it, triggers life steal, reflection and buff RPCs, then sends
 * RPC_ReceiveDamage buffered to all clients. Each client runs IE_ReceiveDamage, which waits for
 * InitDown, sends the hit to armour if any or changes health by state, fires passive-check
 * broadcasts, and starts OnDeath at zero. Init must run before any damage, since it creates the
 * notifier and network helper that OnDamage uses; subclasses supply death, joystick movement and
 * the Base_ RPC senders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using CodeStage.AntiCheat.ObscuredTypes;

using SkillTrigger;
using SkillTrigger.Buff;
    /// <summary>
    /// 角色基类
    /// </summary>
    public abstract class CharacterBaseCtrl : Photon.Pun.MonoBehaviourPunCallbacks, IJoyStickMove
    {
        /// <summary>
        /// Animator parameter names; RPC_RunTrigger uses Trigger_run, and each value must match a
        /// parameter in the character's Animator controller.
        /// </summary>
        public const string Trigger_attack = "Attack";
        public const string Trigger_run = "Run";
        public const string Integer_skill = "SkillNum";
        public const string Float_speed = "Speed";
        public const string Trigger_hit = "Hit";

        /// <summary>
        /// RPC_BuffAdd drops buffs until this is true, and IE_ReceiveDamage waits frame by frame
        /// until it is true before applying any damage.
        /// </summary>
        [HideInInspector]
        public bool InitDown;
        //0 服务器 1本地
        [HideInInspector]
        public string OwnerID = "0";

        public SkinnedMeshRenderer smRender;

        public CharacterType characterType;

        public bool TestAI = false;

        public List<string> ReflectionSkills = new List<string>();

        /// <summary>
        /// Created in Init and shared with PhotonReceive and NetSyncBase; OnDamage broadcasts
        /// BeAttackState on it, which Init routes to SetFightState.
        /// </summary>
        protected EventNotifyBase<ushort> _notify;
        //网络同步事件处理;
        public PhotonReceive _photonReceive;
        //求网络协助
        protected NetSyncBase _netSycn;
        /// <summary>
        /// 角色能获取到的最大占领值。
        /// </summary>
        protected ObscuredInt _maxOccupation;
        /// <summary>
        /// Ticked every frame from Update; RPC_BuffAdd adds to it and BreakIfInvisible removes
        /// invisibility buffs from it.
        /// </summary>
        protected BuffManager _buffManager = new BuffManager();
        /// <summary>
        /// Summed bonuses read by OnDamage for damage increase, reduction, reflection and life
        /// steal, and by MoveSpeed for the speed factor.
        /// </summary>
        protected BufferTotalAddition _totalAddition = new BufferTotalAddition();
        //护盾组件
        protected ArmouredComBase armouredCom;
        /// <summary>
        /// Raw hit points; OnDamage and IE_ReceiveDamage treat a value of zero or less as dead and
        /// ignore further hits.
        /// </summary>
        protected ObscuredInt health = 100;
        protected ObscuredInt _anger = 0;
        protected ObscuredInt maxhealth = 100;
        //血的显示
        protected HpItem nb;
        //死亡标记
        [HideInInspector]
        public bool HasDead = false;
        [HideInInspector] 
        public PlayerPrivateData ppData = new PlayerPrivateData();//玩家私有数据管理器（过滤者掉血，可以再次窥视他等这类技能）
        //伤害累计增加类技能的临时值
        public ObscuredFloat accumulationDamage = 2.0f;
        /// <summary>
        /// Keyed by skill id, each list holding buff data for that skill; GetTargetBuffData
        /// searches it by effect type.
        /// </summary>
        protected Dictionary<int, List<BuffData>> playerAllBuffDataDic = new Dictionary<int, List<BuffData>>();

        #region  角色属性
        [SerializeField]
        //默认移动速度
        public ObscuredFloat moveSpeedDefault = 3.9f;
        //当前移动速度
        public ObscuredFloat moveSpeed { get; protected set; }
        public ObscuredFloat _initSpeed = 3.0f;
        //根据基础移动速度和加成计算获得的值
        public ObscuredFloat MoveSpeed { get { return moveSpeedDefault * _totalAddition.Add.PlayerSpeedPer; } }
        /// <summary>
        /// State counters indexed by PlayerState casts or by the fixed indices in CanMove and
        /// CanAttack; a counter above zero means that state is active. The setter swaps in a whole
        /// new array, so it must be long enough for every index read here.
        /// </summary>
        private int[] _playerStateNum = new int[40];
        [HideInInspector]
        public int[] playerStateNum
        {
            get { return _playerStateNum; }
            set { _playerStateNum = value; }
        }
        public bool CanMove
        {
            get
            {
                // Blocked when dead or when any listed counter is positive; CanAttack checks a
                // different set, so a state can stop movement without stopping attacks, or the
                // reverse.
                if (HasDead || playerStateNum[2] > 0
                    || playerStateNum[20] > 0 || playerStateNum[7] > 0 || playerStateNum[36] > 0
                    || playerStateNum[10] > 0 || playerStateNum[32] > 0 || playerStateNum[34] > 0
                    || playerStateNum[33] > 0)
                {
                    return false;
                }
                return true;
            }
        }
        public bool CanAttack
        {
            get
            {
                // Unlike CanMove, an attack already in progress (isAttack) also blocks a new one.
                if (HasDead || isAttack || playerStateNum[2] > 0 || playerStateNum[20] > 0
                    || playerStateNum[7] > 0 || playerStateNum[36] > 0 || playerStateNum[10] > 0
                    || playerStateNum[9] > 0 || playerStateNum[34] > 0)
                {
                    return false;
                }
                return true;
            }
        }

        #endregion
        protected List<float> speedDownRateList = new List<float>();
        protected List<float> speedUpRateList = new List<float>();
        protected List<float> reduceDamageRateList = new List<float>();//减伤
        protected List<float> increaseDamageRateList = new List<float>();//增伤

        #region Property
        public int SideID { get { return ppData.TeamID; } }
        public EventNotifyBase<ushort> Notify { get { return _notify; } }
        public NetSyncBase NetSync { get { return _netSycn; } }

        public ObscuredInt MaxOccupation { get { return _maxOccupation; } }
        //护盾值
        public ObscuredInt Health
        {
            get
            {
                // While an armour component is attached this reports the armour's value instead of
                // raw health, and drops back to health once armouredCom is null.
                if (armouredCom != null)
                {
                    return armouredCom.Health;
                }
                return health;
            }
        }

        /// <summary>
        /// 玩家的状态加成
        /// </summary>
        public BuffManager BuffManager { get { return _buffManager; } }
        /// <summary>
        /// 玩家的总加成
        /// </summary>
        public BufferTotalAddition TotalAddition { get { return _totalAddition; } }
        /// <summary>
        /// 角色的护盾组件
        /// </summary>
        public ArmouredComBase ArmouredCom { get { return armouredCom; } }

        /// <summary>
        /// OnDamage uses this value for the lost-health bonus, while IE_ReceiveDamage clamps health
        /// against ppData.playerMaxHealth, a separate field.
        /// </summary>
        public int maxHealth
        {
            get { return maxhealth; }
            set { maxhealth = value; }
        }
        public ObscuredInt Anger
        {
            get { return _anger; }
            set { _anger = value; }
        }
        public HpItem Hp { get { return nb; } }
        #endregion
        [HideInInspector]
        public bool isRobot = false;//是不是机器人
        //最后一次技能攻击时间
        protected float _beAttackTime;

        [HideInInspector]
        public Transform effectStay_T = null;//昏迷的特效的位置
        public Transform bulletShotPoint_T = null;

        public CharacterController characterController;
        public Animator characterAni;
        public GameObject effectObj;
        public GameObject effectObjInPlayerAni;
        public GameObject effectObjInPlayerBone;
        public Transform WalkingDir_T;
        protected Vector2 lastDir;
        protected Vector3 _lastDirV3;//最后一次移动方向
        public bool canMoveButRotate;
        public bool isAttack=false;
        public bool InUnsafeArea = false;
        /// <summary>
        /// Overrides need to call base.Update, otherwise buff timers stop advancing.
        /// </summary>
        protected virtual void Update()
        {
            _buffManager.OnUpdate();
        }

        #region AI相关

        public AI.AIFightState FightState { get { return _fightState; } }
        public AI.AIComponent AiComponent { get { return _aiComponent; } }
        /// <summary>
        /// Set to BeAttack through SetFightState each time OnDamage handles a positive hit.
        /// </summary>
        public AI.AIFightState _fightState = AI.AIFightState.Normal;
        public string RuneSkillId = string.Empty;

        public int AIConfigId = 0;
        public int AiLevel = 5;
        protected AI.AIComponent _aiComponent;
        protected AI.AIMoveComponent _aiMoveComponent;
        protected SkillComponentBase _skillComponent;

        public AI.AIMoveComponent AiMoveComponent { get { return _aiMoveComponent; } }
        public SkillComponentBase SkillComponent { get { return _skillComponent; } }

        /// <summary>
        /// 遭受伤害
        /// </summary>
        /// <param name="damage">伤害</param>
        /// <param name="shoterID">这个伤害来自哪里，玩家的ID</param>
        /// <param name="skillEffectList">需要广播的</param>
        /// <param name="__skillId">300001 300002被动技能需要检查射击者是不是自己</param>
        /// <param name="shoter_T">不一定是攻击者</param>
        public virtual void OnDamage(ObscuredInt damage, string shoterID, List<SkillEffect> skillEffectList = null, int __skillId = 0, Transform shoter_T = null, float thrust = 0)
        {
            // A dead target or one with an active Invincible counter gets nothing at all: no
            // damage record, no life steal, no reflection and no buffs.
            if (health <= 0 || playerStateNum[(int)PlayerState.Invincible] > 0)//玩家已死，或者免疫伤害
                return;
            bool isDamage0 = damage == 0;
            CharacterBaseCtrl atker = null;
            // With a shooter transform the attacker is read from it and may double the hit;
            // without one it is looked up by shooter id, so the double roll happens only when a
            // transform is passed. The roll succeeds when playerDoubleRate is at least a uniform
            // value in [0,1), so a rate of 0.3 doubles about 30% of hits with a skill id above 0.
            if (shoter_T != null)
            {
                atker = shoter_T.GetComponent<CharacterBaseCtrl>();
                //双倍伤害
                System.Random rnd = new System.Random();
                double  rndVal = rnd.NextDouble();
                if (atker != null && atker.ppData.playerDoubleRate > 0 && atker.ppData.playerDoubleRate>=rndVal && __skillId > 0)
                {
                    damage = damage * 2;
                }
            }
            else
            {
                atker = RoomDataManager.instance.GetPlayerCtrl(shoterID);
            }
            //伤害增幅
            ObscuredFloat apRate = 1.0f;

            // Bonus scaling applies only to skill ids of 1,000,000 or more; lower ids keep apRate
            // at 1. Example: attacker rate 1.0, target BeDamageInCreaseValue 0.1, attacker
            // SkillDamagePer 0.2 gives 1.3, so a 100 hit becomes 130.
            if ((int) (__skillId/1000000) > 0)
            {
                apRate = atker == null ? (ObscuredFloat)1.0f : atker.ppData.playerApRate;
                apRate += _totalAddition.Add.BeDamageInCreaseValue;
                //驱除造成的伤害加成
                if (HasDebuff() && atker != null)
                {
                    apRate += atker.TotalAddition.Add.DamageByDebuff;
                }
                //失生之术  根据自己损失的血量获得伤害加成
                if (atker != null && atker.playerStateNum[(int)PlayerState.SkillDamageAdditionByHealth] > 0)
                {
                    // Adds the target's lost health as a percentage times the attacker's
                    // per-percent bonus: maxhealth 100 and health 40 give 60 × DamageByHealth.
                    apRate += ((int)maxhealth - (int)health) * 1.0f / (int)maxhealth * 100 * atker.TotalAddition.Add.DamageByHealth;
                }
                if (atker != null)
                {
                    apRate += atker.TotalAddition.Add.SkillDamagePer;
                }
                if (atker != null)
                {
                    // Stores a text breakdown of the bonus terms in PlayerCtrl.AddtionalContent.
                    PlayerCtrl.AddtionalContent = "总伤害加成=" + apRate + "，基础伤害="+damage+",技能伤害提升=" + atker.TotalAddition.Add.SkillDamagePer + ",攻击者debuff造成的额外伤害=" + atker.TotalAddition.Add.DamageByDebuff + ",根据对方损失血量造成额外伤害=" + ((int)maxhealth - (int)health) * 1.0f / (int)maxhealth * 100 * atker.TotalAddition.Add.DamageByHealth;
                }
            }    

            // Rounds up after scaling and again after reduction: 130 with DamageReductionValue
            // 0.25 becomes CeilToInt(97.5) = 98, so a positive hit stays at least 1 while the
            // reduction is below 1.
            damage = Mathf.CeilToInt(damage * apRate);

            if (_totalAddition.Add.DamageReductionValue > 0)
            {
                damage = Mathf.CeilToInt(damage * (1 - _totalAddition.Add.DamageReductionValue));
            }
            
            // Damage credited to the shooter is capped at remaining health: 50 damage on 30 health
            // adds 30 under shoterID, and the first hit creates the entry.
            int innerDamage = damage;

            //贡献值、dps用这个字段统计；占领值统计在下面 是10000000的技能才增加；
            if (ppData.DamageList.ContainsKey(shoterID))//通过玩家id获取 最后一个打玩家的人的id;
            {
                ppData.DamageList[shoterID] += health >= innerDamage ? innerDamage : (int)health;
            }
            else
            {
                ppData.DamageList.Add(shoterID, health >= innerDamage ? innerDamage : (int)health);
            }

            // The last hitter is only updated when an attacker character could be resolved.
            if (atker != null)
            {
                ppData.lastHitPlayerID = shoterID;
            }
            //幽魂者的技能；吸血
            if (atker != null && atker.TotalAddition.Add.SuckBlood > 0)
            {
                // Sent to every client on the attacker's view with the final damage; RPC_SuckBlood
                // then heals only on the attacker's owning client.
                atker.photonView.RPC("RPC_SuckBlood", Photon.Pun.RpcTarget.All, atker.TotalAddition.Add.SuckBlood, damage.GetDecrypted());
            }

            //根据技能效果，进行一定伤害的附加
            if (skillEffectList != null)
            {
                // Only SuckBloodOnce effects aimed at the attacker are handled here; the buff loop
                // further down skips every SuckBloodOnce so none is applied twice.
                for (int i = 0; i < skillEffectList.Count; i++)
                {
                    SkillEffect se = skillEffectList[i];
                    //单独属于一个技能的效果
                    if (se.effectType == SkillEffectType.SuckBloodOnce && se.buffTarget == SkillEffect.BuffTargetType.Atker)
                    {
                        if (atker != null)
                        {
                            atker.photonView.RPC("RPC_SuckBlood", Photon.Pun.RpcTarget.All, se.effectValue, damage.GetDecrypted());
                        }
                    }
                }
            }
            // True whenever damage is positive, putting this character into BeAttack and stamping
            // _beAttackTime through SetFightState.
            if (health > (health - damage) && _notify != null)
            {
                _notify.broadcast((ushort)FightMsg.BeAttackState, AI.AIFightState.BeAttack);
            }

            if (damage > 0)
            {
                // Reflection needs a skill id above 10,000,000 and an active ReflectDamage state.
                // The reflected id is the skill id with eight zeros appended as text, e.g.
                // 10000001 becomes "1000000100000000", recast from this character toward the
                // attacker, or along the model's facing when no attacker is known.
                if (__skillId > 10000000 && playerStateNum[(int)PlayerState.ReflectDamage] > 0)
                {
                    string strSkillId = __skillId + "00000000";
                    RuneSkillData rs_d = ParseSkillTxt.Instance.AddRuneSkillData(strSkillId);
                    // The shooter-plus-skill key is checked before casting and added after, so one
                    // shooter's skill is reflected at most once while the list keeps that key.
                    if (!ReflectionSkills.Contains((shoterID + strSkillId)) && rs_d.CanReflect())
                    {
                        ReflectionSkills.Add(strSkillId);
                        // Argument layout for RPC_UseSkillNoConditgion: skill id, origin, yaw as a
                        // vector on the up axis, caster owner id ("0" when none), target kind, and
                        // 1.
                        object[] objs = new object[6];
                        objs[0] = strSkillId;
                        objs[1] = this.transform.position;
                        
                        objs[4] = SkillTargetEnum.Enemy;
                        objs[5] = 1;
                        if (atker == null)
                        {
                            objs[2] = Vector3.up * ((this.characterAni.transform.eulerAngles.y));
                            objs[3] = "0";
                        }
                        else
                        {
                            objs[2] = Vector3.up * (Quaternion.LookRotation((atker.transform.position - this.transform.position).normalized)).eulerAngles.y;
                            objs[3] = atker.OwnerID;
                        }
                        _netSycn.SendRpcToServer("RPC_UseSkillNoConditgion", Photon.Pun.RpcTarget.All, objs);
                        ReflectionSkills.Add((shoterID + strSkillId));
                    }
                }
                //反弹一定比例伤害
                if (atker != null && _totalAddition.Add.ReflectDamage > 0 && __skillId > 0)
                {
                    // Sends a share back through the attacker's own OnDamage with skill id 0,
                    // which keeps that call out of every skill-only branch (doubling, bonus
                    // scaling, reflection), so it cannot bounce back again. The cast truncates: 98
                    // × 0.3 returns 29.
                    atker.OnDamage((int)(((int)damage) * _totalAddition.Add.ReflectDamage), OwnerID, null, 0, transform, 0);
                }
                // AllBuffered keeps this RPC in the room buffer so clients that join later replay
                // it; the actual health change happens in IE_ReceiveDamage on each client.
                photonView.RPC(Method_RPC_ReceiveDamage, Photon.Pun.RpcTarget.AllBuffered, new object[] { damage.GetDecrypted(), shoterID, __skillId.ToString(),thrust });//基础伤害
                            
                photonView.RPC(Method_RPC_HitBulletEffectShow, Photon.Pun.RpcTarget.All);
            }
            //广播的buff
            if (skillEffectList != null)
            {
                // Attacker-targeted buffs get the id shooter_effectType; buffs on this character
                // also get skillCount appended so repeated hits of one effect get distinct ids.
                // Attacker buffs are dropped when no attacker was found.
                for (int i = 0; i < skillEffectList.Count; i++)
                {
                    var onese = skillEffectList[i];
                    if (onese.effectType == SkillEffectType.SuckBloodOnce)//已经在前面做上面伤害的时候做过这个操作
                    {
                        continue;
                    }
                    string j_str = onese.ToJson().ToStringForJS();
                    if (atker != null && onese.buffTarget == SkillEffect.BuffTargetType.Atker)
                    {
                        atker.photonView.RPC(Method_RPC_BuffAdd, Photon.Pun.RpcTarget.All, shoterID + "_" + (int)onese.effectType, j_str);
                    }
                    else if (onese.buffTarget == SkillEffect.BuffTargetType.Beatker)
                    {
                        photonView.RPC(Method_RPC_BuffAdd, Photon.Pun.RpcTarget.All, shoterID + "_" + (int)onese.effectType + "_" + skillCount, j_str);
                        // Wraps back to 0 before reaching int.MaxValue so the counter cannot
                        // overflow.
                        skillCount = skillCount + 1 >= int.MaxValue ? 0 : skillCount + 1;
                    }
                }
            }

        }
        public int skillCount = 0;//某些技能需要不停的获得buffer的ID区分
        public const string Method_RPC_HitBulletEffectShow = "RPC_HitBulletEffectShow";
        [Photon.Pun.PunRPC]
        protected virtual void RPC_HitBulletEffectShow()
        {
        }
        /// <summary>
        /// ///////////////////////同步消息
        /// </summary>
        /// <param name="suckBlood"></param>
        /// <param name="value"></param>
        public const string Method_RPC_SuckBlood = "RPC_SuckBlood";
        [Photon.Pun.PunRPC]
        protected void RPC_SuckBlood(float suckBlood, int value)
        {
            // Heals only on the owning client and only while alive; the amount rounds up, so 57
            // damage at 0.15 heals CeilToInt(8.55) = 9.
            if (HasDead || health <= 0 || !photonView.IsMine)
            {
                return;
            }
            Base_AddBlood(Mathf.CeilToInt((value * suckBlood)), false);
        }
        /// <summary>
        /// 检查是否有debuff类。1,驱除  300010080；2，苦痛 300000460   85 使用debuff增加伤害的id  300000850
        /// </summary>
        /// <returns></returns>
        public bool HasDebuff()
        {
            // Counts as debuffed when any of these state counters is positive; OnDamage uses this
            // for the attacker's DamageByDebuff bonus. IsDeBuff works on effect types instead and
            // covers a different set.
            if (playerStateNum[(int)PlayerState.Haul] > 0
                || playerStateNum[(int)PlayerState.STOP] > 0
                || playerStateNum[(int)PlayerState.Dot] > 0
                || playerStateNum[(int)PlayerState.Freeze] > 0
                || playerStateNum[(int)PlayerState.Silent] > 0
                || playerStateNum[(int)PlayerState.ReduceHpReco] > 0
                || playerStateNum[(int)PlayerState.BeDamageInCrease] > 0
                )
            {
                return true;
            }
            return false;

        }

        public const string Method_RPC_BuffAdd = "RPC_BuffAdd";
        [Photon.Pun.PunRPC]
        protected void RPC_BuffAdd(string buffId, string jsonStr)
        {
            // Buffs arriving before initialisation or after death are dropped, not queued.
            if (!InitDown)
            {
                return;
            }
            if (HasDead)
            {
                return;
            }
            SkillEffect onese = new SkillEffect(JsonUtilityPlus.ToObjectFromJS(jsonStr));
            BuffBase buff = SkillHelper.CreateBuff(this, buffId, onese);
            if (buff != null)
            {
                _buffManager.AddBuff(buff);
            }
        }

        /// <summary>
        /// Started as a coroutine from IE_ReceiveDamage when health reaches exactly 0, after
        /// Base_RefreshState.
        /// </summary>
        protected abstract IEnumerator OnDeath(string shoterID);
        /// <summary>
        /// Called from IE_ReceiveDamage before health changes, so game modes can react to the hit;
        /// empty by default.
        /// </summary>
        protected virtual void OnGameModeDamageReceive(int _damage, string shoterID, string skillId, float thrust)
        {

        }

        [Beebyte.Obfuscator.SkipRename]
        protected virtual IEnumerator IE_ReceiveDamage(int _damage, string shoterID, string skillId, float thrust)
        {
            // The damage RPC is buffered and can arrive before this character is initialised, so
            // the coroutine polls once per frame until InitDown.
            while (!InitDown)
            {
                yield return new WaitForEndOfFrame();
            }
            //护盾值
            if (armouredCom != null)
            {
                // With armour present the whole hit goes to the armour; health, occupation and all
                // passive broadcasts below are skipped.
                armouredCom.OnDamage(_damage);
            }
            else
            {
                //血量处理
                if (HasDead || health <= 0 || _damage < 0)
                {
                    yield break;
                }
                // A skill hit (skillId not "0") against an active Shield cancels the shield via
                // CancelPassiveByBuffType and deals no damage.
                if (!skillId.Equals("0") && playerStateNum[(int)PlayerState.Shield] > 0)
                {
                    _notify.broadcast((ushort)FightMsg.CancelPassiveByBuffType, SkillEffectType.Shield, true);
                    yield break;
                }
                if (this == PlayerCtrl.LocalPlayerInstance && photonView.IsMine && !skillId.Equals("0"))
                {
                    // On the local player's own client, occupation grows by 7.5 per damage point,
                    // clamped to 0..MaxOccupation: 20 damage adds 150.
                    ppData.Occupation = Mathf.Clamp(ppData.Occupation + 7.5f * _damage, 0, MaxOccupation);//占领值
                }
                OnGameModeDamageReceive(_damage, shoterID, skillId, thrust);

                // Under ReduceHp the damage heals instead, clamped between current health and
                // playerMaxHealth; under Athanasy health cannot fall below 1.
                if (playerStateNum[(int)PlayerState.ReduceHp] > 0)
                {
                    health = Mathf.Clamp(health + _damage, health, ppData.playerMaxHealth);
                }
                else if (playerStateNum[(int)PlayerState.Athanasy] > 0)
                {
                    health = Mathf.Clamp(health - _damage, 1, ppData.playerMaxHealth);
                }
                else
                {
                    // These checks read PlayerCtrl.LocalPlayerInstance.OwnerID, so a local player
                    // instance must exist when damage is applied. WillKillPlayer is broadcast
                    // before the lethal change is written.
                    if (health - _damage <= 0 && shoterID == PlayerCtrl.LocalPlayerInstance.OwnerID)
                    {
                        GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.WillKillPlayer, new PassiveItemParam(new string[] { OwnerID }, new SkillTarget(Vector3.zero, transform.position, OwnerID, SkillTargetEnum.Enemy), "0", shoterID));
                    }
                    // Boss and DeadMan characters clamp to 99999 instead of playerMaxHealth.
                    if (this is BossCtrl || this is DeadManCtrl)
                    {
                        health = Mathf.Clamp(health - _damage, 0, 99999);//boss的无限血量技能
                    }
                    else
                    {
                        health = Mathf.Clamp(health - _damage, 0, ppData.playerMaxHealth);//配制的总血量
                    }
                }

                // Shooter ids longer than 3 characters are stored as the killer along with the
                // server time; a shorter id replaces a stored one only once more than 5 time units
                // have passed since it was set.
                if (shoterID.Length > 3)
                {
                    ppData.wasKilledby_ID = shoterID;
                    ppData.wasKilledTime = GameDataManager.LocalServerTime;
                }
                else if (ppData.wasKilledby_ID.Length > 3 && ppData.wasKilledTime + 5 < GameDataManager.LocalServerTime)
                {
                    ppData.wasKilledby_ID = shoterID;
                }

                // Hit passives fire on the shooter's own client, BeHit and BelowHp on the victim's
                // own client, KillPlayer on the killer's client, and SomeoneDeadInRange on every
                // client that applies the lethal hit.
                if (!skillId.Equals("0") && shoterID == PlayerCtrl.LocalPlayerInstance.OwnerID)
                {
                    GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.HitPlayer, new PassiveItemParam(new string[] { OwnerID }, new SkillTarget(Vector3.zero, transform.position, OwnerID, SkillTargetEnum.Enemy), "0", shoterID));
                    GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.HitPlayerWhenHeSlowDown, new PassiveItemParam(new string[] { OwnerID }, new SkillTarget(Vector3.zero, transform.position, OwnerID, SkillTargetEnum.Enemy), "0", shoterID));
                }

                if (!skillId.Equals("0") && this == PlayerCtrl.LocalPlayerInstance)
                {
                    GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.BeHit, new PassiveItemParam(null, new SkillTarget(Vector3.zero, transform.position, shoterID, SkillTargetEnum.Enemy), "0", OwnerID));
                }

                if (health > 0 && this == PlayerCtrl.LocalPlayerInstance)
                {
                    GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.BelowHp, new PassiveItemParam(new string[] { OwnerID }, new SkillTarget(Vector3.zero, transform.position, shoterID, SkillTargetEnum.Self), "0", OwnerID));
                }


                // Death fires only when health lands exactly on 0, which the clamps above produce
                // for lethal hits; the ReduceHp and Athanasy paths never reach it.
                if (health == 0)
                {
                    if (shoterID == PlayerCtrl.LocalPlayerInstance.OwnerID)
                    {
                        GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.KillPlayer, new PassiveItemParam(new string[] { OwnerID }, new SkillTarget(Vector3.zero, transform.position, OwnerID, SkillTargetEnum.Enemy), "0", shoterID));
                    }

                    GameModeManager.Instance.GameMode.Notify.broadcast<SkillTrigger.ConditionType, PassiveItemParam>((ushort)FightMsg.CheckPassive, SkillTrigger.ConditionType.SomeoneDeadInRange, new PassiveItemParam(new string[] { OwnerID }, new SkillTarget(Vector3.zero, transform.position, OwnerID, SkillTargetEnum.Self), "0", PlayerCtrl.LocalPlayerInstance.OwnerID));
                    //只要收到了死亡消息就赶紧停掉手里正在进行的动画 不然动画卡死 
                    Base_RefreshState();
                    StartCoroutine(OnDeath(shoterID));
                }
            }
        }

        protected virtual void OnReborn()
        {

        }
        public const string Method_RPC_ReceiveDamage = "RPC_ReceiveDamage";
        [Photon.Pun.PunRPC]
        protected void RPC_ReceiveDamage(int _damage, string shoterID, string skillId, float thrust)
        {
            // Each damage RPC starts its own coroutine, so several hits can wait on InitDown at
            // the same time.
            StartCoroutine(IE_ReceiveDamage(_damage, shoterID, skillId,thrust));
        }
        /// <summary>
        /// Once set, Health reports the armour's value and IE_ReceiveDamage sends all damage to it;
        /// passing null restores normal health handling.
        /// </summary>
        public void AddArmouredCom(ArmouredComBase acbase)
        {
            armouredCom = acbase;
        }

        public const string Method_RPC_RunTrigger = "RPC_RunTrigger";
        [Photon.Pun.PunRPC]
        protected void RPC_RunTrigger()
        {
            // Animation speed becomes 1.5 with EffectSelfSpeed, 1.0 when neither STOP nor Stun is
            // active, and is otherwise left alone so a stopped or stunned animation keeps its
            // current speed.
            characterAni.SetTrigger(Trigger_run);
            if (playerStateNum[(int)PlayerState.EffectSelfSpeed] > 0)
            {
                characterAni.speed = 1.5f;
            }else if (playerStateNum[(int)PlayerState.STOP] <= 0 && playerStateNum[(int)PlayerState.Stun] <= 0)
            {
                characterAni.speed = 1.0f;
            }
        }

        public const string Method_RPC_HitEffectShow = "RPC_HitEffectShow";
        [Photon.Pun.PunRPC]
        protected void RPC_HitEffectShow(Vector3 pos, HitPoolType hpType, string fromPlayerID, int skillId)
        {
            // Camera shake runs only on the attacker's own client and only when skillId is not -1;
            // the hit effect itself is shown on every client.
            if (skillId != -1 && PlayerCtrl.LocalPlayerInstance != null)
            {
                if (PlayerCtrl.LocalPlayerInstance.OwnerID == fromPlayerID)
                {
                    FollowTarget.instance.AtkShake(skillId, FollowTarget.SkillShakeType.Hit);
                }
            }    
            CreateOneHitEffect(pos, hpType,fromPlayerID);
        }
        /// <summary>
        /// 受击特效播放
        /// </summary>
        /// <param name="pos">位置</param>
        /// <param name="hpType">HitPoolType</param>
        /// <param name="fromplayerID">攻击者id</param>
        public  virtual void CreateOneHitEffect(Vector3 pos, HitPoolType hpType,string fromplayerID = null)
        {
            // The pooled hit object is parented at this character's origin and returned after 1
            // second by HitPoolTick; an object without HitPoolTick is only logged.
            GameObject oneGo = WeaponPool.instance.GetHitGO(hpType);
            float synTime = 1.0f;

            oneGo.transform.SetParent(transform);
            oneGo.transform.localScale = Vector3.one;
            oneGo.transform.localPosition = Vector3.zero;
            if (oneGo.GetComponent<HitPoolTick>() != null)
            {
                oneGo.GetComponent<HitPoolTick>().DestorySelf(synTime);
            }
            else
            {
                DebugGame.LogError("未使用对象池对象请检查");
            }
        }
        #region 方法
        /// <summary>
        /// Order matters: the notifier must exist and have BeAttackState wired before PhotonReceive
        /// and NetSyncBase receive it, and OnDamage later relies on _netSycn for skill reflection.
        /// </summary>
        protected virtual void Init()
        {
            if (_photonReceive == null)
            {
                _photonReceive = gameObject.GetComponent<PhotonReceive>();
            }
            _notify = new EventNotifyBase<ushort>();
            _notify.add<AI.AIFightState>((ushort)FightMsg.BeAttackState, SetFightState);
            _photonReceive.Init(_notify);
            ////网络协助类初始化
            _netSycn = new NetSyncBase(_notify, this);

        }
        /// <summary>
        /// OnDamage reaches this through the BeAttackState message; the stored time marks the most
        /// recent hit.
        /// </summary>
        protected void SetFightState(AI.AIFightState state)
        {
            _fightState = state;
            if (_fightState == AI.AIFightState.BeAttack)
            {
                _beAttackTime = Time.time;
            }
        }

        [Beebyte.Obfuscator.SkipRename]
        protected IEnumerator rebornStateAdd()
        {
            // Grants a 3-second Invincible buff through SkillEffectSelfCheck, which acts only on
            // the owning client and broadcasts the buff to all clients; the wait just keeps the
            // coroutine alive for the same span.
            SkillEffect buff = new SkillEffect()
            {
                skillId = "10087",
                effectType = SkillEffectType.Invincible,
                buffTarget =  SkillEffect.BuffTargetType.Atker,
                effectInterval = -1f,
                effectTime = 3f,
                buffProbability = 100f,
                SuperpositionMax = 1
            };
            SkillEffectSelfCheck(new List<SkillEffect>() { buff });
            yield return new WaitForSeconds(3.0f);
        }

        public void SpeedBuffCoroutine(string methodName, SkillEffect se)
        {
        }

        /// <summary>
        /// Builds the AI, move and skill components, seeding the skill component with one skill id,
        /// then reuses or adds an AIControlComponent and shares the skill list with
        /// ppData.RuneSkillIDList.
        /// </summary>
        public virtual void AI_Init()
        {
            _aiComponent = new AI.AIComponent();
            _skillComponent = new AI.AISkillComponent();
            _aiMoveComponent = new AI.AIMoveComponent();
            _aiComponent.Init(this);
            _aiMoveComponent.Init(this);
            _skillComponent.Init(this, new string[] {"2001"});

            AI.AIControlComponent controlComponent = this.GetComponent<AI.AIControlComponent>();
            if (controlComponent == null)
            {
                controlComponent = this.gameObject.AddComponent<AI.AIControlComponent>();
            }
            ppData.RuneSkillIDList = (_skillComponent as AI.AISkillComponent).Skills;//玩家的技能列表

            controlComponent.SetSkillComponent(_skillComponent as AI.AISkillComponent);
        }

        //若处于隐身属性，解除
        public void BreakIfInvisible()
        {
            // Removes every invisibility buff through the buff manager.
            _buffManager.RemoveBuffByType(SkillEffectType.Invisible);
        }
        /// <summary>
        /// 消极的Buffer的添加。buffer自己抓出消极Buffer服务能回复可以添加进去。
        /// </summary>
        public void StateBuffCoroutine(string methodName, SkillEffect se)
        {
        }
        /// <summary>
        /// 判断是否为减益效果
        /// </summary>
        public bool IsDeBuff(SkillEffectType seType)
        {
            // Classifies by effect type; any type outside the listed cases returns false.
            bool isDebuff = false;
            switch (seType)
            {
                case SkillEffectType.Silent:
                case SkillEffectType.Haul:
                case SkillEffectType.RemoveBuff:
                case SkillEffectType.STOP:
                case SkillEffectType.Poison:
                case SkillEffectType.Freeze:
                case SkillEffectType.GroupDot:
                    isDebuff = true;
                    break;
            }
            return isDebuff;
        }
        public BuffData GetTargetBuffData(int skillID, SkillEffectType skillEffectType)
        {
            // Returns the first buff entry of the given effect type under the skill id, or null
            // when the skill or type is absent.
            if (playerAllBuffDataDic.ContainsKey(skillID))
            {
                for (int i = 0; i < playerAllBuffDataDic[skillID].Count; i++)
                {
                    if (playerAllBuffDataDic[skillID][i].effectType == skillEffectType)
                    {
                        return playerAllBuffDataDic[skillID][i];
                    }
                }
            }
            return null;
        }

        public BuffData GetTargetBuffData(SkillEffect _se)
        {
            return null;
        }
        /// <summary>
        /// 重置摇杆朝空
        /// </summary>
        public void ResetLastDir()
        {
            lastDir = Vector3.zero;
        }
        /// <summary>
        /// 添加自己给自己的buff
        /// </summary>
        /// <param name="seList"></param>
        public void SkillEffectSelfCheck(List<SkillEffect> seList)
        {
            // Only the owning client sends these. Every effect not aimed at the attacked side goes
            // out via Base_RPC_BuffAdd with id skillId_effectType, so repeats of the same skill
            // and type share one id.
            if (!photonView.IsMine)
            {
                return;
            }
            for (int i = 0; i < seList.Count; i++)
            {
                SkillEffect se = seList[i];
                if (se.buffTarget != SkillEffect.BuffTargetType.Beatker)
                {
                    string j_str = se.ToJson().ToStringForJS();
                    Base_RPC_BuffAdd(Photon.Pun.RpcTarget.All, se.skillId + "_" + (int)se.effectType, j_str);
                }
            }
        }
        #region joystick move
        /// <summary>
        /// Joystick input hooks each subclass implements for its own movement.
        /// </summary>
        public abstract void JoyStickMoveStart();
        public abstract void JoyStickMoveEnd(bool empty);
        public abstract void JoyStickControlMove(Vector2 direction);
        public abstract void SmartMove(Vector3 lookAtV3);
        #endregion

        /// <summary>
        /// Basetype 必须重写，不然其他地方不知道responseID是什么，之前为了应对策划需求需要响应所有命令，后来简化为BaseType则不需要重写；
        /// </summary>
        public abstract void Base_RPC_SkillAction(Photon.Pun.RpcTarget rpcTarget, string jsonStr);
        /// <summary>
        /// Subclass hooks this class calls: Base_RefreshState at death, Base_AddBlood from life
        /// steal, Base_RPC_BuffAdd for self buffs.
        /// </summary>
        public abstract void Base_RefreshState(bool isAttack = false);
        public abstract void Base_RPC_HitEffectShow(Photon.Pun.RpcTarget rpcTarget, Vector3 targetPos, HitPoolType hitPoolType, string ownerID,int skillID);
        public abstract void Base_RPC_RunTrigger(Photon.Pun.RpcTarget rpcTarget);
        public abstract void Base_AddBlood(int add, bool dontShowMaterial = false);
        public abstract void Base_ContinueSkillStop();
        /// <summary>
        /// 各自根据状态检查处理
        /// </summary>
        /// <param name="rpcTarget"></param>
        public abstract void Base_RPC_ChangeTargetState(Photon.Pun.RpcTarget rpcTarget, int[][] playerStateNum);
        public abstract void Base_RPC_BuffAdd(Photon.Pun.RpcTarget rpcTarget, string buffID, string jsonStr);
        #endregion

        #endregion
    }
