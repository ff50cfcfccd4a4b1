/*
 * Reacts to hits for a basic dash attack. A character hit plays sound, shows the effect and, on
 * the master client, deals damage with rolled buffs without ending the skill. A hit on anything
 * else broadcasts SkillFinish with false. Unlike the lightning dash, no HitSet message follows a
 * character hit, and no hit count is kept. Timer recycling happens only for effects without a
 * positive FxDuration DestroyTime.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 普攻突进
    /// </summary>
    public class SkillTrigger_Hit_NormalSprint : SkillTrigger_Hit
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
                        // A buffProbability of 0 never passes, since the roll is at least 0.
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
                    // A dash can strike several characters in turn, because a character hit does
                    // not end the skill.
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
                // The only exit from here; any non-character collider stops the dash.
                SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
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
        }
    }
}
