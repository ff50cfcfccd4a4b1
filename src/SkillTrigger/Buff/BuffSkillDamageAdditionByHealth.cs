/*
 * Adds the DamageByHealth bonus through the shared property addition, and each extra stack adds
 * another _buffValue. The SkillDamageAdditionByHealth state is counted up at start and down once
 * the base class has removed the addition.
 */
namespace SkillTrigger.Buff
{
    /// <summary>技能伤害百分比加成(血量特化)</summary>
    public class BuffSkillDamageAdditionByHealth : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.DamageByHealth = _buffValue;
            _additionOnce.DamageByHealth = _buffValue;
            _owner.playerStateNum[(int) PlayerState.SkillDamageAdditionByHealth]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.SkillDamageAdditionByHealth]--;
        }
    }
}
