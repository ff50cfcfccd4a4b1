/*
 * Default finish for a sub-skill: it clears the sub-skill's notifications, ends every trigger
 * still running, then recycles its game object. FinishByHit is not read here. Subclasses override
 * SkillFinish to add follow-up sub-skills, hit effects or buff removal around these same steps.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過技能表現基底 (1~3階技能預設形式)
/// </summary>
public class SkillPerfBase
{
    protected SubSkillBase _subSkill;


    public SkillPerfBase(SubSkillBase subSkill)
    {
        _subSkill = subSkill;
    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public virtual void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();

        if (_subSkill.List != null)
        {
            int count = _subSkill.List.Length;
            for (int i = 0; i < count; i++)
            {
                // Triggers already at End are skipped, so End is not called again on a trigger
                // that has finished.
                if (_subSkill.List[i].TriggerState != TriggerState.End)
                {
                    _subSkill.List[i].End();
                }
            }
        }
        _subSkill.RecycleGo();
    }
}
