/*
 * Adds a damage-reflection value through the shared property addition and keeps a ReflectDamage
 * state count. At finish the count is lowered, only while it is above zero, before the addition is
 * removed.
 */
namespace SkillTrigger.Buff
{
    /// <summary>反弹伤害Buff</summary>
    public class BuffReflectDamage : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.ReflectDamage = _buffValue;
            _additionOnce.ReflectDamage = _buffValue;
            _owner.playerStateNum[(int) PlayerState.ReflectDamage]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int) PlayerState.ReflectDamage] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.ReflectDamage]--;
            }

            base.Finish();
        }
    }
}
