/*
 * Runs a capturable flame trap with the same enter, slider and crystal flow as the tower, plus
 * ready and off range objects that it swaps on state changes. Activation puts the trap on cooldown
 * and starts a coroutine. The coroutine plays the attack animation, turns weaponActive_T on after
 * three seconds of real time, and turns it off again at six.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Photon.Pun;

/// <summary>
/// 喷火陷阱
/// </summary>
public class SceneItem_Fire : SceneItemSystemBase
{
    private bool inCapture;
    public Transform weaponActive_T;
    public Transform readyRangeActive_T;
    public Transform offRangeActive_T;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        // The dictionary must already hold this key. A value of zero or less opens the trap.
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
            // Only the locally controlled player is tracked, so capture runs on that player's own
            // client.
            if (pc != null && pc.photonView != null && pc.photonView.IsMine)
            {
                if (!stayTime_Dict.ContainsKey(pc.OwnerID))
                {
                    stayTime_Dict.Add(pc.OwnerID, 0);
                }
            }
        }
    }
    private Dictionary<string, float> stayTime_Dict = new Dictionary<string, float>();
    public float fireStayTime = 3;
    public float fireDistance = 60;

    private void OnTriggerStay(Collider other)
    {
        if (sceneItemReady && !inCapture && other.CompareTag("Player"))
        {
            PlayerCtrl pc = other.GetComponent<PlayerCtrl>();
            if (pc != null && pc.photonView != null && pc.photonView.IsMine && stayTime_Dict.ContainsKey(pc.OwnerID))
            {
                // The slider is registered once per stay. Its callback spends a crystal or gives
                // up, then recycles the slider, sets inCapture and asks every client to capture
                // through GameMaster.
                if (!SliderBarManager.instance.IsSliderExist(sceneItemData.SceneItemKey, barType))
                {
                    SliderBarManager.instance.RegisterSlider(sceneItemData.SceneItemKey, transform, barType, 
                        delegate 
                        {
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
                // Exiting drops the slider and the entry, so an unfinished capture is lost.
                SliderBarManager.instance.RecycleSlider(sceneItemData.SceneItemKey, barType);
                stayTime_Dict.Remove(pc.OwnerID);
            }
        }
    }

    public override void SceneItemAction(string triggerOwnerID)
    {
        base.SceneItemAction(triggerOwnerID);

        SceneItemClose();
        // The shared dictionary now holds the full cooldown for this key.
        GameMaster.instance.SceneItemCD_Dict[sceneItemData.SceneItemKey] = sceneItemData.sceneItemCD;

        DebugGame.Log("喷火啦喷火啦！！！！！！", DebugColor.Null);
        // Starting the coroutine by name lets StopCoroutine end an earlier run by name, so an old
        // run cannot switch the weapon off in the middle of a new one.
        StopCoroutine(Method_IE_NewFireAction);
        StartCoroutine(Method_IE_NewFireAction, triggerOwnerID);
    }

    public override void SceneItemReady()
    {
        base.SceneItemReady();
        // Ready shows the ready range and hides the off range, and Close does the reverse.
        readyRangeActive_T.gameObject.SetActive(true);
        offRangeActive_T.gameObject.SetActive(false);

        inCapture = false;
        sceneItemReady = true;
        DebugGame.Log("火焰陷阱准备好了-----------------------------", DebugColor.Yellow);
    }

    public override void SceneItemClose()
    {
        readyRangeActive_T.gameObject.SetActive(false);
        offRangeActive_T.gameObject.SetActive(true);

        inCapture = false;
        sceneItemReady = false;
        DebugGame.Log("火焰陷阱关闭了。。。。。。", DebugColor.Yellow);
    }

    public void FireAction(string triOwnerID, int ranInt)
    {
        StartCoroutine(IE_FireAction(triOwnerID, ranInt));
    }

    /// <summary>
    /// Calls CreateOne immediately, then 16 more times 0.17 s apart: 17 calls over about 2.72 s.
    /// </summary>
    IEnumerator IE_FireAction(string triID, int randomInt)
    {
        CreateOne(triID);
        for (int i = 0; i < 16; i++)
        {
            yield return new WaitForSeconds(0.17f);
            CreateOne(triID);
        }
    }

    void CreateOne(string triID)
    {
    }

    public const string Method_IE_NewFireAction = "IE_NewFireAction";
    IEnumerator IE_NewFireAction(string triID)
    {
        // Setting the owner first makes hits from SI_Trigger carry the activating player's ID.
        SI_Trigger.triOwnerID = triID;
        sceneItemAni.SetTrigger("Attack");
        // Both deadlines are measured from the same real-time start, so weaponActive_T shows from
        // 3 s to 6 s, a three-second window that time scale doesn't affect.
        float start = Time.realtimeSinceStartup;
        float end1 = start + 3;
        float end2 = start + 6;
        while (Time.realtimeSinceStartup < end1)
        {
            yield return new WaitForEndOfFrame();
        }
        weaponActive_T.gameObject.SetActive(true);

        while (Time.realtimeSinceStartup < end2)
        {
            yield return new WaitForEndOfFrame();
        }
        weaponActive_T.gameObject.SetActive(false);
    }
}
