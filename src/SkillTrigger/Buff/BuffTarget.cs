/*
 * Buff recipient: none, the skill's caster, or the skill's victim.
 */
namespace SkillTrigger.Buff
{
    public enum BuffTarget
    {
        None,
        Attacker,		//释放技能的源
        Target,			//技能的受害者
    }
}
