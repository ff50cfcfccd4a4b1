/*
 * Passes when the warlock battle mode's DropClockTime is 2 or less.
 */
using UnityEngine;
namespace AI
{
    public class ConditionLavaWillChange : ConditionBase
    {
        public ConditionLavaWillChange(string param) : base(param)
        {

        }

        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            // The as-cast gives null when the current mode is not a GameMode_WarlockBattle.
            if ((GameModeManager.Instance.GameMode as GameMode_WarlockBattle).DropClockTime <= 2)
            {
                return true;
            }
            return false;
        }
    }
}
