namespace IO.Operations
{
    /// <summary>
    /// 此枚举用于表示技能的标记枚举类
    /// </summary>
    public enum SkillTagType
    {
        /// <summary>
        /// Skill is 0, so an unset field reads as Skill.
        /// </summary>
        Skill,
        Rune
    }
}
