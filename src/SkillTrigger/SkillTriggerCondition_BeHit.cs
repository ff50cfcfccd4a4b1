/*
 * A chance condition. Random.Range(0, 100) on ints returns 0 to 99, so a check passes when the
 * probability is at least the roll: 30 passes on 31 of 100 rolls, and 99 or more always passes.
 */
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTriggerCondition_BeHit : SkillTriggerConditionBase
    {
        /// <summary>
        /// 概率
        /// </summary>
        private int _probability;
        public SkillTriggerCondition_BeHit(int probability)
        {
            _probability = probability;
        }
        public override void Init(string[] param)
        {

        }
        /// <summary>
        /// 检查条件,概率
        /// </summary>
        public override bool CheckCondition()
        {
            if (_probability >= UnityEngine.Random.Range(0, 100))
            {
                return true;
            }
            return false;
        }
        public override void OnUpdate()
        {

        }
    }
}
