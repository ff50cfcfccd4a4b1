// Stand-in for DOTween (DG.Tweening, an asset-store tween engine that no registry serves): control calls on a tween.
// As in the library, they may be called on a null tween and then do nothing.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete it first jumps to its end value and runs OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.Stop(complete);
            }
        }

        /// <summary>True while the tween runs (its delay included) and has neither completed nor been killed.</summary>
        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.Running();
        }
    }
}
