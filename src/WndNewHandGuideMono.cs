/*
 * Holds only the Animator that plays the guide hand gesture.
 */
using UnityEngine;
using UnityEngine.UI;

public class WndNewHandGuideMono : BaseMono
{
    /// <summary>
    /// 新手引导指示的手势Ani（上下摇摆）
    /// </summary>
    public Animator GuideAnimator;


}
