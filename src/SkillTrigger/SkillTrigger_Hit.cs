/*
 * Handles a skill's hits. It reads damage, hit count, effect name, push force and buffs from a
 * parameter row, then listens for hit broadcasts on the sub-skill's notifier. It reacts to each
 * hit with sound and an effect, and on the master client only with damage and buffs. ParseParam
 * must run before any hit, because it fills the fields and subscribes ReceiveHit; End removes that
 * subscription. Subclasses override ReceiveHit and reuse BuffSet, CreateHitFx and PlayHitSound.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 基础命中
    /// </summary>
    public class SkillTrigger_Hit : SkillTriggerBase
    {
        protected float _damage;
        /// <summary>
        /// Hits left before the skill is declared finished. ReceiveHit counts it down, so a value
        /// of 3 ends the skill on the third hit.
        /// </summary>
        protected int _hitCount;
        protected string _hitFxName;
        protected DamageType _damageType;
        /// <summary>
        /// Filled from the rune skill data, not the parameter row. BuffSet writes caster data onto
        /// these same objects before they are passed on.
        /// </summary>
        protected SkillEffect[] _buffList;  //效果
        protected float[] _buffValue;
        protected float _thrust;
        protected string _hitSound;
        public override void Start()
        {
            base.Start();
        }

        public override void Action()
        {
            base.Action();
        }

        public override void End()
        {
            base.End();
            // Unsubscribes the handler added in ParseParam, so hits after End no longer reach this
            // trigger.
            SubSkill.Notify.release<Collider, Vector3>((ushort)FightMsg.HitBroadcast, ReceiveHit);
        }


        public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
        {
            base.ParseParam(skillBase, strs, index);
            RuneSkillData skillData = ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
            // Columns 5 to 9 of the row hold damage type, damage, hit count, hit effect name and
            // thrust, so the row needs at least 10 entries.
            _damageType = (DamageType)ValueParseTool.ToInt(strs[5]);
            _damage = ValueParseTool.ToFloat(strs[6]);
            _hitCount = ValueParseTool.ToInt(strs[7]);
            _hitFxName = strs[8].Trim();
            _buffList = skillData.BuffList.ToArray();
            _thrust = ValueParseTool.ToFloat(strs[9]);
            _hitSound = skillData.RuneFxData.HitSound;
            // From here every hit broadcast from this sub-skill reaches ReceiveHit, until End
            // releases it.
            SubSkill.Notify.add<Collider, Vector3>((ushort)FightMsg.HitBroadcast, ReceiveHit);
        }

        //接收碰撞事件
        protected virtual void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            CharacterBaseCtrl hiter = collider.GetComponent<CharacterBaseCtrl>();
            Vector3 pos = Vector3.zero;
            GameObject hitFx = CreateHitFx();
            // Sound plays only on the caster's or the victim's own client.
            if (PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl || hiter == PlayerCtrl.LocalPlayerInstance)
            {
                PlayHitSound(hitPoint);
            }

            if (hiter != null)
            {
                if (hitFx != null)
                {
                    hitFx.transform.position = hiter.transform.position;
                }

                // Damage and buffs are decided once, on the master client; other clients only show
                // sound and effect.
                if (PhotonNetwork.IsMasterClient)
                {
                    var effects = new List<SkillEffect>();
                    for (int i = 0, count = _buffList.Length; i < count; i ++)
                    {
                        var buff = _buffList[i];
                        // Random.Range with ints returns 0 to 99, so a buffProbability of 30
                        // passes on rolls 0 to 29, which is 30 of 100 outcomes.
                        if (buff != null && buff.buffProbability > UnityEngine.Random.Range(0, 100))
                        {
                            BuffSet(buff);
                            effects.Add(buff);
                        }
                    }
                    hiter.RuneSkillId = SubSkill.MainSkillId;
                    int needLvl = 1;
                    // The first eight characters of the skill id are read as a number, so an id
                    // such as "123456789" gives 12345678. Shorter ids keep 1.
                    if (SubSkill.MainSkillId.Length >= 8)
                    {
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    hiter.OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, hiter, _damage), SubSkill.Ctrl.OwnerID, effects, needLvl, SubSkill.Ctrl.transform, _thrust);
                }
                // Stays Vector3.zero when the collider has no CharacterBaseCtrl, and that value is
                // what SkillCollider receives.
                pos = hiter.transform.position;
            }
            else
            {
                if (hitFx != null)
                {
                    hitFx.transform.position = hitPoint;
                }
            }
            if (hitFx != null)
            {
                    // The closure keeps hitFx, so the pooled effect is returned under its own name
                    // once the 300 delay passes.
                    TimerSystem.Inst.AddTimer(300, delegate
                    {
                        GamePool.instance.RecycleGO(hitFx.name, hitFx.transform);
                    });
            }
            if (collider.CompareTag("NPC") && PhotonNetwork.IsMasterClient)
            {
                SceneItem_HitBox sceneItem_HitBox = collider.GetComponent<SceneItem_HitBox>();
                sceneItem_HitBox.OnHit(SubSkill.Ctrl.OwnerID);
            }
            _hitCount--;
            // Counts below zero also pass, so each further hit before End broadcasts SkillFinish
            // again.
            if (_hitCount <= 0)
            {
                if (SubSkill.Fx != null && SubSkill.Fx.GetComponent<SkillCollider>() != null)
                {
                    SubSkill.Fx.GetComponent<SkillCollider>().HitPlayerPos = pos;
                }
                SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, true);
            }
        }


        /// <summary>
        /// buff设置
        /// </summary>
        protected virtual void BuffSet(SkillEffect effect)
        {
            // Overwritten on every passing roll, so the effect carries the latest caster and skill
            // effect position.
            effect.SourceFx = SubSkill.Fx;
            effect.shoterID = SubSkill.Ctrl.OwnerID;
            effect.targetPos = _subSkill.Fx.transform.position;
        }

        //创建特效
        protected GameObject CreateHitFx()
        {
            // Callers check the result for null before using it.
            return GamePool.instance.GetGO(_hitFxName, true);
        }

        //播放击中音效
        protected void PlayHitSound(Vector3 soundPos)
        {
            MgrMusic.Instance.PlaySound(soundPos, _hitSound, 1, MgrMusic.SoundType.Sound2D);
        }
    }
}
