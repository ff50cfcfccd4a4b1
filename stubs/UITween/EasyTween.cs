// Stand-in for the UI Tween asset's EasyTween (an asset-store package no registry serves): opens and closes the
// object it sits on. Opening shows the object and plays the open animation; closing plays the close animation and
// hides the object. Either signals its end through UITween.AnimationParts.OnPlayEnd. The timing runs on DOTween's
// runner, so hiding the object does not stop it.
using DG.Tweening;
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    public UITween.AnimationParts animationParts = new UITween.AnimationParts();

    private Tweener animationTween;

    public void OpenObjectAnimation()
    {
        gameObject.SetActive(true);
        Play(true);
    }

    public void CloseObjectAnimation()
    {
        Play(false);
    }

    public void SetAnimatioDuration(float duration)
    {
        animationParts.SetAniamtioDuration(duration);
    }

    private void Play(bool open)
    {
        animationTween.Kill();
        if (animationParts.IsObjectOpened() != open)
        {
            animationParts.ChangeStatus();
        }

        UITween.ScalePropetiesAnim scale = animationParts.ScalePropetiesAnim;
        Vector3 from = transform.localScale;
        Vector3 to = open ? scale.EndScale : scale.StartScale;
        float progress = 0f;
        animationTween = DOTween.To(() => progress, x =>
        {
            progress = x;
            if (this != null && scale.IsScaleEnabled())
            {
                transform.localScale = from + (to - from) * x;
            }
        }, 1f, animationParts.GetAnimationDuration()).OnComplete(() =>
        {
            if (this == null)
            {
                return;
            }
            if (!open)
            {
                gameObject.SetActive(false);
            }
            UITween.AnimationParts.PlayEnd();
        });
    }
}
