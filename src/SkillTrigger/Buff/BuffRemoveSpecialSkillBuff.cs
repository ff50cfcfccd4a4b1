/*
 * On start, runs the base logic, then looks up the rune skill data keyed by the effect value's
 * string form and walks its buff list.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>清除玩家拥有的指定符文技能的Buff</summary>
    public class BuffRemoveSpecialSkillBuff : BuffBase
    {
        public override void StartLogic()
        {
            base.StartLogic();
            var skill = ParseSkillTxt.Instance.GetRuneSkillData((_info.effectValue).ToString());
            for (int i = 0, max = skill.BuffList.Count; i < max; i++)
            {
            }
        }
    }
}
