/*
 * A chance condition rolled only while the player named by param[0] in Init has a positive value
 * in playerStateNum[13]. Init must run before any check. The roll passes when the probability is
 * at least Random.Range(0, 100), an int from 0 to 99, so 40 passes on 41 of 100 rolls while that
 * state holds.
 */
using UnityEngine;

namespace SkillTrigger
{
    public class SkillTriggerCondition_HitPlayerWhenSlowDown : SkillTriggerConditionBase
    {
        /// <summary>
        /// 概率
        /// </summary>
        protected int _probability;
        /// <summary>
        /// 减速类型
        /// </summary>
        protected SkillEffectType _type;
        /// <summary>
        /// 那个人
        /// </summary>
        protected CharacterBaseCtrl _ctrl;
        public SkillTriggerCondition_HitPlayerWhenSlowDown(int probability)
        {
            _probability = probability;
        }
        public override void Init(string[] param)
        {
            _ctrl = RoomDataManager.instance.GetPlayerCtrl(param[0]);
        }
        /// <summary>
        /// 检查条件,概率
        /// </summary>
        public override bool CheckCondition()
        {
            if (_ctrl.playerStateNum[13] > 0)
            {
                if (_probability >= UnityEngine.Random.Range(0, 100))
                {
                    return true;
                }
            }
            return false;
        }

        public override void OnUpdate()
        {
           
        }
    }
}
