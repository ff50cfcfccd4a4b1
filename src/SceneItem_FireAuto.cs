/*
 * Shows a flame object for activeTime seconds of real time each time the item is activated. There
 * is no capture step, and closing does nothing. Activation also hands the triggering player's ID
 * to the shared trigger as its damage source.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Photon.Pun;

/// <summary>
/// 自动火焰
/// </summary>
public class SceneItem_FireAuto : SceneItemSystemBase
{
    public Transform autoActive_T;
    private float activeEndTime;
    public float activeTime = 1;

    public override void SceneItemAction(string triggerOwnerID)
    {
        base.SceneItemAction(triggerOwnerID);
        // With activeTime 1, the object hides on the first frame after one second. A repeat
        // activation also extends the end time for a loop that is already running.
        activeEndTime = Time.realtimeSinceStartup + activeTime;
        SI_Trigger.triOwnerID = triggerOwnerID;
        StartCoroutine(ActionIE());
    }

    IEnumerator ActionIE()
    {
        autoActive_T.gameObject.SetActive(true);
        while (Time.realtimeSinceStartup <= activeEndTime)
        {
            yield return new WaitForEndOfFrame();
        }
        autoActive_T.gameObject.SetActive(false);
    }

    public override void SceneItemClose()
    {
    }

    public override void SceneItemReady()
    {
        base.SceneItemReady();
    }
}
