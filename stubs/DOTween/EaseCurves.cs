// Stand-in for DOTween (DG.Tweening, an asset-store tween engine that no registry serves): the ease curves.
namespace DG.Tweening
{
    internal static class EaseCurves
    {
        private const float BackOvershoot = 1.70158f;

        /// <summary>Eased progress for t in 0..1 (0 at the start, 1 at the end; OutBack passes 1 on the way).</summary>
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutCubic:
                    t = 1f - t;
                    return 1f - t * t * t;
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((BackOvershoot + 1f) * t + BackOvershoot) + 1f;
                default:
                    return t * (2f - t);
            }
        }
    }
}
