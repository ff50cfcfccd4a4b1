/*
 * Finish step for self-targeted sub-skills. It clears the sub-skill's notifier, ends every trigger
 * not yet ended, and returns the effect object to the pool when a timer fires.
 */
using UnityEngine;

/// <summary>
/// 自身指定目标释放
/// </summary>
public class SkillPerfAppoint : SkillPerfBase
{
    public SkillPerfAppoint(SubSkillBase subSkill) : base(subSkill)
    {
    }
    public override void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();
        for (int i = 0, imax = _subSkill.List.Length; i < imax; i++)
        {
            if (_subSkill.List[i].TriggerState != SkillTrigger.TriggerState.End)
            {
                _subSkill.List[i].End();
            }
        }
        if (_subSkill.Fx != null)
        {
            // The lambda reads _subSkill.Fx when the timer fires, not when it is scheduled.
            TimerSystem.Inst.AddTimer(2000, () => GamePool.instance.RecycleGO(_subSkill.Fx.name, _subSkill.Fx.transform));
        }
    }
}
