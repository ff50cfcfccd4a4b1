/*
 * Sprint finish: it runs the special finish, then lets a robot's AI resume and resets the caster
 * animator's SkillNum to 0.
 */
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 通過性技能表現 衝刺 (坂田專用)
/// </summary>
public class SkillPerfSpecial_Sprint : SkillPerfSpecial
{
    public SkillPerfSpecial_Sprint(SubSkillBase subSkill) : base(subSkill)
    {

    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public override void SkillFinish(bool FinishByHit)
    {
        base.SkillFinish(FinishByHit);

        // Only robots with an AI component are unpaused; other casters skip this step.
        if (_subSkill.Ctrl.isRobot && _subSkill.Ctrl.AiComponent!=null)
        {
            _subSkill.Ctrl.AiComponent.Pause = false;
        }

        if(_subSkill.Ctrl.characterAni != null)
        {
            _subSkill.Ctrl.characterAni.SetInteger("SkillNum", 0);
        }
    }
}
