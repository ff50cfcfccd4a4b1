/*
 * Charge finish: it clears notifications, ends unfinished triggers and recycles, with no hit
 * effect or follow-up for either outcome.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過性技能表現 衝刺
/// </summary>
public class SkillPerfSpecial_Charge : SkillPerfBase
{
    public SkillPerfSpecial_Charge(SubSkillBase subSkill) : base(subSkill)
    {

    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public override void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();

        // A null List counts as zero triggers, so the loop is skipped.
        int count = _subSkill.List != null ? _subSkill.List.Length : 0;
        for (int i = 0; i < count; i++)
        {
            if (_subSkill.List[i].TriggerState != TriggerState.End)
            {
                _subSkill.List[i].End();
            }
        }

        _subSkill.RecycleGo();
    }
}
