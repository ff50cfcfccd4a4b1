/*
 * Plays short DOTween scale pulses on this object's transform, each step starting in the
 * OnComplete of the one before. Every entry point calls AnimStop first, so a repeated press
 * restarts the pulse instead of running two chains at once.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 按钮点击缩放的控制类
/// </summary>
public class BtnScaleMono : MonoBehaviour
{
    Tweener _tweener;
    Tweener _tweener2;
    Tweener _tweener3;

    /// <summary>
    /// 播放缩放动画，时间是0.05+0.05=0.1秒
    /// </summary>
    public void PlayScaleAnim()
    {
        AnimStop();
        // This chain stops at scale 1.2, with no step back to 1, so the object is left enlarged.
        _tweener = transform.DOScale(0.8f, 0.05f).OnComplete(delegate
        {
            _tweener2 = transform.DOScale(1.2f, 0.05f);
        });
    }

    /// <summary>
    /// 播放缩放动画，直接恢复原始大小
    /// </summary>
    public void PlayScaleAnimSmall()
    {
        AnimStop();
        _tweener = transform.DOScale(1f, 0.1f);
    }

    public void PlayScaleItemAnim()
    {
        AnimStop();
        // Takes 0.05 + 0.05 + 0.1 = 0.2 seconds: down to 0.8, up to 1.2, then back to 1.
        _tweener = transform.DOScale(0.8f, 0.05f).OnComplete(delegate
        {
            _tweener2 = transform.DOScale(1.2f, 0.05f).OnComplete(delegate
            {
                _tweener3 = transform.DOScale(1f, 0.1f);
            });
        });
    }

    /// <summary>
    /// 播放缩放动画，时间是0.05+0.05+0.1=0.2秒
    /// </summary>
    public void PlayScaleAnim_Battle()
    {
        AnimStop();
        _tweener = transform.DOScale(0.8f, 0.05f).OnComplete(delegate
        {
            _tweener2 = transform.DOScale(1.1f, 0.05f).OnComplete(delegate
            {
                _tweener3 = transform.DOScale(1f, 0.1f);
            });
        });
    }

    /// <summary>
    /// Kill leaves the scale where the interrupted step had reached, and the next tween starts from
    /// that value.
    /// </summary>
    void AnimStop()
    {
        if (_tweener != null)
        {
            _tweener.Kill();
        }

        if (_tweener2 != null)
        {
            _tweener2.Kill();
        }

        if (_tweener3 != null)
        {
            _tweener3.Kill();
        }
    }
}
