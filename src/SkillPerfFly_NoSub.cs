/*
 * Finish for pass-through flights with no follow-ups: it ends all running triggers, then plays the
 * hit effect and recycles, whether or not the flight hit.
 */
using System.Collections.Generic;
using SkillTrigger;

/// <summary>
/// 通過性飛行技能 (末世技能)
/// </summary>
public class SkillPerfFly_NoSub : SkillPerfBase
{
    public SkillPerfFly_NoSub(SubSkillBase subSkill) : base(subSkill)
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

        // FinishByHit is ignored, so hits and misses show the same effect.
        _subSkill.PlayHitFx();
        _subSkill.RecycleGo();
    }
}
