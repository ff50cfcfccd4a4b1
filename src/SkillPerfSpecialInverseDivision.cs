/*
 * Inverse of the split finish: follow-ups launch only when the skill ends without a hit, placed at
 * the effect and turned by its yaw. No hit effect plays on either path.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過技能表現v縛陣 (坂田VX)
/// </summary>
public class SkillPerfSpecialInverseDivision : SkillPerfBase
{
    public SkillPerfSpecialInverseDivision(SubSkillBase subSkill) : base(subSkill)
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

        // A hit only ends triggers and recycles; a miss edits each follow-up's existing
        // SkillTarget in place, adding only the effect's Y angle.
        if (!FinishByHit)
        {
            if (_subSkill.NextSubSkill != null)
            {
                for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
                {
                    _subSkill.NextSubSkill[i].SkillTarget.StartEuler += Vector3.up * _subSkill.Fx.transform.eulerAngles.y;
                    _subSkill.NextSubSkill[i].SkillTarget.StartPos = _subSkill.Fx.transform.position;
                    _subSkill.NextSubSkill[i].StartLogic(_subSkill.Ctrl.OwnerID);
                }
            }
        }

        _subSkill.RecycleGo();
    }
}
