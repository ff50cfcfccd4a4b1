/*
 * StartLogic puts the buff value into the taken-damage increase of both additions, counts the
 * state on the owner and refreshes it before the base start; Finish undoes the count and the
 * refresh only while the count is above zero, so it never goes negative.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    public class BuffBeDamageInCrease : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.BeDamageInCreaseValue = _buffValue;
            _additionOnce.BeDamageInCreaseValue = _buffValue;
            _owner.playerStateNum[(int)PlayerState.BeDamageInCrease]++;
            _owner.Base_RefreshState(false);
            base.StartLogic();
        }
        public override void Finish()
        {
            if (_owner.playerStateNum[(int)PlayerState.BeDamageInCrease] > 0)
            {
                _owner.playerStateNum[(int)PlayerState.BeDamageInCrease]--;
                _owner.Base_RefreshState(false);
            }
            base.Finish();
        }
    }
}
