/*
 * Tests the character's health, as a fraction of its maximum, against a configured percentage.
 */
using System;
using UnityEngine;
namespace AI
{
    /// <summary>
    /// 生命值低于要求（百分比：大于|小于）
    /// </summary>
    public class ConditionHpLimit : ConditionBase
    {
        private bool _isGreater;
        private float _hpPercent;
        public ConditionHpLimit(string param)
            : base(param)
        {
            string[] strs = CommonFunction.ParseString(param);
            if (strs != null && strs.Length > 0 && !strs[0].Equals("null"))
            {
                // The parameter is a percentage: "30" becomes 0.3.
                _hpPercent = float.Parse(strs[0]) * 0.01f;
            }
        }

        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            // Health is cast to int before dividing, so fractional health is dropped: with 29.9 of
            // 100 health the ratio is 0.29.
            if (_isGreater && (int)ctrl.Health * 1f / ctrl.maxHealth * 1f >= _hpPercent)
            {
                return true;
            }
            else if (!_isGreater && (int)ctrl.Health * 1f / ctrl.maxHealth * 1f <= _hpPercent)
            {
                return true;
            }

            return false;
        }
    }
}
