/*
 * A trigger zone that teleports the locally owned player once that player has stayed inside it for
 * triggerTime seconds. Entering starts a per-owner timer in stayTimeDic. Each physics step inside
 * adds Time.deltaTime to it and updates a progress slider. Leaving discards the timer and the
 * slider. When the timer completes, the zone picks a destination with GetTargetPos, sends a
 * position-change RPC to all clients, and starts a coroutine that sends a hit-effect RPC 0.3
 * seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChronosphereSystem : MonoBehaviour
{
    /// <summary>
    /// Offsets the slider id as 1200 + ItemIndex, so with the default of 1 this zone drives slider
    /// 1201; zones with different ItemIndex values get separate sliders.
    /// </summary>
    public int ItemIndex = 1;
    public List<Transform> targetPosList = new List<Transform>();
    /// <summary>
    /// Picks a point at the zone's own height: a random entry of targetPosList, or, when the list
    /// is empty, a random spot within ±15 on x and z. It then returns the player's position shifted
    /// by the offset from the zone's centre to that point. Example: zone at (0,0,0), target
    /// (10,0,5), player at (1,0,1) gives (11,0,6).
    /// </summary>
    public Vector3 GetTargetPos(PlayerCtrl pc)
    {
        Vector3 targetPosVec = Vector3.zero;
        if (targetPosList.Count > 0)
        {
            // The integer overload of Random.Range excludes its maximum, so the index stays within
            // 0..Count-1.
            int posindex = UnityEngine.Random.Range(0, targetPosList.Count);
            targetPosVec = new Vector3(targetPosList[posindex].position.x, transform.position.y, targetPosList[posindex].position.z);
        }
        else
        {
            targetPosVec = new Vector3(UnityEngine.Random.Range(-15.0f, 15.0f), transform.position.y, UnityEngine.Random.Range(-15.0f, 15.0f));
        }
        // Because targetPosVec takes the zone's own y, this offset has zero y and the player keeps
        // their height.
        Vector3 tempM = targetPosVec - transform.position;
        return pc.transform.position + tempM;
    }
    public float triggerTime = 2f;
    /// <summary>
    /// Seconds each player has spent inside, keyed by OwnerID; an entry exists only between entry
    /// and either exit or teleport.
    /// </summary>
    private Dictionary<string, float> stayTimeDic = new Dictionary<string, float>();
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ctrl = other.GetComponent<PlayerCtrl>();
            // Only players whose photonView IsMine are timed, so each client counts only for its
            // own player and the RPCs are sent once per teleport.
            if (ctrl == null || !ctrl.photonView.IsMine)
            {
                return;
            }
            // Re-entering always restarts the count at zero.
            if (stayTimeDic.ContainsKey(ctrl.OwnerID))
            {
                stayTimeDic[ctrl.OwnerID] = 0;
            }
            else
            {
                stayTimeDic.Add(ctrl.OwnerID, 0);
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ctrl = other.GetComponent<PlayerCtrl>();
            if (ctrl == null || !ctrl.photonView.IsMine)
            {
                return;
            }

            // If there is no entry (no Enter seen, or already teleported), staying does nothing
            // until the player exits and enters again.
            if (stayTimeDic.ContainsKey(ctrl.OwnerID))
            {
                stayTimeDic[ctrl.OwnerID] += Time.deltaTime;
                if (ctrl.OwnerID == PlayerCtrl.LocalPlayerInstance.OwnerID)
                {
                    // The progress value is the elapsed fraction; for example 1.0 s of a 2 s
                    // triggerTime gives 0.5.
                    SliderBarManager.instance.UpdateSlider(1200 + ItemIndex,
                        transform,
                        stayTimeDic[ctrl.OwnerID] / triggerTime,
                        null, SliderBarType.ColorfulOpen);
                }
                // While CanMove is false the timer keeps growing past triggerTime, so the teleport
                // fires on the first step in which the player can move again.
                if (ctrl.CanMove && stayTimeDic[ctrl.OwnerID] >= triggerTime)
                {
                    // Removing the entry before the RPC stops a second teleport on later steps
                    // while the player is still inside the trigger.
                    stayTimeDic.Remove(ctrl.OwnerID);
                    if (ctrl.OwnerID == PlayerCtrl.LocalPlayerInstance.OwnerID)
                    {
                        SliderBarManager.instance.RecycleSlider(1200 + ItemIndex, SliderBarType.ColorfulOpen);
                    }
                    // The destination is computed once on this client and the same position is
                    // sent to all clients.
                    ctrl.photonView.RPC("RPC_ChangePos", Photon.Pun.RpcTarget.All, GetTargetPos(ctrl), false);
                    StartCoroutine(DelayEffect(ctrl));
                    if (GameDataManager.GuideLevel < 2)
                    {
                        MyGameManager.Instance.SetGuideStep(1, 1);
                    }
                }
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl ctrl = other.GetComponent<PlayerCtrl>();
            if (ctrl == null || !ctrl.photonView.IsMine)
            {
                return;
            }
            if (stayTimeDic.ContainsKey(ctrl.OwnerID))
            {
                stayTimeDic.Remove(ctrl.OwnerID);
                if (ctrl.OwnerID == PlayerCtrl.LocalPlayerInstance.OwnerID)
                {
                    SliderBarManager.instance.RecycleSlider(1200 + ItemIndex, SliderBarType.ColorfulOpen);
                }
            }
        }
    }
    [Beebyte.Obfuscator.SkipRenameAttribute]
    IEnumerator DelayEffect(PlayerCtrl pc)
    {
        // The player's position is read after the delay, so the effect appears where the player is
        // 0.3 seconds after the teleport RPC.
        yield return new WaitForSeconds(0.3f);
        pc.photonView.RPC("RPC_HitEffectShow", Photon.Pun.RpcTarget.All, pc.transform.position, HitPoolType.Chronosphere, pc.OwnerID, -1);
    }
}
