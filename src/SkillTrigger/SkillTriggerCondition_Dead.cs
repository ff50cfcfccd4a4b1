/*
 * A condition that passes on every check and ignores its parameters, so its trigger starts on its
 * first Ready update.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerCondition_Dead : SkillTriggerConditionBase
    {

        public SkillTriggerCondition_Dead()
        {
        }
        public override void Init(string[] param)
        {
        }
        /// <summary>
        /// 检查条件,是否死亡
        /// </summary>
        public override bool CheckCondition()
        {
            return true;
        }
        public override void OnUpdate()
        {
        }
    }
}
