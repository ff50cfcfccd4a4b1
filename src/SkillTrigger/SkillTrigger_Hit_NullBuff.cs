/*
 * Handles one hit from a skill collider. It plays the hit sound when the local player is either
 * the caster or the one hit. It places a pooled hit effect on the actor, or at the hit point when
 * there is no actor, and returns it to the pool after 300 ms. On the master client it also applies
 * damage and hits NPC hit boxes. Each call counts _hitCount down; at zero the last actor's
 * position goes to the effect's SkillCollider and DisableHit is broadcast with true.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTrigger_Hit_NullBuff : SkillTrigger_Hit
    {
        protected override void ReceiveHit(Collider collider, Vector3 hitPoint)
        {
            CharacterBaseCtrl actor = collider.GetComponent<CharacterBaseCtrl>();
            // Stays zero when the collider has no CharacterBaseCtrl, so HitPlayerPos is then set
            // to the origin.
            Vector3 playerPos = Vector3.zero;
            if (PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl || actor == PlayerCtrl.LocalPlayerInstance)
            {
                PlayHitSound(hitPoint);
            }
            GameObject fx = CreateHitFx();
            if (actor != null)
            {
                if (fx != null)
                {
                    fx.transform.position = actor.transform.position;
                }
                if (PhotonNetwork.IsMasterClient)
                {
                    actor.RuneSkillId = SubSkill.MainSkillId;
                    int _skillId = 1;
                    // The id passed to OnDamage is the first eight characters of MainSkillId read
                    // as an int, e.g. "12345678ab" gives 12345678; shorter ids fall back to 1.
                    if (SubSkill.MainSkillId.Length >= 8)
                    {
                        _skillId = int.Parse(SubSkill.MainSkillId.Substring(0, 8));
                    }
                    actor.OnDamage((int)FightTools.GetDamage(_damageType, SubSkill.Ctrl, actor, _damage), SubSkill.Ctrl.OwnerID, null, _skillId, SubSkill.Ctrl.transform, _thrust);
                }
                playerPos = actor.transform.position;
            }
            else
            {
                if (fx != null)
                {
                    fx.transform.position = hitPoint;
                }
            }
            if (fx != null)
            {
                TimerSystem.Inst.AddTimer(300, () =>
                {
                    GamePool.instance.RecycleGO(fx.name, fx.transform);
                });
            }
            if (collider.CompareTag("NPC") && PhotonNetwork.IsMasterClient)
            {
                SceneItem_HitBox it = collider.GetComponent<SceneItem_HitBox>();
                it.OnHit(SubSkill.Ctrl.OwnerID);
            }
            // Counted once per hit, so a trigger with _hitCount 3 disables hitting on its third
            // call.
            _hitCount--;
            if (_hitCount <= 0)
            {
                if (SubSkill.Fx != null && SubSkill.Fx.GetComponent<SkillCollider>() != null)
                {
                    SubSkill.Fx.GetComponent<SkillCollider>().HitPlayerPos = playerPos;
                }
                SubSkill.Notify.broadcast((ushort)FightMsg.DisableHit, true);
            }
        }
    }
}
