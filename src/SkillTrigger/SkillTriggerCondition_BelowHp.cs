/*
 * Passes while the owner, found in Init by the player id in param[0], is alive and
 * Health/maxHealth is at or below the given fraction; for example, 30 of 100 with 0.3 passes. Init
 * must run before any check.
 */
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTriggerCondition_BelowHp : SkillTriggerConditionBase
    {
        /// <summary>
        /// 生命比例
        /// </summary>
        private float _hpPercent;
        private CharacterBaseCtrl _owner;
        public SkillTriggerCondition_BelowHp(float hpPercent)
        {
            _hpPercent = hpPercent;
        }
        public override void Init(string[] param)
        {
            _owner = RoomDataManager.instance.GetPlayerCtrl(param[0]);
        }
        public override bool CheckCondition()
        {
            if (_owner.HasDead==false)
            {
                if ((_owner.Health * 1.0f / _owner.maxHealth) <= _hpPercent)
                {
                    return true;
                }

            }
            return false;
        }
    }
}
