/*
 * Changes movement speed by a percentage through the shared property addition. A negative value
 * counts as a slowdown state and a positive one as a speed-up state, while zero touches neither
 * counter. Finish applies the same sign test, so the counter it lowers matches the one raised at
 * start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace SkillTrigger.Buff
{
    /// <summary>游戏内玩家/怪物的移动/减速效果</summary>
    public class BuffSpeedChange : BuffPropertyBase
    {
        public override void StartLogic()
        {
            _addition = new BufferAddition();
            _additionOnce = new BufferAddition();
            _addition.PlayerSpeedPer = _buffValue;
            _additionOnce.PlayerSpeedPer = _buffValue;
            if (_buffValue < 0)
            {
                _owner.playerStateNum[(int) PlayerState.EffectSeftDeceleration]++;
            }
            else if (_buffValue > 0)
            {
                _owner.playerStateNum[(int) PlayerState.EffectSelfSpeed]++;
            }

            base.StartLogic();
        }

        protected override void FxInit()
        {
            _fx = GamePool.instance.GetGO(Info.FxName, true);
            if (_fx != null)
            {
                _fx.transform.SetParent(_owner.effectObj.transform);
                _fx.transform.localScale = Vector3.one * _fxBaseScale;
                // The effect is parented to the owner's effect object, placed under the owner's x
                // and z at a fixed height of 0.2, and turned to face the way the character model
                // faces.
                _fx.transform.position = new Vector3(_owner.transform.position.x, 0.2f,
                    _owner.transform.position.z);
                _fx.transform.rotation = _owner.characterAni.transform.rotation;
            }
        }

        public override void Finish()
        {
            base.Finish();
            if (_buffValue < 0)
            {
                _owner.playerStateNum[(int) PlayerState.EffectSeftDeceleration]--;
            }
            else if (_buffValue > 0)
            {
                _owner.playerStateNum[(int) PlayerState.EffectSelfSpeed]--;
            }
        }
    }
}
