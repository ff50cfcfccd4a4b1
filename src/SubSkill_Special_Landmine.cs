/// <summary>
/// Mine sub skill. Each laid mine is queued in the caster's SkillComponent under its main skill id;
/// SkillPerfSpecial_Landmine takes it out again when the mine goes off or expires.
/// </summary>
public class SubSkill_Special_Landmine : SubSkillBase
{
    public override void StartLogic(string atkerId)
    {
        base.StartLogic(atkerId);
        _ctrl.SkillComponent.AddDic(_mainSkillId, this);
    }
}
