/*
 * Passes once the seconds summed from Time.deltaTime in OnUpdate reach the wait read from param[1]
 * in Init. The base trigger ticks its condition only while Ready, so the clock counts until the
 * trigger starts.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerCondition_Time : SkillTriggerConditionBase
    {
        /// <summary>
        /// 当前时间
        /// </summary>
        private float _time;
        /// <summary>
        /// 等待时间
        /// </summary>
        private float _startTime;

        public SkillTriggerCondition_Time() { }
        public override void Init(string[] param)
        {
            try
            {
                _startTime = float.Parse(param[1]);
            }
            catch
            {
                // A missing or unparsable param[1] leaves the wait at 0, so the first check
                // passes.
                Debug.LogError("时间条件数据解析错误");
            }
        }
        /// <summary>
        /// 检查条件,时间是否到达
        /// </summary>
        public override bool CheckCondition()
        {
            if (_time >= _startTime)
            {
                return true;
            }
            return false;
        }
        public override void OnUpdate()
        {
            _time += Time.deltaTime;
        }
    }
}
