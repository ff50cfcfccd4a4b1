/*
 * A counting condition: each Init call adds int param[0] to the current count, and a check passes
 * once the count reaches the target, then resets the count to 0. With a target of 5, three Init(2)
 * calls pass at 6, and the extra 1 is not carried over.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerCondition_UseSkillCount : SkillTriggerConditionBase
    {
        /// <summary>
        /// 到达次数
        /// </summary>
        private int _reachCount;
        /// <summary>
        /// 当前次数
        /// </summary>
        private int _curCount;
        public SkillTriggerCondition_UseSkillCount(int count)
        {
            _reachCount = count;
        }
        public override void Init(string[] param)
        {
            _curCount += int.Parse(param[0]);
        }
        /// <summary>
        /// 检查条件,次数是否达到
        /// </summary>
        public override bool CheckCondition()
        {
            if (_curCount >= _reachCount)
            {
                _curCount = 0;
                return true;
            }
            return false;
        }
    }
}
