/*
 * Plays an EasyTween open animation each time the object is enabled, setting its start scale
 * first, and lets callers run a close animation that ends with a callback.
 */
using UnityEngine;

public class ActivateOnEnable : MonoBehaviour
{
	public EasyTween EasyTweenStart;

	void OnEnable()
	{
		if (EasyTweenStart != null)
		{
			if (EasyTweenStart.animationParts.ScalePropetiesAnim.IsScaleEnabled())
			{
				transform.localScale = EasyTweenStart.animationParts.ScalePropetiesAnim.StartScale;
			}
			EasyTweenStart.OpenObjectAnimation();
		}
	}

	public void CloseAnimation(Callback callback)
	{
		if (EasyTweenStart != null)
		{
			// The callback goes into a static slot on UITween.AnimationParts, so it is shared
			// rather than kept per object. When no tween is assigned, the callback is never
			// stored.
			UITween.AnimationParts.OnPlayEnd = callback;
			EasyTweenStart.CloseObjectAnimation();
		}
	}
}
