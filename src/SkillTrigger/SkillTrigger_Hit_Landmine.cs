/*
 * Reacts to a landmine-style detonation. A hit on a character sizes and places the hit effect at
 * the skill effect. Then, on the master client, it damages every target found around the skill's
 * initial position, not only the character that touched it. Buffs are rolled once, and the same
 * effect list goes to every target. Sound, NPC hit box, effect recycling and hit counting follow
 * the base flow. Recycling is skipped for effects that carry a positive FxDuration DestroyTime.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 地雷引爆
    /// </summary>
    public class SkillTrigger_Hit_Landmine : SkillTrigger_Hit
    {
        protected override void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            CharacterBaseCtrl hiter = collider.GetComponent<CharacterBaseCtrl>();
            Vector3 pos = Vector3.zero;
            if (PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl || hiter == PlayerCtrl.LocalPlayerInstance)
            {
                PlayHitSound(hitPoint);
            }

            GameObject hitFx = CreateHitFx();
            if (hitFx != null)
            {
                // The skill effect's scale is copied onto the pooled hit effect for character and
                // other hits alike.
                hitFx.transform.localScale = _subSkill.Fx.transform.localScale;
            }
            if (hiter != null)
            {
                if (hitFx != null)
                {
                    // Placed at the skill effect, not at the character that set it off.
                    hitFx.transform.position = SubSkill.Fx.transform.position;
                }
                if (PhotonNetwork.IsMasterClient)
                {
                    var effects = new List<SkillEffect>();
                    for (int i = 0, count = _buffList.Length; i < count; i++)
                    {
                        var buff = _buffList[i];
                        if (buff != null && buff.buffProbability > UnityEngine.Random.Range(0, 100))
                        {
                            BuffSet(buff);
                            effects.Add(buff);
                        }
                    }
                    hiter.RuneSkillId = SubSkill.MainSkillId;
                    int needLvl = 1;
                    // Besides the eight-character rule, a seven-character id is parsed whole, so
                    // "1234567" gives 1234567; shorter ids keep 1.
                    if (SubSkill.MainSkillId.Length >= 8)
                    {
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    else if (SubSkill.MainSkillId.Length == 7)
                    {
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 7));
                    }
                    RuneSkillData skillData = ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
                    // Targets are searched around InitPos using only its x and z. The rune data
                    // Speed plus 0.3 is the last argument, so a Speed of 2.5 passes 2.8.
                    CharacterBaseCtrl[] hiters = SkillTools.GetSkillTargets(SubSkill.Ctrl, new Vector2(_subSkill.InitPos.x, _subSkill.InitPos.z), SubSkill.SkillTarget.TargetType, skillData.Speed + 0.3f);
                    // The character that triggered the hit takes damage only if GetSkillTargets
                    // returns it. It gets no separate OnDamage call here, only its RuneSkillId
                    // set.
                    for (int i = 0, count = hiters.Length; i < count; i++)
                    {
                        hiters[i].OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, hiters[i], _damage), SubSkill.Ctrl.OwnerID, effects, needLvl, SubSkill.Ctrl.transform, _thrust);
                    }
                }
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
                FxDuration fxDuration = hitFx.GetComponent<FxDuration>();
                // Effects with a positive DestroyTime are not put on the 300 timer.
                if (fxDuration == null || fxDuration.DestroyTime <= 0)
                {
                    TimerSystem.Inst.AddTimer(300, delegate
                    {
                        GamePool.instance.RecycleGO(hitFx.name, hitFx.transform);
                    });
                }
            }
            if (collider.CompareTag("NPC") && PhotonNetwork.IsMasterClient)
            {
                SceneItem_HitBox sceneItem_HitBox = collider.GetComponent<SceneItem_HitBox>();
                sceneItem_HitBox.OnHit(SubSkill.Ctrl.OwnerID);
            }
            _hitCount--;
            // As in the base flow, the last hit ends the skill and hands the triggering
            // character's position to the SkillCollider.
            if (_hitCount <= 0)
            {
                if (SubSkill.Fx != null && SubSkill.Fx.GetComponent<SkillCollider>() != null)
                {
                    SubSkill.Fx.GetComponent<SkillCollider>().HitPlayerPos = pos;
                }
                SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, true);
            }
        }
    }
}
