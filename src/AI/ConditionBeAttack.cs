/*
 * Passes only while the character's FightState is BeAttack.
 */
using UnityEngine;
namespace AI
{
    /// <summary>
    /// 角色被攻击的条件，目前应该只消耗限制移动的AI
    /// </summary>
    public class ConditionBeAttack : ConditionBase
    {
        public ConditionBeAttack(string param)
            : base(param)
        {

        }
        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            //玩家被攻击禁止动一下。
            if (ctrl.FightState == AIFightState.BeAttack)
            {
                return true;
            }
            return false;
        }
    }
}
