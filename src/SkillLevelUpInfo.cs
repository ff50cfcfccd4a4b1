/// <summary>
/// Declares an empty type with no fields or methods.
/// </summary>
public class SkillLevelUpInfo
{
}
