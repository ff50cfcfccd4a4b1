/*
 * Adds a skill cooldown value through the shared property addition. The SkillCdCoolDown state is
 * counted up at start and down after the base class has removed the addition.
 */
namespace SkillTrigger.Buff
{
    /// <summary>技能冷却缩减</summary>
    public class BuffSkillCdCoolDownUp : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.SkillCd = _buffValue;
            _additionOnce.SkillCd = _buffValue;
            _owner.playerStateNum[(int) PlayerState.SkillCdCoolDown]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.SkillCdCoolDown]--;
        }
    }
}
