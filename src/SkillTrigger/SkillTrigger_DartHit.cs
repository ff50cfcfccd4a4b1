/*
 * Handles a dart striking a collider. Locally it plays the hit sound and places a pooled hit
 * effect; only the master client applies damage and buffs and reports NPC hits. The dart bounces
 * off colliders on layers 10 and 16. ReceiveHit is the hook called by SkillTrigger_Hit: every hit
 * except a bounce decrements _hitCount, and once the count reaches zero the struck character's
 * position is passed to the effect's SkillCollider and End runs.
 */
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;

namespace SkillTrigger
{
    /// <summary>
    /// 飞镖击中
    /// </summary>
    public class SkillTrigger_DartHit : SkillTrigger_Hit
    {
        public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
        {
            base.ParseParam(skillBase, strs, index);
        }

        protected override void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            CharacterBaseCtrl targetCtrl = collider.GetComponent<CharacterBaseCtrl>();
            Vector3 hitPlayerPos = Vector3.zero;
            //如果技能施放者是本机玩
            if (PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl || targetCtrl == PlayerCtrl.LocalPlayerInstance)
            {
                PlayHitSound(hitPoint);
            }

            GameObject fx = CreateHitFx();

            // For a character the effect sits on the character's position; for anything else it
            // sits at the contact point.
            if (targetCtrl != null)
            {
                if (fx != null)
                {
                    fx.transform.position = targetCtrl.transform.position;
                }

                // Only the master client rolls buffs and calls OnDamage, while other clients just
                // show the effect, so hitPlayerPos stays Vector3.zero on them.
                if (PhotonNetwork.IsMasterClient)
                {
                    List<SkillEffect> buffs = new List<SkillEffect>();
                    for (int i = 0, l = _buffList.Length; i < l; i++)
                    {
                        var buff = _buffList[i];
                        // Random.Range with ints returns 0 to 99. A buffProbability of 30 passes
                        // on 30 of the 100 values, 100 always passes and 0 never does.
                        if (buff.buffProbability > Random.Range(0, 100))
                        {
                            BuffSet(buff);
                            buffs.Add(buff);
                        }
                    }
                    targetCtrl.RuneSkillId = SubSkill.MainSkillId;
                    // runeId defaults to 1. With a MainSkillId of "12345678ab", the first eight
                    // characters give 12345678.
                    int runeId = 1;
                    if(SubSkill.MainSkillId.Length >= 8)
                    {
                        runeId = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    targetCtrl.OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, targetCtrl, _damage), SubSkill.Ctrl.OwnerID, buffs, runeId, SubSkill.Ctrl.transform, _thrust);                    

                    hitPlayerPos = targetCtrl.transform.position;
                }

            }
            else if (fx != null)
            {
                fx.transform.position = hitPoint;
            }

            if (fx != null)
            {
                // The pooled hit effect is recycled by name after a delay of 300 on TimerSystem;
                // the closure captures fx.
                TimerSystem.Inst.AddTimer(300, () => { GamePool.instance.RecycleGO(fx.name, fx.transform); });
            }

            if (collider.CompareTag("NPC") && PhotonNetwork.IsMasterClient)
            {
                SceneItem_HitBox npc = collider.GetComponent<SceneItem_HitBox>();
                npc.OnHit(SubSkill.Ctrl.OwnerID);
            }

            bool blockHit = false;
            if (collider.gameObject.layer == 10)
            {
                Ray ray = new Ray(SubSkill.Fx.transform.position, SubSkill.Fx.transform.forward);
                RaycastHit hit;
                // 1024 is 1 << 10, so the 5-unit ray only hits that same layer. Reflecting the
                // heading about the surface normal turns the dart into a bounce.
                if (Physics.Raycast(ray, out hit, 5, 1024))
                {
                    Vector3 dir = Vector3.Reflect(SubSkill.Fx.transform.forward, hit.normal);
                    SubSkill.Fx.transform.rotation = Quaternion.LookRotation(dir);
                }

                blockHit = true;
            }
            else if (collider.gameObject.layer == 16)
            {
                Ray ray = new Ray(SubSkill.Fx.transform.position, SubSkill.Fx.transform.forward);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 5, 1 << 16))
                {
                    Vector3 dir = Vector3.Reflect(SubSkill.Fx.transform.forward, hit.normal);
                    SubSkill.Fx.transform.rotation = Quaternion.LookRotation(dir);
                }

                blockHit = true;
            }
            // Bounces off layers 10 and 16 set blockHit and do not use up a hit; only other
            // colliders count down _hitCount.
            if (!blockHit)
            {
                _hitCount--;
            }

            if (_hitCount <= 0)
            {
                // HitPlayerPos is written before End runs. It holds the struck character's
                // position, or Vector3.zero if no character was hit on this client.
                SubSkill.Fx.GetComponent<SkillCollider>().HitPlayerPos = hitPlayerPos;
                End();
            }
        }
    }
}
