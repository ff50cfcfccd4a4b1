/*
 * Hides its whole root object after a set number of plays and passes guide messages to the local
 * player's AI component.
 */
using UnityEngine;

public class HandGuide : MonoBehaviour {

    public int PlayTimes = 2;
    private int _playTime = 1;

    private void OnEnable()
    {
        // Each enabling restarts the count, so with PlayTimes at 2 the second PlayEnd call hides
        // the root.
        _playTime = 0;
    }

    public void PlayEnd()
    {
        _playTime++;
        if (_playTime >= PlayTimes)
        {
            transform.root.gameObject.SetActive(false);
        }
    }

    public void UseSkill()
    {
        PlayerCtrl.LocalPlayerInstance.AiComponent.ReceiveGuideMsg = 2;
    }
    public void HandMoveStart()
    {
        PlayerCtrl.LocalPlayerInstance.AiComponent.ReceiveGuideMsg = 1;
    }

    public void HandMoveEnd()
    {
        PlayerCtrl.LocalPlayerInstance.AiComponent.ReceiveGuideMsg = 3;
    }

    public void HandMoveEnd2()
    {
        PlayerCtrl.LocalPlayerInstance.Hp.ShowCdFx(false);
    }
}
