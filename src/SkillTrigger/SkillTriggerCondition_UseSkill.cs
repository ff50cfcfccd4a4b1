/*
 * A chance condition with no parameters: each check passes when the probability is at least
 * Random.Range(0, 100), an int from 0 to 99, so 20 passes on 21 of 100 checks and 100 always
 * passes.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerCondition_UseSkill : SkillTriggerConditionBase
    {
        /// <summary>
        /// 概率
        /// </summary>
        private int _probability;
        public SkillTriggerCondition_UseSkill(int probability)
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
