/*
 * Damages the owner on each interval tick by the buff value rounded up (2.3 becomes 3), credited
 * to the original shooter with the attacker's transform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>中毒Buff</summary>
    public class BuffPoison : BuffBase
    {
        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
            _owner.OnDamage(Mathf.CeilToInt(_buffValue), _info.shoterID, new List<SkillEffect>(), 0, _atker.transform);
        }
    }
}
