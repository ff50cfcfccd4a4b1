/*
 * Lengthens AI skill cooldowns by (1 − 0.2 × AiLevel) × 3 seconds. It keeps SkillEntity's rule
 * that multi-step Special skills cool down only after their last step.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SkillTrigger;
using UnityEngine;

public class SkillEntity_AI : SkillEntity
{
    public override void GoToCD(bool immediately = false)
    {
        if (!immediately && RuneskillData.SkillType == RuneSkillType.Special)
        {
            SpecialRuneData data = RuneskillData.ActionData as SpecialRuneData;
            if (_skillStep >= data.MaxSkillStep)
            {
                // A CD of 4 at AiLevel 2 gives 4 + 1.8 = 5.8 seconds. From level 5 up, the extra
                // time is zero or negative.
                _nextSkillTime = Time.time + _cdTime + (1f - _ctrl.AiLevel * 0.2f) * 3f - _ctrl.TotalAddition.Add.SkillCd;
            }
        }
        else
        {
            _nextSkillTime = Time.time + _cdTime + (1f - _ctrl.AiLevel * 0.2f) * 3f - _ctrl.TotalAddition.Add.SkillCd;
        }
    }
}
