/*
 * On start, interrupts every debuff-type buff the owner carries, through the owner's BuffManager.
 */
namespace SkillTrigger.Buff
{
    /// <summary>驱散Buff效果</summary>
    public class BuffRemoveDebuff : BuffBase
    {
        public override void StartLogic()
        {
            _owner.BuffManager.RemoveAllDebuff();
        }
    }
}
