/*
 * A skill damage bonus that can outlast a Finish call. With an effectTime of -1, Finish does not
 * end it; if the owner's health is zero or less at that moment, its stack count is halved and the
 * bonus recomputed. Other durations finish normally.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>技能伤害百分比加成</summary>
    public class BuffSkillDamageUp_Special : BuffSkillDamageUp
    {
        public override void RefreshSuperposition()
        {
            base.RefreshSuperposition();
            Debug.LogError(_curSuperpositionCount);
        }

        public override void Finish()
        {
            if (_info.effectTime == -1)
            {
                if (_owner.Health <= 0)
                {
                    // Mathf.RoundToInt rounds halves to even, so both 5 stacks and 3 stacks become
                    // 2. With _buffValue 0.05, the bonus is then reset to 2 × 0.05 = 0.1.
                    _curSuperpositionCount = Mathf.RoundToInt(_curSuperpositionCount * 1.0f / 2.0f);
                    _owner.TotalAddition.RemoveProperty(_addition, false);
                    _addition.SkillDamagePer = _buffValue * _curSuperpositionCount;
                    _owner.TotalAddition.AddProperty(_addition);
                }
            }
            else
            {
                base.Finish();
            }
        }
    }
}
