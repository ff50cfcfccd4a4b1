/*
 * Abstract base for a skill made of sub-skills: subclasses supply its id, its init state and its
 * SubSkillBase list, and UseSkill takes the attacker id, the target and the step.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能Logic生成类
/// </summary>
public abstract class SkillMain_Abs : ISkillBody
{
    /// <summary>
    /// 持有技能的Ctrl
    /// </summary>
    protected IPlayer _ctrl;

    public abstract string MainSkillId
    {
        get;
    }

    public abstract bool IsInit
    {
        get;
    }

    public abstract List<SubSkillBase> SkillList
    {
        get;
    }

    public abstract void UseSkill(string atkId, SkillTarget skillTarget, int skillStep);
}
