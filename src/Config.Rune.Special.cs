/// <summary>
/// Counterpart of PassiveSkillConfig for special skills. ParseSkillTxt creates it and runs Init
/// once, beside WeaponSkillList.Init. Nothing looks anything up through it, and the special ids
/// the code asks for outside the rune tables (2000011-2000015) are defined nowhere in the code, so
/// Init has nothing to register.
/// </summary>
public class SpecialSkillConfig
{
    public SpecialSkillConfig()
    {
    }

    public void Init()
    {
    }
}
