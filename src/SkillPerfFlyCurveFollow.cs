/*
 * Curve-tracking finish: on a hit, each follow-up keeps its own preset target but is turned by the
 * caster model's current facing and aimed at the player last hit. On a miss the hit effect plays.
 * Cleanup and recycling match the flying base.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 曲線追蹤飛行
/// </summary>
public class SkillPerfFlyCurveFollow : SkillPerfFlyBase
{
    public SkillPerfFlyCurveFollow(SubSkillBase subSkill) : base(subSkill)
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
            if (_subSkill.NextSubSkill != null)
            {
                for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
                {
                    SkillTarget target = _subSkill.NextSubSkill[i].SkillTarget;
                    // Adding the caster's facing to the follow-up's start angles makes the preset
                    // angles act as offsets from the caster. A hit finish needs LastHitPlayer to
                    // be set on the effect's SkillCollider.
                    target.StartEuler += _subSkill.Ctrl.characterAni.transform.eulerAngles;//攻撃者方向のローカルデルタ角
                    target.TargetId = _subSkill.Fx.GetComponent<SkillCollider>().LastHitPlayer.OwnerID;
                    _subSkill.NextSubSkill[i].SetSkillTarget(target);
                    _subSkill.NextSubSkill[i].StartLogic(_subSkill.Ctrl.OwnerID);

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
