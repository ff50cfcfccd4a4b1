/*
 * A chance-only condition. Init ignores its parameters, and each check passes when the probability
 * is at least a fresh Random.Range(0, 100) roll of 0 to 99, so 50 passes on 51 of 100 checks.
 */
using UnityEngine;

namespace SkillTrigger
{
    /// <summary>
    /// 没有参数的条件
    /// </summary>
    public class SkillTriggerCondition_NoParam : SkillTriggerConditionBase
    {
        /// <summary>
        /// 概率
        /// </summary>
        private int _probability;
        public SkillTriggerCondition_NoParam(int probability)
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

    }
}
