/*
 * Knockback buff that pushes its owner away from the hit point along a decaying speed curve, and
 * pushes harder as stacks are added. StartLogic sets the direction, strength and curve.
 * IntervalTrigger then moves the character controller each call, with a downward component, until
 * the curve reaches zero or the owner dies. The hit effect object is cached on the PlayerCtrl and
 * reused.
 */
using UnityEngine;

namespace SkillTrigger.Buff
{
    public class BuffWarlockShove : BuffShove
    {
        protected float _remainTime;
        protected float _dropSpeed;

        protected float _flyTime;
        protected AnimationCurve _curve;

        protected float height = 3;
        protected float jiansu = -16f;

        public BuffWarlockShove() : base()
        {

        }

        public override void StartLogic()
        {
            base.StartLogic();
            // Robot attackers scale strength by 0.5 plus 0.1 per AI level; level 3 gives 0.8.
            _info.effectValue *= _atker.isRobot ? 0.5f + _atker.AiLevel * 0.1f : 1f;
            Vector3 targetPos = _info.targetPos;
            targetPos.y = _owner.transform.position.y;
            Vector3 myPos = new Vector3(_owner.transform.position.x, _owner.transform.position.y, _owner.transform.position.z);
            dirV3 = (myPos - targetPos).normalized;
            // Strength is capped at 24, both here and when stacks are added.
            _buffValue = Mathf.Min(_info.effectValue, 24);

            if (GameDataManager.RoomType == RoomType.LavaGuide)
            {
                _buffValue = 12;
            }
            jiansu = -1 * _buffValue / _info.effectTime;
            _remainTime = _info.effectTime;
            _dropSpeed = -5f;
            _curve = new AnimationCurve();
            // Full speed holds for the first 20% of effect time, then falls to half at 40%, a
            // fifth at 60% and zero at the end.
            _curve.AddKey(0, _buffValue);
            _curve.AddKey(0.2f, _buffValue);
            _curve.AddKey(0.4f, _buffValue * 0.5f);
            _curve.AddKey(0.6f, _buffValue * 0.2f);
            _curve.AddKey(1, 0);
        }

        protected override void FxInit()
        {
            // The owner must be a PlayerCtrl, or the as-cast gives null. The first shove stores
            // its effect on the player, later shoves reactivate that object, and FxOver only hides
            // it.
            if ((_owner as PlayerCtrl).HitBackFx == null)
            {
                base.FxInit();
                (_owner as PlayerCtrl).HitBackFx = _fx;
            }
            else
            {
                _fx = (_owner as PlayerCtrl).HitBackFx;
                _fx.SetActive(true);
            }
        }

        protected override void FxOver()
        {
            if (_fx != null)
            {
                _fx.SetActive(false);
            }
        }

        public override void RefreshSuperposition()
        {
            if (_curSuperpositionCount < Info.SuperpositionMax)
            {
                _curSuperpositionCount += 1;
                // Stacks multiply the base strength up to 24: effectValue 10 gives 10, 20, then
                // 24. Resetting _flyTime replays the curve from full speed.
                _buffValue = Mathf.Min(_info.effectValue * _curSuperpositionCount, 24);
                _curve = new AnimationCurve();
                _curve.AddKey(0, _buffValue);
                _curve.AddKey(0.2f, _buffValue);
                _curve.AddKey(0.4f, _buffValue * 0.5f);
                _curve.AddKey(0.6f, _buffValue * 0.2f);
                _curve.AddKey(1, 0);
            }
            _flyTime = 0;
            RefreshTime();
        }

        public override void IntervalTrigger()
        {
            _remainTime -= _info.effectInterval;
            _owner.ResetLastDir();
            if (!_owner.HasDead)
            {
                // _flyTime grows by fixedDeltaTime per call, so the push lasts effectTime only if
                // calls come once per fixed step.
                float v = _curve.Evaluate(_flyTime / _info.effectTime);
                Vector3 moveDir = dirV3 * v * Time.fixedDeltaTime;
                moveDir.y = 0;
                _flyTime += Time.fixedDeltaTime;
                // Movement is skipped while the owner's Shoving counter is positive, but the curve
                // still advances.
                if (_owner.playerStateNum[(int)PlayerState.Shoving] <= 0)
                {
                    _owner.characterController.Move(moveDir + Vector3.up * _dropSpeed * Time.fixedDeltaTime);
                }
                // The curve is 0 only at its end, so the buff finishes when _flyTime reaches
                // effectTime.
                if (v <= 0)
                {
                    Finish();
                }
            }
            else
            {
                Finish();
            }
        }
    }
}
