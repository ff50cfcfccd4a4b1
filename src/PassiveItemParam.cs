/// <summary>
/// Mutable struct copied on assignment, so changing a copy's fields leaves the original untouched,
/// though copies share the same ConditionParams array.
/// </summary>
public struct PassiveItemParam {

    /// <summary>
    /// 条件参数列表
    /// </summary>
    public string[] ConditionParams;

    /// <summary>
    /// 被动技能施加在的目标
    /// </summary>
    public SkillTarget Target;

    /// <summary>
    /// 技能容器对这个被动技能的索引
    /// </summary>
    public string SkillId;

    /// <summary>
    /// 被动技能拥有者的id
    /// </summary>
    public string SelfId;

    /// <summary>
    /// Stores the array reference as given, without copying; null is accepted.
    /// </summary>
    public PassiveItemParam(string[] conditionParams, SkillTarget target, string skillId, string selfId) {
        this.ConditionParams = conditionParams;
        this.Target = target;
        this.SkillId = skillId;
        this.SelfId = selfId;
    }
}
