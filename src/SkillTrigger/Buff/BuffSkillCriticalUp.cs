/*
 * Adds a skill critical percentage through the shared property addition. The SkillCriticalUp state
 * is counted up at start and down after the base class has removed the addition.
 */
namespace SkillTrigger.Buff
{
    /// <summary>技能暴击修正</summary>
    public class BuffSkillCriticalUp : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.SkillCriticalPer = _buffValue;
            _additionOnce.SkillCriticalPer = _buffValue;
            _owner.playerStateNum[(int) PlayerState.SkillCriticalUp]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.SkillCriticalUp]--;
        }
    }
}
