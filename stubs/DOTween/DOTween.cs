// Stand-in for DOTween (DG.Tweening, an asset-store tween engine that no registry serves): DOTween.To and the runner
// that advances every live tween on the engine's frame loop. The runner is a hidden object kept across scene loads,
// made on first use and made again if it was destroyed (its tweens go with it).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenRunner runner;
        private static bool runnerMade;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            Tweener tween = new Tweener();
            tween.startup = () => start = getter();
            tween.apply = e => setter(start + (endValue - start) * e);
            return Add(tween, duration, null);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            Tweener tween = new Tweener();
            tween.startup = () => start = getter();
            tween.apply = e => setter((int)Math.Round(start + (endValue - start) * (double)e));
            return Add(tween, duration, null);
        }

        internal static T Add<T>(T tween, float duration, UnityEngine.Object target) where T : Tween
        {
            if (runner == null)
            {
                if (runnerMade)
                {
                    // The old runner was destroyed (as by a reset of the engine): its tweens stop with it.
                    foreach (Tween old in tweens)
                    {
                        old.active = false;
                    }
                    tweens.Clear();
                }
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
                runnerMade = true;
            }
            tween.duration = duration;
            tween.target = target;
            tween.hasTarget = target != null;
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Advances the live tweens of one update type; tweens made meanwhile start with the next step.</summary>
        internal static void Step(UpdateType updateType, float deltaTime)
        {
            Tween[] current = tweens.ToArray();
            foreach (Tween tween in current)
            {
                if (tween.updateType != updateType || !tween.active)
                {
                    continue;
                }
                try
                {
                    tween.Advance(deltaTime);
                }
                catch (Exception e)
                {
                    // As the library's safe mode does: a tween whose setter or callback fails is dropped and the
                    // others go on.
                    tween.active = false;
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(UpdateType.Normal, Time.deltaTime);
        }

        private void FixedUpdate()
        {
            DOTween.Step(UpdateType.Fixed, Time.fixedDeltaTime);
        }
    }
}
