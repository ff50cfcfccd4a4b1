/*
 * Passes when the player with the id stored by Init exists, the local player is alive, and the two
 * are strictly closer than the range.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerCondition_SomeoneDeadInRange : SkillTriggerConditionBase
    {
        private float _range;
        private string _deadId = string.Empty;

        public SkillTriggerCondition_SomeoneDeadInRange(float range)
        {
            _range = range;
        }
        public override void Init(string[] param)
        {
            _deadId = param[0];
        }
        /// <summary>
        /// 检查条件,是否死亡
        /// </summary>
        public override bool CheckCondition()
        {
            CharacterBaseCtrl dead = RoomDataManager.instance.GetPlayerCtrl(_deadId);
            if (dead != null&&PlayerCtrl.LocalPlayerInstance.HasDead==false)
            {
                // Squared distances avoid a square root: a range of 5 means the squared distance
                // must be under 25. Distance is measured from PlayerCtrl.LocalPlayerInstance, and
                // each pass logs an error message.
                if (Vector3.SqrMagnitude(dead.transform.position- PlayerCtrl.LocalPlayerInstance.transform.position)< Mathf.Pow(_range,2))
                {
                    Debug.LogError("范围内有玩家死亡");
                    return true;
                }
            }
            return false;
        }
    }
}
