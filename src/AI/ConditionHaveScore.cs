/*
 * Passes when any pickable score position lies within the configured radius of the character,
 * measured on the horizontal plane.
 */
using System;
using UnityEngine;

namespace AI
{
    /// <summary>
    /// 是否存在可拾取分数 （半径）
    /// </summary>
    public class ConditionHaveScore : ConditionBase
    {
        private float _range;

        public ConditionHaveScore(string param)
            : base(param)
        {
            var strs = CommonFunction.ParseString(param);
            if (strs != null && strs.Length > 0 && !strs[0].Equals("null"))
            {
                _range = float.Parse(strs[0]);
            }
        }

        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            // Squaring the radius lets it be compared with squared distances, so a radius of 10
            // becomes 100. The scan stops at the first position closer than that.
            float min = _range * _range;
            foreach (var item in MyGameManager.Instance.AllBeansPosDic_public.Values)
            {
                // Score positions are 2D, so they are compared with the character's X and Z.
                float temp = Vector2.SqrMagnitude(item - new Vector2(ctrl.transform.position.x, ctrl.transform.position.z));
                if (min > temp)
                {
                    min = temp;
                    return true;
                }
            }
            return false;
        }
    }
}
