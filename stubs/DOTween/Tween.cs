// Stand-in for DOTween (DG.Tweening, an asset-store tween engine that no registry serves): a running tween.
// The runner (DOTween.cs) advances it each frame; it reads its start value once its delay is over, sets the eased
// value each step, calls OnUpdate after each step and OnComplete once after the last loop's final value.
using System;

namespace DG.Tweening
{
    public class Tween
    {
        internal float duration;
        internal float delay;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal UpdateType updateType = UpdateType.Normal;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        /// <summary>The object a shortcut animates; once it is destroyed the tween stops. Null for DOTween.To.</summary>
        internal UnityEngine.Object target;
        internal bool hasTarget;

        /// <summary>Reads the start value (once the delay is over).</summary>
        internal Action startup;
        /// <summary>Sets the value for an eased progress (0 start, 1 end).</summary>
        internal Action<float> apply;

        internal bool active = true;
        private bool started;
        private float delayElapsed;
        private float position;
        private int completedLoops;

        internal bool TargetLost
        {
            get { return hasTarget && target == null; }
        }

        internal void Advance(float deltaTime)
        {
            if (!active)
            {
                return;
            }
            if (TargetLost)
            {
                active = false;
                return;
            }
            if (!started)
            {
                if (delayElapsed + deltaTime < delay)
                {
                    delayElapsed += deltaTime;
                    return;
                }
                deltaTime -= delay - delayElapsed;
                delayElapsed = delay;
                started = true;
                startup();
            }

            position += deltaTime;
            bool finished = false;
            while (position >= duration)
            {
                if (loops >= 0 && completedLoops + 1 >= loops)
                {
                    finished = true;
                    break;
                }
                if (duration <= 0f)
                {
                    position = 0f;
                    break;
                }
                position -= duration;
                completedLoops++;
            }

            if (finished)
            {
                ApplyEnd();
                active = false;
                if (onUpdate != null)
                {
                    onUpdate();
                }
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            float t = duration > 0f ? position / duration : 1f;
            bool backward = loopType == LoopType.Yoyo && completedLoops % 2 == 1;
            apply(EaseCurves.Evaluate(ease, backward ? 1f - t : t));
            if (onUpdate != null)
            {
                onUpdate();
            }
        }

        /// <summary>Sets the value the last loop ends on: the end value, or the start after a Yoyo loop that ran back.</summary>
        private void ApplyEnd()
        {
            bool backward = loopType == LoopType.Yoyo && (loops - 1) % 2 == 1;
            apply(backward ? 0f : 1f);
        }

        internal void Stop(bool complete)
        {
            if (!active)
            {
                return;
            }
            active = false;
            if (!complete || loops < 0 || TargetLost)
            {
                return;
            }
            if (!started)
            {
                started = true;
                startup();
            }
            ApplyEnd();
            if (onComplete != null)
            {
                onComplete();
            }
        }

        internal bool Running()
        {
            return active && !TargetLost;
        }
    }

    /// <summary>A tween of one value (DOTween.To and the single-value shortcuts).</summary>
    public class Tweener : Tween
    {
    }

    /// <summary>A tween made of several moves at once (DOJump: the move to the end and the jumps).</summary>
    public class Sequence : Tween
    {
    }
}
