/// <summary>
/// Holds the integer constant for skill id 1001.
/// </summary>
public class SkillID
{
	public const int _1001 = 1001;
}
