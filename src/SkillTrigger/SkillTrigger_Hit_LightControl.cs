/*
 * Applies the same hit handling as SkillTrigger_Hit.ReceiveHit for a light skill; the only
 * difference is that the hit sound plays before the effect is taken from the pool. Each hit places
 * the pooled effect on the character or the contact point. The master client then rolls buffs
 * through BuffSet, deals damage and notifies NPC hit boxes. The hits left are counted down, and
 * SkillFinish with true is broadcast when none remain.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 光控制
    /// </summary>
    public class SkillTrigger_Hit_LightControl : SkillTrigger_Hit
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
                    // Character hits show the effect on the character's position, not on the
                    // contact point.
                    hitFx.transform.position = hiter.transform.position;
                }
                if (PhotonNetwork.IsMasterClient)
                {
                    var effects = new List<SkillEffect>();
                    for (int i = 0, count = _buffList.Length; i < count; i++)
                    {
                        var buff = _buffList[i];
                        // A buffProbability of 20 passes on rolls 0 to 19 of the 0 to 99 range.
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
                        // Only ids of eight or more characters change the level value from 1.
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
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
            }
            if (hitFx != null)
            {
                    // Recycled after the 300 delay regardless of any FxDuration on the effect.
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
            // Reaching zero or below sends SkillFinish with true each time.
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
