/*
 * Hit counters for projectiles: GetHitResult uses up one hit per call and reports whether the
 * object may keep going, with -1 meaning unlimited. Subclasses hook HitEvent, which runs only on
 * counted hits.
 */
using UnityEngine;

namespace SkillTrigger.HitParam
{
    public class HitParamBase
    {
        protected int _count;
        protected GameObject _fx;
        public HitParamBase(GameObject fx, int count)
        {
            this._count = count;
            this._fx = fx;
        }
        /// <summary>
        /// With count 2, the calls return true and then false. A count of 0 or below, other than
        /// -1, returns false without calling HitEvent, and -1 always returns true without calling
        /// it.
        /// </summary>
        public bool GetHitResult()
        {
            if (_count > 0)
            {
                _count--;
                HitEvent();
                if (_count <= 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (_count == -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        protected virtual void HitEvent()
        { }
    }
    /// <summary>
    /// 穿过
    /// </summary>
    public class HitParamCross : HitParamBase
    {
        public HitParamCross(GameObject fx, int count) : base(fx, count) { }
    }
    /// <summary>
    /// 反弹
    /// </summary>
    public class HitParamReflect : HitParamBase
    {
        public HitParamReflect(GameObject fx, int count) : base(fx, count) { }
        protected override void HitEvent()
        {
        }
    }
}
