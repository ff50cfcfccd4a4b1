/*
 * Gates a skill on the occupation gauge instead of a timer. The skill is ready once
 * ppData.Occupation reaches MaxOccupation, and it is always blocked for controllers that are not a
 * PlayerCtrl. GoToCD empties the gauge, for Special skills only after their last step.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SkillTrigger;
using UnityEngine;

public class SkillEntity_Occupation : SkillEntity
{
    public override bool IsInCD()
    {
        if (_ctrl is PlayerCtrl)
        {
            var ctrl = _ctrl as PlayerCtrl;
            return ctrl.ppData.Occupation < (float)ctrl.MaxOccupation;
        }
        return true;
    }

    public override void GoToCD(bool immediately = false)
    {
        if (RuneskillData.SkillType == RuneSkillType.Special)
        {
            SpecialRuneData data = RuneskillData.ActionData as SpecialRuneData;
            if (_skillStep >= data.MaxSkillStep)
            {
                // Needs SkillJs to be assigned, because _skillJs is used here without a null
                // check.
                _skillJs.SetReuseTime(0, null);
                _ctrl.ppData.Occupation = 0;
            }
        }
        else
        {
            _skillJs.SetReuseTime(0, null);
            _ctrl.ppData.Occupation = 0;
        }
    }
}
