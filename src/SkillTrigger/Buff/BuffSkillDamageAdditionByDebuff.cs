/*
 * Adds the DamageByDebuff bonus through the shared property addition, and each extra stack adds
 * another _buffValue. The SkillDamageAdditionByDebuff state is counted up at start and down once
 * the base class has removed the addition.
 */
namespace SkillTrigger.Buff
{
    /// <summary>技能伤害百分比加成(Debuff特化)</summary>
    public class BuffSkillDamageAdditionByDebuff : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.DamageByDebuff = _buffValue;
            _additionOnce.DamageByDebuff = _buffValue;
            _owner.playerStateNum[(int) PlayerState.SkillDamageAdditionByDebuff]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.SkillDamageAdditionByDebuff]--;
        }
    }
}
