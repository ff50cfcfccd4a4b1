/*
 * One-shot condition that passes the first time the character's AiComponent.ReceiveGuideMsg equals
 * the configured number.
 */
using System;
using UnityEngine;

namespace AI
{
    public class ConditionReceiveGuideMsg : ConditionBase
    {
        /// <summary>
        /// Once set, this instance fails every later check, even if the message value still
        /// matches.
        /// </summary>
        private bool _hasUse = false;
        private int _receiveMsgNumber;

        public ConditionReceiveGuideMsg(string param)
            : base(param)
        {
            string[] strs = CommonFunction.ParseString(param);
            if (strs != null && strs.Length > 0 && !strs[0].Equals("null"))
            {
                _receiveMsgNumber = ValueParseTool.ToInt(strs[0]);
            }
        }

        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            if (!_hasUse && ctrl.AiComponent.ReceiveGuideMsg == _receiveMsgNumber)
            {
                _hasUse = true;
                return true;
            }
            return false;
        }
    }
}
