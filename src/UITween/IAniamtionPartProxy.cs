/*
 * Contract for an animated part: an opened check, a status change, and getting and setting the
 * duration.
 */
namespace UITween
{
    public interface IAniamtionPartProxy
    {
        bool IsObjectOpened();

        void ChangeStatus();

        void SetAniamtioDuration(float duration);

        float GetAnimationDuration();
    }
}
