/*
 * Reacts to hits for a fire skill with the base flow of sound, effect, master-only damage, NPC hit
 * box and hit counting. The difference is that buff fields are set inline rather than through
 * BuffSet. Each passing buff is aimed at SubSkill.InitPos instead of the skill effect's current
 * position. The sound also plays before the effect is taken from the pool.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 火焰控制
    /// </summary>
    public class SkillTrigger_Hit_FireControl : SkillTrigger_Hit
    {
        protected override void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            CharacterBaseCtrl hiter = collider.GetComponent<CharacterBaseCtrl>();
            Vector3 pos = Vector3.zero;
            // Only the caster's or the victim's client plays the hit sound.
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
                // Buff rolls and damage happen only on the master client, so they are decided once
                // per hit.
                if (PhotonNetwork.IsMasterClient)
                {
                    var effects = new List<SkillEffect>();
                    for (int i = 0, count = _buffList.Length; i < count; i++)
                    {
                        var buff = _buffList[i];
                        // With an integer roll of 0 to 99, a buffProbability of 50 passes on half
                        // of the rolls.
                        if (buff != null && buff.buffProbability > UnityEngine.Random.Range(0, 100))
                        {
                            buff.SourceFx = SubSkill.Fx;
                            buff.shoterID = SubSkill.Ctrl.OwnerID;
                            // InitPos replaces the effect position that BuffSet would write, so a
                            // BuffSet override is not used on this path.
                            buff.targetPos = SubSkill.InitPos;
                            effects.Add(buff);
                        }
                    }
                    hiter.RuneSkillId = SubSkill.MainSkillId;
                    int needLvl = 1;
                    // Ids of eight or more characters give their first eight as the level value;
                    // shorter ids keep 1.
                    if (SubSkill.MainSkillId.Length >= 8)
                    {
                        needLvl = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    hiter.OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, hiter, _damage), SubSkill.Ctrl.OwnerID, effects, needLvl, SubSkill.Ctrl.transform, _thrust);
                }
                // Left at Vector3.zero for colliders without a CharacterBaseCtrl.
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
            // A hit count of 2 finishes on the second hit, and the SkillCollider then gets the
            // last struck character's position.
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
