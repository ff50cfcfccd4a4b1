/*
 * Follow-up finish: after cleanup, every next sub-skill starts with this one's start angles and
 * target id "0". It starts at the effect's position or, with no effect, at the original start
 * position. The hit flag is not read.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過性技能下一招技能
/// </summary>
public class SkillPerfSpecial_NextSkill : SkillPerfBase
{
    public SkillPerfSpecial_NextSkill(SubSkillBase subSkill) : base(subSkill)
    {
    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public override void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();

        int count = _subSkill.List != null ? _subSkill.List.Length : 0;
        for (int i = 0; i < count; i++)
        {
            if (_subSkill.List[i].TriggerState != TriggerState.End)
            {
                _subSkill.List[i].End();
            }
        }

        //下一招技能(吸印之陣)
        if (_subSkill.NextSubSkill != null)
        {
            for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
            {
                // The Fx null check lets skills without a spawned effect still chain from where
                // they began.
                SkillTarget sTarget = new SkillTarget(_subSkill.SkillTarget.StartEuler, _subSkill.Fx == null ? _subSkill.SkillTarget.StartPos : _subSkill.Fx.transform.position, "0", _subSkill.SkillTarget.TargetType, false);
                _subSkill.NextSubSkill[i].SetSkillTarget(sTarget);
                _subSkill.NextSubSkill[i].StartLogic(_subSkill.Ctrl.OwnerID);
            }
        }

        _subSkill.RecycleGo();
    }
}
