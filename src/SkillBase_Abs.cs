/*
 * Abstract base for a sub-skill's logic. It stores the owning character controller and the current
 * SkillTarget and exposes both as properties. The id, setup from a config string, starting the
 * logic, damage calculation and target assignment are all left to subclasses.
 */
using UnityEngine;
/// <summary>
/// 技能Logic生成类
/// </summary>
public abstract class SkillBase_Abs : ISkill
{
    /// <summary>
    /// 持有技能的Ctrl
    /// </summary>
    protected CharacterBaseCtrl _ctrl;

    protected SkillTarget _skillTarget;

    public CharacterBaseCtrl Ctrl
    {
        get { return _ctrl; }
    }

    public SkillTarget SkillTarget
    {
        get { return _skillTarget; }
        set { this._skillTarget = value; }
    }

    public abstract string SubSkillId
    {
        get;
    }

    public abstract void CalculateDamage();

    public abstract void Init(string mainSkillId,string subskillId, string configStr);

    public abstract void StartLogic(string atkerId);

    public abstract void SetSkillTarget(SkillTarget skillTarget);
}
