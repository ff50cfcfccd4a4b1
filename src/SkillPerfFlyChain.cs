/*
 * Chain-flight finish: on a hit it looks for a further target from the projectile's position and
 * passes the projectile effect on to the follow-up sub-skills, so the flight seems to jump between
 * targets. The fly trigger keeps running while the others end, and the rest of the work waits on a
 * timer that shortens as the rune's Speed rises. If any follow-up finds a target the effect is not
 * recycled here; otherwise the hit effect plays and the object is recycled.
 */
using System;
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 連鎖飛行
/// </summary>
public class SkillPerfFlyChain : SkillPerfFlyBase
{
    public SkillPerfFlyChain(SubSkillBase subSkill) : base(subSkill)
    {

    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public override void SkillFinish(bool FinishByHit)
    {
        RuneSkillData rDt = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(_subSkill.MainSkillId);

        SkillTrigger.SkillTriggerBase flyTigger = null;
        if (_subSkill.List != null)
        {
            int count = _subSkill.List.Length;
            _subSkill.Notify.CleanUp();

            for (int i = 0; i < count; i++)
            {
                // The fly trigger is held back so the effect keeps moving until the timer fires;
                // other triggers end at once, without the TriggerState check the other finishes
                // use.
                if (_subSkill.List[i] is SkillTrigger_Fly)
                {
                    flyTigger = _subSkill.List[i];
                }
                else
                {
                    _subSkill.List[i].End();
                }
            }
        }
        // The wait grows as Speed falls and is clamped to 0..200; with a float Speed of 8 it is
        // 4/8*200 = 100, and any Speed below 4 hits the 200 cap.
        int waitTime = (int)Mathf.Clamp(4 / rDt.Speed * 200, 0, 200);
        //等特效位置
        TimerSystem.Inst.AddTimer(waitTime, () =>
        {
            if (flyTigger != null) { flyTigger.End(); }
            if (FinishByHit && _subSkill.Fx.GetComponent<SkillCollider>().LastHitPlayer != null)
            {
                Collider coll = _subSkill.Fx.GetComponent<Collider>();
                // Step-out distance for the next launch: 3 by default, or 1.5 times a capsule's
                // height or a sphere's radius.
                float scale = 3;
                if (coll is CapsuleCollider) { scale = (coll as CapsuleCollider).height * 1.5f; }
                else if (coll is SphereCollider) { scale = (coll as SphereCollider).radius * 1.5f; }

                if (_subSkill.NextSubSkill != null)
                {
                    bool haveTarget = true;
                    for (int i = 0, imax = _subSkill.NextSubSkill.Length; i < imax; i++)
                    {
                        CharacterBaseCtrl target = SkillTools.GetSkillTarget_SecondDis(_subSkill.Fx.transform.position, _subSkill.Ctrl, _subSkill.SkillTarget.TargetType, _subSkill.Fx.GetComponent<SkillCollider>().LastHitPlayer);
                        if (target != null)
                        {
                            SubSkillBase tSkill = _subSkill.NextSubSkill[i];
                            // haveTarget turns false once any follow-up gets a target, and that
                            // later skips PlayHitFx and RecycleGo because the effect now belongs
                            // to the follow-up.
                            haveTarget = false;
                            Vector3 euler = Quaternion.LookRotation((target.transform.position - _subSkill.Fx.transform.position).normalized).eulerAngles;
                            _subSkill.Fx.transform.rotation = Quaternion.Euler(euler);
                            _subSkill.SkillTarget = new SkillTarget(euler, _subSkill.Fx.transform.position + _subSkill.Fx.transform.forward * scale, target.OwnerID, _subSkill.SkillTarget.TargetType, false);
                            tSkill.SetSkillTarget(_subSkill.SkillTarget);
                            // The effect object is handed over unless the rune is a Ball whose
                            // FlyRuneData Type is 2; the as-cast needs each follow-up to be a
                            // SubSkill_Fly.
                            if (rDt.SkillType != RuneSkillType.Ball || (rDt.ActionData as FlyRuneData).Type != 2) { (tSkill as SubSkill_Fly).SetFx(_subSkill.Fx); }
                            tSkill.StartLogic(_subSkill.Ctrl.OwnerID);
                            tSkill.SetNextSkillHitHistory(_subSkill.HitHistory);
                        }
                    }
                    if (!haveTarget)
                    {
                        return;
                    }
                }
            }
            _subSkill.PlayHitFx();
            _subSkill.RecycleGo();
        });

    }
}
