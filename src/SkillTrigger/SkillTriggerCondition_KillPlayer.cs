/*
 * Passes when the player whose id Init stored from param[0] exists and has Health exactly 0; an
 * unknown id fails. The player is looked up again on every check.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerCondition_KillPlayer : SkillTriggerConditionBase
    {
        private string _playerId = string.Empty;
        public SkillTriggerCondition_KillPlayer()
        { }
        public override void Init(string[] param)
        {
            _playerId = param[0];
        }
        public override bool CheckCondition()
        {
            CharacterBaseCtrl playerCtrl = RoomDataManager.instance.GetPlayerCtrl(_playerId);
            if (playerCtrl!=null&&playerCtrl.Health==0)
            {
                return true;
            }
            return false;
        }
    }
}
