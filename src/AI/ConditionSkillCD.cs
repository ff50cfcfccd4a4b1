using System;
using UnityEngine;

namespace AI
{
    /// <summary>
    /// 判断技能CD （技能ID|0为CD完毕，1为正在CD中）
    /// </summary>
    public class ConditionSkillCD : ConditionBase
    {
        private string _skillID;
        private bool _CDing;

        public ConditionSkillCD(string param)
            : base(param)
        {
            var strs = CommonFunction.ParseString(param);
            if (strs != null && strs.Length > 0 && !strs[0].Equals("null"))
            {
                _skillID = strs[0];
                _CDing = int.Parse(strs[1]) == 0 ? false : true;
            }
        }

        /// <summary>
        /// Passes when the skill's cooldown state matches the configured flag and the controller can attack.
        /// </summary>
        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            if (ctrl.SkillComponent.InSkillCD(_skillID) == _CDing && ctrl.CanAttack)
            {
                return true;
            }
            return false;
        }
    }
}
