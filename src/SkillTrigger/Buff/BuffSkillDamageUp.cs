/*
 * Adds a skill damage percentage through the shared property addition. The SkillDamageUp state is
 * counted up at start and down after the base class has removed the addition.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>技能伤害百分比加成</summary>
    public class BuffSkillDamageUp : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.SkillDamagePer = _buffValue;
            _additionOnce.SkillDamagePer = _buffValue;
            _owner.playerStateNum[(int) PlayerState.SkillDamageUp]++;
            base.StartLogic();
        }

        public override void Finish()
        {
            base.Finish();
            _owner.playerStateNum[(int) PlayerState.SkillDamageUp]--;
        }
    }
}
