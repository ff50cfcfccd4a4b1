/*
 * Dart finish: it does not check whether it hit. If follow-ups exist, it restarts them from the
 * effect's current spot with the same effect object, so the dart keeps flying; without follow-ups
 * the effect is returned to the pool by its name.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過技能表現手裡劍
/// </summary>
public class SkillPerfFlyDart : SkillPerfFlyBase
{
    public SkillPerfFlyDart(SubSkillBase subSkill) : base(subSkill)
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

        if (_subSkill.NextSubSkill != null)
        {
            for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
            {
                // Only the start position changes; the angle, target id and target type carry
                // over. This sub-skill's HitHistory is emptied after each launch, and neither path
                // calls PlayHitFx or RecycleGo.
                _subSkill.SkillTarget = new SkillTarget(_subSkill.SkillTarget.StartEuler, _subSkill.Fx.transform.position, _subSkill.SkillTarget.TargetId, _subSkill.SkillTarget.TargetType, false);
                _subSkill.NextSubSkill[i].SetSkillTarget(_subSkill.SkillTarget);
                _subSkill.NextSubSkill[i].StartLogic(_subSkill.Ctrl.OwnerID);
                (_subSkill.NextSubSkill[i] as SubSkill_Fly).SetFx(_subSkill.Fx);
                _subSkill.HitHistory.Clear();
            }
        }
        else
        {
            GamePool.instance.RecycleGO(_subSkill.Fx.name, _subSkill.Fx.transform);
        }
    }
}
