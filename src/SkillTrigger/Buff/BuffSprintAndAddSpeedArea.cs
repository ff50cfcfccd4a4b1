/*
 * A sprint variant whose tick moves the owner along the character model's unflattened forward
 * direction at _buffValue units per second. It also keeps a running distance that wraps back once
 * it passes one unit. Collision handling and the room-wide check at finish come from BuffSprint.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>冲刺Buff</summary>
    public class BuffSprintAndAddSpeedArea : BuffSprint
    {
        private float _moveSpeed;
        private float _moveDis;

        public override void StartLogic()
        {
            float rushSpeed = _buffValue;
            _owner.playerStateNum[(int) PlayerState.Sprint] = 1;
            _owner.Base_RefreshState();
            Physics.IgnoreLayerCollision(LayerManager.LAYER_PLAYER, LayerManager.LAYER_PLAYER, true);
            // BuffSprint.StartLogic sets the same flag and the same collision change again before
            // the base start runs.
            base.StartLogic();
        }

        public override void IntervalTrigger()
        {
            _moveSpeed = Time.deltaTime * _buffValue;
            _moveDis += _moveSpeed;
            // For example, 0.9 plus a 0.3 step gives 1.2, which wraps to 0.2.
            if (_moveDis > 1)
            {
                _moveDis -= 1;
            }

            Vector3 controllerDis = _owner.characterAni.transform.forward * _moveSpeed;
            _owner.characterController.Move(controllerDis);
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int) PlayerState.Sprint] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.Sprint] = 0;
                _owner.Base_RefreshState();
            }

            base.Finish();
        }
    }
}
