/*
 * The buff value goes into DamageReductionValue of both additions, and the owner's DamageReduction
 * counter rises with a state refresh before the base start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


namespace SkillTrigger.Buff
{
    public class BuffDamageReduction:BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.DamageReductionValue = _buffValue;
            _additionOnce.DamageReductionValue = _buffValue;
            _owner.playerStateNum[(int)PlayerState.DamageReduction]++;
            _owner.Base_RefreshState(false);
            base.StartLogic();
        }
        public override void Finish()
        {
            // Finish reverses the count and the refresh; the guard keeps the counter from dropping
            // below zero.
            if (_owner.playerStateNum[(int)PlayerState.DamageReduction] > 0)
            {
                _owner.playerStateNum[(int)PlayerState.DamageReduction]--;
                _owner.Base_RefreshState(false);
            }
            base.Finish();
        }
    }
}
