/*
 * A condition that passes on every check and uses no parameters, which gives the same result as
 * the base condition.
 */
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTriggerCondition_InLavaOrGrass : SkillTriggerConditionBase
    {
        public SkillTriggerCondition_InLavaOrGrass()
        { }
        public override void Init(string[] param)
        { }
        public override bool CheckCondition()
        {
            return true;
        }

        public override void OnUpdate()
        { }
    }
}
