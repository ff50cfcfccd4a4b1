/*
 * Teleport-style finish: after cleanup, every follow-up starts at the caster's current position
 * with zero angles and target id "0", keeping only the target type. This happens whether or not
 * the skill hit.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

public class SkillPerfSpecial_Flash : SkillPerfBase
{
    public SkillPerfSpecial_Flash(SubSkillBase subSkill) : base(subSkill)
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

        //瞬間移動練服
        if (_subSkill.NextSubSkill != null)
        {
            for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
            {
                //skillTarget只會有自己一個
                SkillTarget sTarget = new SkillTarget(Vector3.zero, _subSkill.Ctrl.transform.position, "0", _subSkill.SkillTarget.TargetType,false);
                _subSkill.NextSubSkill[i].SetSkillTarget(sTarget);
                _subSkill.NextSubSkill[i].StartLogic(_subSkill.Ctrl.OwnerID);
            }
        }

        _subSkill.RecycleGo();
    }
}
