/*
 * StartLogic repeats the base setup without calling it and starts with an empty addition; each
 * tick swaps the old addition in TotalAddition for one recomputed from missing health.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    public class BuffBloodRage : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _curSuperpositionCount = 1;
            RefreshTime();
            FxInit();
            _addition = new BufferAddition();
        }
        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
            _owner.TotalAddition.RemoveProperty(_addition, false);           
            // For example, max 1000, health 400 and value 0.5 give 600/1000 × 100 × 0.5 = 30.
            _addition.SkillDamagePer = ((_owner.maxHealth - (int)_owner.Health) * 1.0f / _owner.maxHealth) * 1.0f * 100*_buffValue;
            _owner.TotalAddition.AddProperty(_addition);
        }

        public override void RefreshSuperposition()
        {
            base.RefreshSuperposition();
        }
    }
}
