// Stand-in for DOTween (DG.Tweening, an asset-store tween engine that no registry serves): the enums the game sets.
namespace DG.Tweening
{
    /// <summary>Ease curves. OutQuad is the curve a tween gets when no SetEase is called.</summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutCubic,
        OutBack
    }

    /// <summary>How a looping tween repeats: Restart runs each loop from the start, Yoyo runs every second loop back.</summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>FastBeyond360 turns through every degree between the start and the end angles, full turns included.</summary>
    public enum RotateMode
    {
        FastBeyond360
    }

    /// <summary>Normal advances in Update by Time.deltaTime, Fixed in FixedUpdate by Time.fixedDeltaTime.</summary>
    public enum UpdateType
    {
        Normal,
        Fixed
    }

    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
