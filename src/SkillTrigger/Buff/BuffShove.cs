/*
 * Pushes the owner straight away from the attacker. StartLogic sets the Shoving flag and records
 * the horizontal direction from the attacker to the owner. Each interval tick turns the owner's
 * walking direction that way and moves the owner through the character controller; if the owner is
 * dead, the tick finishes the buff instead.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>推离Buff</summary>
    public class BuffShove : BuffBase
    {
        protected Vector3 dirV3 = Vector3.zero;

        public override void StartLogic()
        {
            _owner.playerStateNum[(int) PlayerState.Shoving] = 1;
            _owner.Base_RefreshState();

            var ownerPos = _owner.transform.position;
            // The attacker's height is replaced with the owner's so that the push stays
            // horizontal; for example, owner (5,0,0) and attacker (2,3,0) give direction (3,0,0).
            var atkerPos = new Vector3(_atker.transform.position.x, _owner.transform.position.y,
                _atker.transform.position.z);
            dirV3 = ownerPos - atkerPos;
            base.StartLogic();
        }

        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
            _owner.ResetLastDir();
            _owner.WalkingDir_T.rotation = Quaternion.LookRotation(dirV3);
            if (!_owner.HasDead)
            {
                var controllerDis = _owner.WalkingDir_T.forward * Time.deltaTime * _buffValue;
                // While the owner has a Vacuum count, it is turned but not moved.
                if (_owner.playerStateNum[(int) PlayerState.Vacuum] <= 0)
                {
                    _owner.characterController.Move(controllerDis);
                }
            }
            else
            {
                Finish();
            }
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int) PlayerState.Shoving] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.Shoving] = 0;
                _owner.Base_RefreshState();
            }

            base.Finish();
        }
    }
}
