/*
 * Runs a capturable tower. After a one-second start delay it opens or closes depending on the
 * cooldown GameMaster holds for its key. While it is ready, a local player standing inside gets a
 * slider, and completing it spends one crystal and broadcasts a capture request through
 * GameMaster. When the item is then activated, it goes on cooldown, the master client makes the
 * triggering player cast skill 2000015 at every other living player, and autoActive_T stays shown
 * for four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Photon.Pun;

/// <summary>
/// 暗物质
/// </summary>
public class SceneItem_Dark : SceneItemSystemBase
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        // The dictionary must already hold this item's key. A value of zero or less means the
        // cooldown has run out.
        if (GameMaster.instance.SceneItemCD_Dict[sceneItemData.SceneItemKey] <= 0)//提前读服务器来的数据
        {
            SceneItemReady();
        }
        else
        {
            SceneItemClose();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            // Only the player controlled on this client is tracked, so each client handles its own
            // capture slider.
            if (pc != null && pc.photonView != null && pc.photonView.IsMine)
            {
                if (!stayTime_Dict.ContainsKey(pc.OwnerID))
                {
                    stayTime_Dict.Add(pc.OwnerID, 0);
                }
            }
        }
    }

    public override void SceneItemAction(string triggerOwnerID)
    {
        base.SceneItemAction(triggerOwnerID);

        // Closing clears the ready and capture flags, and the shared dictionary gets this item's
        // full cooldown.
        SceneItemClose();
        GameMaster.instance.SceneItemCD_Dict[sceneItemData.SceneItemKey] = sceneItemData.sceneItemCD;

        if (PhotonNetwork.IsMasterClient)
        {
            PlayerCtrl tp = RoomDataManager.instance.GetPlayerCtrl(triggerOwnerID) as PlayerCtrl;
            List<PlayerPrivateData> pps = RoomDataManager.instance.GetAllPlayerData();
            for (int i = 0; i < pps.Count; i++)
            {
                // Missing or dead controllers and the triggering player are skipped, so only other
                // living players are targeted.
                if (pps[i].BaseCtrl != null && !pps[i].BaseCtrl.HasDead && pps[i].BaseCtrl.OwnerID != triggerOwnerID)
                {
                    // During early guide levels, each target is switched to Normal state and
                    // restarted with AI config 14 before the skill is sent.
                    if (GameDataManager.GuideLevel < 2)
                    {
                        (pps[i].BaseCtrl as PlayerCtrl).RefreshPlayerStateTo(PlayerState.Normal);
                        pps[i].BaseCtrl.AIConfigId = 14;
                        (pps[i].BaseCtrl as PlayerCtrl).AI_Init();
                    }
                    // The skill is sent through the triggering player's NetSync from the tower's
                    // position, with the target's OwnerID.
                    tp.NetSync.SendRpcToServer("RPC_UseSkillNoConditgion", RpcTarget.All, "2000015", transform.position, Vector3.zero, pps[i].BaseCtrl.OwnerID, SkillTargetEnum.Enemy, 1);
                }
            }

            // Guide step 8 advances to 9 once the tower fires.
            if (GameDataManager.IsOpenGuide && MyGameManager.Instance.GuideLevel == 8)
            {
                MyGameManager.Instance.UpdateLocalGuide(9);
            }
            
        }

        // The window is a fixed four seconds of real time, so time scale doesn't stretch it. A
        // second activation moves the end time, and both running loops then finish together.
        activeEndTime = Time.realtimeSinceStartup + 4f;
        StartCoroutine(ActionIE());
    }

    public override void SceneItemReady()
    {
        base.SceneItemReady();
        inCapture = false;
        sceneItemReady = true;
        DebugGame.Log("暗塔准备好了-----------------------------", DebugColor.Yellow);
    }

    public override void SceneItemClose()
    {
        inCapture = false;
        sceneItemReady = false;
        DebugGame.Log("暗塔关闭了。。。。。。", DebugColor.Yellow);
    }

    public Transform autoActive_T;
    public GameObject rangeActive_Obj;
    private float firstEndTime;
    private float activeEndTime;
    public float activeTime = 1;

    private Dictionary<string, float> stayTime_Dict = new Dictionary<string, float>();
    private bool inCapture;

    IEnumerator ActionIE()
    {
        autoActive_T.gameObject.SetActive(true);
        while (Time.realtimeSinceStartup <= activeEndTime)
        {
            yield return new WaitForEndOfFrame();
        }
        autoActive_T.gameObject.SetActive(false);
    }

    private void OnTriggerStay(Collider other)
    {
        if (sceneItemReady && !inCapture && other.CompareTag("Player"))
        {
            // While GuideLevel is below 2, capture is blocked unless the guide manager is at step
            // 8.
            if (GameDataManager.GuideLevel < 2 && MyGameManager.Instance.GuideLevel != 8)
            {
                return;
            }
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            if (pc != null && pc.photonView != null && pc.photonView.IsMine && stayTime_Dict.ContainsKey(pc.OwnerID))
            {
                // The existence check keeps the slider from being registered again on every stay
                // frame.
                if (!SliderBarManager.instance.IsSliderExist(sceneItemData.SceneItemKey, barType))
                {
                    SliderBarManager.instance.RegisterSlider(sceneItemData.SceneItemKey, transform, barType, 
                        delegate 
                        {
                            // If the player has no crystal, the callback gives up and leaves the
                            // slider in place. Otherwise one crystal is spent, and inCapture stops
                            // further registration until Ready or Close clears it.
                            stayTime_Dict[pc.OwnerID] = 0;
                            if (pc.playerCrystalNum > 0)
                            {
                                pc.AddCrystalNum(-1);
                            }
                            else
                            {
                                Debug.Log("不该出现的错误，点击开启陷阱后发现水晶不够");
                                return;
                            }
                            SliderBarManager.instance.RecycleSlider(sceneItemData.SceneItemKey, barType);
                            inCapture = true;
                            // Every client receives the capture request with this item's key and
                            // the capturing player's OwnerID.
                            GameMaster.instance.photonView.RPC("RPC_SceneItemCapture", RpcTarget.All, sceneItemData.SceneItemKey, (int)1, pc.OwnerID, 0);
                        });
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            if (pc != null && pc.photonView != null && pc.photonView.IsMine && stayTime_Dict.ContainsKey(pc.OwnerID))
            {
                // Leaving cancels the slider and removes the tracking entry, so returning requires
                // a fresh enter.
                SliderBarManager.instance.RecycleSlider(sceneItemData.SceneItemKey, barType);
                stayTime_Dict.Remove(pc.OwnerID);
            }
        }
    }
}
