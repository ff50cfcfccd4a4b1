/*
 * A condition whose check never passes, so a trigger holding it leaves Ready only if Start is
 * called from elsewhere.
 */
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTriggerCondition_Broadcast : SkillTriggerConditionBase
    {
        public SkillTriggerCondition_Broadcast()
        { }
        public override void Init(string[] param)
        {}
        public override bool CheckCondition()
        {
            return false;
        }

        public override void OnUpdate()
        { }
    }
}
