/*
 * Finish for flying sub-skills: after the same cleanup as the base, a hit launches every follow-up
 * sub-skill toward this sub-skill's target, while a miss plays the hit effect instead. The object
 * is recycled in both cases.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 飛行性質技能表現基底
/// </summary>
public class SkillPerfFlyBase : SkillPerfBase
{
    public SkillPerfFlyBase(SubSkillBase subSkill) : base(subSkill)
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
            // Each follow-up is handed this sub-skill's own SkillTarget and started under the
            // caster's OwnerID.
            if (_subSkill.NextSubSkill != null)
            {
                for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
                {
                    _subSkill.NextSubSkill[i].SetSkillTarget(_subSkill.SkillTarget);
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
