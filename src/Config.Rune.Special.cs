/// <summary>
/// Counterpart of PassiveSkillConfig for special skills. ParseSkillTxt creates it and runs Init
/// once, beside WeaponSkillList.Init. No code looks anything up through it, and the code holds
/// no definition of a special skill for it to register, so Init adds nothing.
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
