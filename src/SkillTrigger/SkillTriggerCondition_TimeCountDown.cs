/*
 * Counts through Init instead of OnUpdate: each Init adds int param[0] to a running total, and a
 * check passes once the total reaches the constructor's time, then resets it to 0. With a target
 * of 3, three Init(1) calls pass on the third.
 */
using UnityEngine;
namespace SkillTrigger
{
    /// <summary>
    /// 时间条件
    /// </summary>
    public class SkillTriggerCondition_TimeCountDown : SkillTriggerConditionBase
    {
        /// <summary>
        /// 等待时间
        /// </summary>
        private int _time;
        private int _curTime;
        public SkillTriggerCondition_TimeCountDown(int time)
        {
            _time = time;
        }
        public override void Init(string[] param)
        {
            _curTime += int.Parse(param[0]);
        }
        /// <summary>
        /// 检查条件,时间是否到达
        /// </summary>
        public override bool CheckCondition()
        {
            if (_curTime >= _time)
            {
                _curTime = 0;
                return true;
            }
            return false;
        }
    }
}
