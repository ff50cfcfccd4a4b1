/*
 * Reacts to hits for a lightning skill that ends on its first hit of any kind. Every received hit
 * broadcasts SkillFinish with true, and _hitCount is never read or changed. Character hits follow
 * the base damage path on the master client. Hits on anything else still roll the buffs on the
 * master client and aim them at the contact point. Those buffs go to the caster through
 * SkillEffectSelfCheck, so buffs can take effect even when no character was struck.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 雷电控制
    /// </summary>
    public class SkillTrigger_Hit_LightningControl : SkillTrigger_Hit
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
            if (hiter != null)
            {
                if (hitFx != null)
                {
                    hitFx.transform.position = hiter.transform.position;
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
                    if (SubSkill.MainSkillId.Length >= 8)
                    {
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    // Damage goes only to the struck character; the contact-point path below deals
                    // none.
                    hiter.OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, hiter, _damage), SubSkill.Ctrl.OwnerID, effects, needLvl, SubSkill.Ctrl.transform, _thrust);
                }
                pos = hiter.transform.position;
            }
            else
            {
                if (hitFx != null)
                {
                    hitFx.transform.position = hitPoint;
                }
                // This roll is independent of the character path; only one of the two runs for a
                // given hit.
                if (PhotonNetwork.IsMasterClient)
                {
                    var effects = new List<SkillEffect>();
                    for (int i = 0, count = _buffList.Length; i < count; i++)
                    {
                        var buff = _buffList[i];
                        if (buff != null && buff.buffProbability > UnityEngine.Random.Range(0, 100))
                        {
                            buff.SourceFx = SubSkill.Fx;
                            buff.shoterID = SubSkill.Ctrl.OwnerID;
                            // Buffs from a wall or ground hit target the contact point rather than
                            // the skill effect's position.
                            buff.targetPos = hitPoint;
                            effects.Add(buff);
                        }
                    }
                    // The rolled list goes to the caster instead of a struck character.
                    SubSkill.Ctrl.SkillEffectSelfCheck(effects);
                }
            }
            if (hitFx != null)
            {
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
            // Sent unconditionally, so no SkillCollider position is handed over and a second hit
            // before End sends SkillFinish again.
            SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, true);
        }
    }
}
