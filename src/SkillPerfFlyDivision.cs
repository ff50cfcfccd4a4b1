/*
 * Split-flight finish: on a hit it picks a new heading, then fans the follow-up sub-skills out
 * around it, each starting a step ahead of the effect along its own direction. A player hit keeps
 * the current heading; otherwise a short forward raycast reflects the heading off the surface it
 * meets. A miss only plays the hit effect, and both paths recycle.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 分裂飛行
/// </summary>
public class SkillPerfFlyDivision : SkillPerfFlyBase
{
    public SkillPerfFlyDivision(SubSkillBase subSkill) : base(subSkill)
    {

    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public override void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();

        if (_subSkill.List != null)
        {
            int count = _subSkill.List.Length;
            for (int i = 0; i < count; i++)
            {
                if (_subSkill.List[i].TriggerState != TriggerState.End)
                {
                    _subSkill.List[i].End();
                }
            }
        }

        if (FinishByHit)
        {
            Vector3 nextEuler = Vector3.zero;
            RaycastHit rayHit;
            Collider coll = _subSkill.Fx.GetComponent<Collider>();
            SkillCollider skillC = _subSkill.Fx.GetComponent<SkillCollider>();

            // Example: a capsule of height 2 gives 3; after a player hit this doubles to 6, or
            // becomes 4.5 when the SkillCollider is a dart.
            float scale = 3;
            if (coll is CapsuleCollider) { scale = (coll as CapsuleCollider).height * 1.5f; }
            else if (coll is SphereCollider) { scale = (coll as SphereCollider).radius * 1.5f; }

            // A zero HitPlayerPos is read as no player hit; if neither branch applies, nextEuler
            // stays zero.
            if (skillC.HitPlayerPos != Vector3.zero)
            {
                Vector3 back = (skillC.HitPlayerPos - _subSkill.Fx.transform.position).normalized;
                back.y = 0;
                Vector3 tempRHand = -back;
                tempRHand.y = 0;
                nextEuler = _subSkill.Fx.transform.eulerAngles;
                if (!skillC.IsDart)
                {
                    scale *= 2.0f;
                }
                else
                {
                    scale *= 1.5f;
                }
            }
            else if (Physics.Raycast(_subSkill.Fx.transform.position + _subSkill.Fx.transform.forward * -1, _subSkill.Fx.transform.forward, out rayHit, scale + 1.0f, (1 << 10) | (1 << 12) | (1 << 16)))
            {
                Vector3 rHand = Vector3.Reflect(_subSkill.Fx.transform.forward, rayHit.normal);
                rHand.y = 0;
                nextEuler = Quaternion.LookRotation(rHand).eulerAngles;
            }

            if (_subSkill.NextSubSkill != null)
            {
                for (int i = 0, imax = _subSkill.NextSubSkill.Length; i < imax; i++)
                {
                    SubSkillBase tSkill = _subSkill.NextSubSkill[i];
                    // The yaw offset is (i - count/2)*15 with integer division: three follow-ups
                    // get -15, 0 and 15 degrees, and two get -15 and 0.
                    _subSkill.Fx.transform.rotation = Quaternion.Euler(nextEuler + Vector3.up * (i - _subSkill.NextSubSkill.Length / 2) * 15);
                    CharacterBaseCtrl target = SkillTools.GetSkillTarget(_subSkill.Ctrl, _subSkill.SkillTarget.TargetType, 200);

                    // The target id falls back to "0" when GetSkillTarget with 200 returns null.
                    // The target type is always Enemy here, and _subSkill.SkillTarget is
                    // overwritten on every pass.
                    _subSkill.SkillTarget = new SkillTarget(nextEuler + Vector3.up * (i - _subSkill.NextSubSkill.Length / 2) * 15, _subSkill.Fx.transform.position + _subSkill.Fx.transform.forward * scale, target != null ? target.OwnerID : "0", SkillTargetEnum.Enemy, false);
                    tSkill.SetSkillTarget(_subSkill.SkillTarget);
                    tSkill.StartLogic(_subSkill.Ctrl.OwnerID);
                    tSkill.SetNextSkillHitHistory(_subSkill.HitHistory);
                }
            }
        }
        else
        {
            _subSkill.PlayHitFx();
        }

        _subSkill.RecycleGo();
    }
}
