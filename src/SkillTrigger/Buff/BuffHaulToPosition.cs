/*
 * Pulls the owner toward a fixed ground point. StartLogic accepts the pull only when the owner can
 * move or has a Vacuum count; it then marks the HaulToPosition state and flattens the target to
 * the owner's current height. IntervalTrigger steps the owner toward that point until the next
 * step would come within one unit of it. Finish removes any Invincible buff on the owner and
 * clears the state.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>  将玩家拉到指定位置(方向拉) </summary>
    public class BuffHaulToPosition : BuffBase
    {
        private bool _hasWall;
        /// <summary>
        /// IntervalTrigger does nothing while this is Vector3.zero, which is the case when
        /// StartLogic refused the pull and also for a real target at the world origin.
        /// </summary>
        private Vector3 _targetPos;

        private Vector3 _dir;
        private RaycastHit _hit;

        public override void StartLogic()
        {
            base.StartLogic();
            //施法者修改状态为无敌状态
            if (_owner.CanMove || _owner.playerStateNum[(int) PlayerState.Vacuum] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.HaulToPosition] = 1;
                _targetPos = _info.targetPos;
                // The target takes the owner's height so that the step direction and the one-unit
                // distance test stay horizontal.
                _targetPos = new Vector3(_targetPos.x, _owner.transform.position.y, _targetPos.z);
            }
            else
            {
                Finish();
            }
        }

        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
            if (_targetPos != Vector3.zero)
            {
                if (!_owner.HasDead)
                {
                    _dir = (_targetPos - _owner.transform.position).normalized;
                    _dir.y = 0f;
                    // Example: _buffValue 10 and deltaTime 0.02 give a 0.2-unit step, so a target
                    // 5 units away is reached in about 20 calls.
                    var v3 = _owner.transform.position + _dir * _buffValue * Time.deltaTime;

                    // When the next step would land within one unit, a ray is cast from the target
                    // one unit back toward the owner against the Wall layer. On a hit the owner is
                    // placed on the target; otherwise the pull ends where the owner stands.
                    if (Vector3.Distance(v3, _targetPos) < 1)
                    {
                        if (Physics.Raycast(new Ray(_targetPos, -_dir), out _hit, 1f,
                            1 << LayerMask.NameToLayer("Wall")))
                        {
                            _owner.transform.position = _targetPos;
                            Finish();
                        }
                        else
                        {
                            Finish();
                        }
                    }
                    else
                    {
                        _owner.transform.position = v3;
                    }
                }
            }
        }

        public override void Finish()
        {
            _owner.BuffManager.RemoveBuffByType(SkillEffectType.Invincible);
            if (_owner.playerStateNum[(int) PlayerState.HaulToPosition] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.HaulToPosition] = 0;
            }

            base.Finish();
        }
    }
}
