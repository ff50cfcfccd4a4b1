/*
 * The default trigger condition: it passes on every check and does nothing in Init or OnUpdate.
 * Subclasses override these methods to gate a trigger.
 */
using UnityEngine;

namespace SkillTrigger
{
    /// <summary>
    /// 触发条件基类
    /// </summary>
    public class SkillTriggerConditionBase
    {
        public SkillTriggerConditionBase()
        { }
        public virtual void Init(string[] param)
        { }
        public virtual bool CheckCondition()
        {
            return true;
        }
        public virtual void OnUpdate()
        { }
    }
}
