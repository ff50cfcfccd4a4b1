/*
 * Dashes the owner forward along the character model's facing. StartLogic sets the Sprint flag and
 * disables player-to-player collisions, and each interval tick moves the owner through its
 * character controller. Finish clears the flag and then scans every player in the room before
 * deciding whether to restore collisions.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    /// <summary>冲刺Buff</summary>
    public class BuffSprint : BuffBase
    {
        public override void StartLogic()
        {
            float rushSpeed = _buffValue;
            _owner.playerStateNum[(int) PlayerState.Sprint] = 1;
            _owner.Base_RefreshState();
            // Turns off collisions within layer 12 for the whole world while sprinting; Finish
            // turns them back on once no character in the room sprints, even if a jump is active.
            Physics.IgnoreLayerCollision(LayerManager.LAYER_PLAYER, LayerManager.LAYER_PLAYER, true);
            base.StartLogic();
        }

        public override void IntervalTrigger()
        {
            base.IntervalTrigger();
            Vector3 dir = _owner.characterAni.transform.forward;
            dir.y = 0;
            // The distance per tick is deltaTime times _buffValue; for example, 0.02 × 15 = 0.3
            // units.
            Vector3 controllerDis = dir * Time.deltaTime * _buffValue;
            _owner.characterController.Move(controllerDis);
        }

        public override void Finish()
        {
            if (_owner.playerStateNum[(int) PlayerState.Sprint] > 0)
            {
                _owner.playerStateNum[(int) PlayerState.Sprint] = 0;
                _owner.Base_RefreshState();
            }

            bool sprinting = false;
            // Entries with a null BaseCtrl count as not sprinting. This owner's flag was cleared
            // just above, so it cannot keep collisions off.
            foreach (PlayerPrivateData data in RoomDataManager.instance.GetAllPlayerData())
            {
                sprinting |= data.BaseCtrl != null && data.BaseCtrl.playerStateNum[(int) PlayerState.Sprint] > 0;
            }
            if (!sprinting)
            {
                Physics.IgnoreLayerCollision(LayerManager.LAYER_PLAYER, LayerManager.LAYER_PLAYER, false);
            }
            base.Finish();
        }
    }
}
