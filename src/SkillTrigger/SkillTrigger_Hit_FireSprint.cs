/*
 * Reacts to hits for a dashing fire skill. Character hits follow the base flow of sound, effect,
 * master-only damage and hit counting. Hits on anything else turn the caster's model away from the
 * surface. A raycast along the model's facing finds the surface normal, and the model is rotated
 * to the reflected direction, flattened onto the ground plane. The hit effect is recycled by timer
 * only when it has no FxDuration with a positive DestroyTime.
 */
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;

namespace SkillTrigger
{
    /// <summary>
    /// 火球突进
    /// </summary>
    public class SkillTrigger_Hit_FireSprint : SkillTrigger_Hit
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
                // Kept as the plain facing if the raycast finds nothing, in which case no rotation
                // happens.
                Vector3 normal = SubSkill.Ctrl.characterAni.transform.forward;
                RaycastHit rayCast;
                // The ray starts one unit behind the model and reaches 3 units forward, against
                // the layers in the numeric mask, so a surface right at the model's position is
                // still inside the ray.
                if (Physics.Raycast(SubSkill.Ctrl.characterAni.transform.position + SubSkill.Ctrl.characterAni.transform.forward * -1f, SubSkill.Ctrl.characterAni.transform.forward, out rayCast, 3f, 66560))
                {
                    // Reflect mirrors the facing across the surface normal. A facing of (0,0,1)
                    // against a wall with normal (0,0,-1) becomes (0,0,-1), a full turn back.
                    normal = Vector3.Reflect(SubSkill.Ctrl.characterAni.transform.forward, rayCast.normal);
                    // Zeroing y keeps the new facing horizontal, so LookRotation does not tilt the
                    // model.
                    normal.y = 0;
                    SubSkill.Ctrl.characterAni.transform.rotation = Quaternion.LookRotation(normal);
                }
            }
            if (hitFx != null)
            {
                FxDuration fxDuration = hitFx.GetComponent<FxDuration>();
                // An effect with a positive DestroyTime gets no timer here; any other effect goes
                // back to the pool after the 300 delay.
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

            // Wall bounces and character hits both count down the hits left, so a bounce can end
            // the skill.
            _hitCount--;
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
