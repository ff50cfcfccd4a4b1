/*
 * Guide variant of the normal manager that takes over its static instance and forwards guide steps
 * to an animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyGameMgr_Extensions_LavaGuide : MyGameMgr_Extensions_Normal {

    private void Awake()
    {
        MyGameMgr_Extensions_Normal.instance = this;
    }

    public void SetStep(int step)
    {
        WndNewHandGuide.Instance.mono.GuideAnimator.SetInteger("step", step);
    }
}
