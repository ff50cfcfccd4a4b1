/*
 * Keeps the list of active BufferAddition modifiers and their combined total in _add, which
 * callers read through Add. Each add, and each remove that asks for it, resets _add to base
 * values, sums the whole list into it with the mutating + operator, then clamps three fields.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillTrigger.Buff
{
    public class BufferTotalAddition
    {
        private BufferAddition _add = new BufferAddition();
        private List<BufferAddition> _list = new List<BufferAddition>();
        public BufferTotalAddition()
        {
            Reset();
        }

        public BufferAddition Add
        {
            get
            {
                return _add;
            }
        }

        public void AddProperty(BufferAddition buffer)
        {
            _list.Add(buffer);
            Caculate();
        }

        /// <summary>
        /// Only the first entry that is the same reference is removed. With calculate false, Add
        /// keeps its old totals until the next recalculation.
        /// </summary>
        public void RemoveProperty(BufferAddition buffer, bool calculate)
        {
            for (int i = 0, len = _list.Count; i < len; i++)
            {
                BufferAddition obj = _list[i];
                if (obj == buffer)
                {
                    _list.RemoveAt(i);
                    break;
                }
            }
            if (calculate)
            {
                Caculate();
            }
        }

        public void Clear()
        {
            Reset();
            _list.Clear();
        }

        #region 属性计算

        private void Caculate()
        {
            int len = _list.Count;
            // The reset must come before summing, because + writes into _add itself.
            Reset();

            for (int i = 0; i < len; i++)
            {
                BufferAddition obj = _list[i];
                _add += obj;
            }

            // Example: two 0.4 speed modifiers give 1 + 0.8 = 1.8, clamped to 1.5; speed never
            // falls below 0.1.
            _add.PlayerSpeedPer = Mathf.Clamp(_add.PlayerSpeedPer, 0.1f, 1.5f);
            _add.DamageReductionValue = Mathf.Clamp(_add.DamageReductionValue, 0, 1.5f);
            _add.SkillCriticalPer = Mathf.Clamp(_add.SkillCriticalPer, 0, 0.25f);
        }

        private void Reset()
        {
            _add.SkillCd = 0;
            // Speed starts at 1 as a multiplier; every other field starts at 0.
            _add.PlayerSpeedPer = 1;
            _add.PlayerHpPer = 0;
            _add.SkillDamagePer = 0;
            _add.DamageReductionValue = 0;
            _add.BeDamageInCreaseValue = 0;
            _add.DamageByDebuff = 0;
            _add.DamageByHealth = 0;
            _add.SkillCriticalPer = 0;
            _add.SuckBlood = 0;
            _add.ReflectDamage = 0;
            _add.ExpSpeed = 0;
        }

        #endregion 属性计算
    }
}
