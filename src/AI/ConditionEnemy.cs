/*
 * Compares the horizontal distance to enemies with a radius, configured as "radius|found". With
 * found 1 the condition passes when the enemy is inside the radius; with 0 it passes when the
 * enemy is outside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AI
{
    /// <summary>
    /// 发现附近有敌人 （{半径|是否发现1}）
    /// </summary>
    public class ConditionEnemy : ConditionBase
    {
        private int _radius;
        private bool _isFound;

        public ConditionEnemy(string param)
            : base(param)
        {
            string[] strs = CommonFunction.ParseString(param);
            if (strs != null && strs.Length > 0 && !strs[0].Equals("null"))
            {
                _radius = int.Parse(strs[0]);
                // The radius is squared once so it can be compared with squared distances; "50|1"
                // gives 2500.
                _radius *= _radius;
                _isFound = int.Parse(strs[1]) == 1 ? true : false;
            }
        }

        public override bool CheckCondition(CharacterBaseCtrl ctrl)
        {
            List<PlayerPrivateData> playerDataList = RoomDataManager.instance.GetPlayersBySkillTarget(ctrl.ppData.TeamID, ctrl.OwnerID, SkillTargetEnum.Enemy);
            // Only the first enemy that is not dead decides the result. An empty list, or one with
            // only dead enemies, fails.
            for (int i = 0, l = playerDataList.Count; i < l; i++)
            {
                if (playerDataList[i].BaseCtrl.HasDead)
                {
                    continue;
                }
                Vector3 enemyPosition = playerDataList[i].BaseCtrl.transform.position;
                // Height is ignored: only X and Z enter the distance.
                float dis = Vector2.SqrMagnitude(new Vector2(ctrl.transform.position.x, ctrl.transform.position.z) - new Vector2(enemyPosition.x, enemyPosition.z));
                if (_isFound)
                {
                    if (dis < _radius)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if (dis < _radius)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
