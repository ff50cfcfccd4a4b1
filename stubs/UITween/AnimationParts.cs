// Stand-in for the UI Tween asset (an asset-store package no registry serves; its IAniamtionPartProxy is in
// src/UITween/): the animation settings and state of an EasyTween. The asset's inspector values are not here, so an
// EasyTween scales in from zero to full size when it opens and back to zero when it closes.
using System;
using UnityEngine;

namespace UITween
{
    [Serializable]
    public class AnimationParts : IAniamtionPartProxy
    {
        /// <summary>Called when an open or close animation ends, then cleared; set before the animation it waits on.</summary>
        public static Callback OnPlayEnd;

        public ScalePropetiesAnim ScalePropetiesAnim = new ScalePropetiesAnim();

        private float animationDuration = 0.5f;
        private bool opened;

        public bool IsObjectOpened()
        {
            return opened;
        }

        public void ChangeStatus()
        {
            opened = !opened;
        }

        /// <summary>Duration in seconds.</summary>
        public void SetAniamtioDuration(float duration)
        {
            animationDuration = duration;
        }

        public float GetAnimationDuration()
        {
            return animationDuration;
        }

        internal static void PlayEnd()
        {
            Callback callback = OnPlayEnd;
            OnPlayEnd = null;
            if (callback != null)
            {
                callback();
            }
        }
    }

    [Serializable]
    public class ScalePropetiesAnim
    {
        public bool ScaleEnabled = true;
        /// <summary>The scale a closed object has: closing scales to it, opening starts from wherever the object is.</summary>
        public Vector3 StartScale = Vector3.zero;
        /// <summary>The scale an open object has.</summary>
        public Vector3 EndScale = Vector3.one;

        public bool IsScaleEnabled()
        {
            return ScaleEnabled;
        }
    }
}
