// Stand-in for DOTween (DG.Tweening, an asset-store tween engine that no registry serves): the Transform shortcuts.
// Each reads its start value when it starts and stops once its transform is destroyed.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            Tweener tween = new Tweener();
            tween.startup = () => start = target.localScale;
            tween.apply = e => target.localScale = Lerp(start, endValue, e);
            return DOTween.Add(tween, duration, target);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            Tweener tween = new Tweener();
            tween.startup = () => start = target.position;
            tween.apply = e => target.position = Lerp(start, endValue, e);
            return DOTween.Add(tween, duration, target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            Tweener tween = new Tweener();
            tween.startup = () => start = target.position.y;
            tween.apply = e =>
            {
                Vector3 position = target.position;
                position.y = start + (endValue - start) * e;
                target.position = position;
            };
            return DOTween.Add(tween, duration, target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            Tweener tween = new Tweener();
            tween.startup = () => start = target.localPosition;
            tween.apply = e => target.localPosition = Lerp(start, endValue, e);
            return DOTween.Add(tween, duration, target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            Tweener tween = new Tweener();
            tween.startup = () => start = target.localPosition.y;
            tween.apply = e =>
            {
                Vector3 position = target.localPosition;
                position.y = start + (endValue - start) * e;
                target.localPosition = position;
            };
            return DOTween.Add(tween, duration, target);
        }

        /// <summary>Turns from the current euler angles to endValue, through every degree between them.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 start = Vector3.zero;
            Tweener tween = new Tweener();
            tween.startup = () => start = target.eulerAngles;
            tween.apply = e => target.rotation = Quaternion.Euler(Lerp(start, endValue, e));
            return DOTween.Add(tween, duration, target);
        }

        /// <summary>
        /// Moves to endValue while jumping numJumps times, each jump rising jumpPower above the straight path
        /// (a parabola: quadratic out on the way up, quadratic in on the way down).
        /// </summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1)
            {
                numJumps = 1;
            }
            Vector3 start = Vector3.zero;
            Sequence tween = new Sequence();
            tween.startup = () => start = target.position;
            tween.apply = e =>
            {
                Vector3 position = Lerp(start, endValue, e);
                if (e > 0f && e < 1f)
                {
                    float phase = e * numJumps;
                    phase -= Mathf.Floor(phase);
                    float arc = 2f * phase - 1f;
                    position.y += jumpPower * (1f - arc * arc);
                }
                target.position = snapping ? Snap(position) : position;
            };
            return DOTween.Add(tween, duration, target);
        }

        /// <summary>
        /// Shakes the local position around where it starts: vibrato shakes a second in the XY plane, each turned
        /// back from the last by up to randomness degrees off the opposite way, growing weaker towards the end when
        /// fadeOut is set, and ends back on the start position.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            int shakes = Mathf.Max(2, Mathf.RoundToInt(vibrato * duration));
            Vector3[] offsets = new Vector3[shakes];
            float angle = Random.Range(0f, 360f);
            for (int i = 0; i < shakes - 1; i++)
            {
                if (i > 0)
                {
                    angle += 180f + Random.Range(-randomness, randomness);
                }
                float power = fadeOut ? strength * (shakes - i) / shakes : strength;
                float radians = angle * Mathf.Deg2Rad;
                offsets[i] = new Vector3(Mathf.Cos(radians), Mathf.Sin(radians), 0f) * power;
            }

            Vector3 start = Vector3.zero;
            Tweener tween = new Tweener();
            tween.ease = Ease.Linear;
            tween.startup = () => start = target.localPosition;
            tween.apply = e =>
            {
                float step = Mathf.Clamp01(e) * shakes;
                int index = Mathf.Min((int)step, shakes - 1);
                Vector3 offset = Lerp(index == 0 ? Vector3.zero : offsets[index - 1], offsets[index], step - index);
                Vector3 position = start + offset;
                target.localPosition = snapping ? Snap(position) : position;
            };
            return DOTween.Add(tween, duration, target);
        }

        private static Vector3 Lerp(Vector3 from, Vector3 to, float t)
        {
            return from + (to - from) * t;
        }

        private static Vector3 Snap(Vector3 value)
        {
            return new Vector3(Mathf.Round(value.x), Mathf.Round(value.y), Mathf.Round(value.z));
        }
    }
}
