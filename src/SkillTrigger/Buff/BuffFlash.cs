/*
 * A blink: the base start records a stack, an end time and an effect at the start point, then the
 * owning client moves the owner to GetFlashPoint and finishes at once.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


namespace SkillTrigger.Buff
{
    public class BuffFlash:BuffBase
    {
        public override void StartLogic()
        {
            base.StartLogic();
            if (_owner.photonView.IsMine)
            {
                _owner.transform.position = GetFlashPoint();
                // Other clients do not finish here; their UpdateLogic ends the buff when
                // effectTime passes, unless it is -1.
                Finish();
            }
        }
        protected override void FxInit()
        {
            _fx = GamePool.instance.GetGO(Info.FxName, true);
            if (_fx != null)
            { 
                // Unlike the base, the effect is not parented to the owner, so it stays at the
                // start point, and it is scaled by _fxBaseScale.
                _fx.transform.localScale = Vector3.one*_fxBaseScale;
                _fx.transform.position = new Vector3(_owner.transform.position.x, _owner.effectObjInPlayerBone.transform.position.y, _owner.transform.position.z);
                _fx.transform.rotation = _owner.characterAni.transform.rotation;
            }
        }
        /// <summary>
        /// Empty, so Finish does not recycle the effect.
        /// </summary>
        protected override void FxOver()
        {

        }
        /// <summary>
        /// The target is _buffValue ahead horizontally. A 0.4-radius sphere cast down from 30 above
        /// tests layers 10 and 16 (1024 + 65536). While it hits, the point steps back 0.4, at most
        /// back to the owner. For example, a blocked 5 m blink tries 4.6, then 4.2.
        /// </summary>
        Vector3 GetFlashPoint()
        {
            float dis = _buffValue;
            Vector3 dir=_owner.effectObjInPlayerAni.transform.forward;
            // Only y is zeroed, with no normalizing, so a tilted forward gives a blink shorter
            // than _buffValue.
            dir.y = 0;
            Vector3 targetPos = _owner.transform.position + dir * dis;
            if (Physics.SphereCast(new Ray(targetPos + new Vector3(0, 30, 0), Vector3.down), 0.4f, 30f, 65536 + 1024))
            {
                bool hasObstacle = true;
                float back = 0;
                do
                {
                    targetPos += -dir * 0.4f;
                    back += 0.4f;
                    hasObstacle = Physics.SphereCast(new Ray(targetPos + new Vector3(0, 30, 0), Vector3.down), 0.4f, 30f, 65536 + 1024);
                } while (hasObstacle && back < dis);
                targetPos = new Vector3(targetPos.x, _owner.transform.position.y, targetPos.z);
            }
            else
            {
                return targetPos;
            }
            return targetPos;
        }
    }
}
