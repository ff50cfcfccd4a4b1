/*
 * Pulls the owner toward info.targetPos at its own height. Start sets the Haul flag only if the
 * owner can move or has Move2, and finishes at once otherwise. Each tick moves the owner, and
 * Finish clears the flag.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    public class BuffHaul:BuffBase
    {
        private Vector3 _targetPos;
        RaycastHit _hit;
        Vector3 _dir;

        public override void StartLogic()
        {
            base.StartLogic();
            if (_owner.CanMove||_owner.playerStateNum[(int)PlayerState.Move2]>0)
            {
                // Haul is set to 1 rather than counted, so overlapping hauls share one flag.
                _owner.playerStateNum[(int)PlayerState.Haul] = 1;
                _targetPos = _info.targetPos;
                _targetPos.y = _owner.transform.position.y;
            }
            else
            {
                Finish();
            }
        }
        public override void IntervalTrigger()
        {
            base.IntervalTrigger();

            // A zero target is treated as no target.
            if (_targetPos != Vector3.zero && !_owner.HasDead)//飞到目标位置
            {
                _dir = (_targetPos - _owner.transform.position).normalized;
                _dir.y = 0;
                // The step length is _buffValue × deltaTime, for example 20 × 0.02 = 0.4.
                Vector3 targetPos = _owner.transform.position + _dir * _buffValue * Time.deltaTime;
                if (Physics.Raycast(new Ray(_owner.transform.position, _dir), out _hit, 1f, 1 << LayerMask.NameToLayer("Wall")))
                {
                    // A Wall within 1 ahead stops the owner 1 back from the hit point along the
                    // pull direction.
                    _owner.transform.position = _hit.point - _dir*1;
                    Finish();

                }
                else if(Vector3.Distance(targetPos,_targetPos)<_buffValue*Time.deltaTime)
                {
                    _owner.transform.position = _targetPos;
                    Finish();
                }
                else
                {
                    _owner.transform.position = targetPos;
                }

            }
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int)PlayerState.Haul] > 0)
            {
                _owner.playerStateNum[(int)PlayerState.Haul] = 0;
            }
            base.Finish();
        }
    }
}
