/*
 * Split finish for special skills: on a hit, each follow-up's existing target is moved to the
 * effect's position and turned by the effect's yaw before it starts. On a miss the hit effect
 * plays. The object is recycled either way.
 */
using System.Collections.Generic;
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過技能表現 分裂 (4more)
/// </summary>
public class SkillPerfSpecialDivision : SkillPerfBase
{
    public SkillPerfSpecialDivision(SubSkillBase subSkill) : base(subSkill)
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

        if (FinishByHit)
        {
            if (_subSkill.NextSubSkill != null)
            {
                for (int i = 0; i < _subSkill.NextSubSkill.Length; i++)
                {
                    // This edits the follow-up's own SkillTarget in place instead of building a
                    // new one. Only the Y angle is added, so preset yaw offsets become relative to
                    // the effect.
                    _subSkill.NextSubSkill[i].SkillTarget.StartEuler += Vector3.up * _subSkill.Fx.transform.eulerAngles.y;
                    _subSkill.NextSubSkill[i].SkillTarget.StartPos = _subSkill.Fx.transform.position;
                    _subSkill.NextSubSkill[i].StartLogic(_subSkill.Ctrl.OwnerID);
                }
            }
        }
        else
        {
            _subSkill.PlayHitFx();
        }

        _subSkill.RecycleGo();
    }
}
