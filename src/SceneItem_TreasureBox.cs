/*
 * Runs a capturable treasure box. While the box is ready, the local player fills a progress bar by
 * standing in its trigger, and on completion a capture RPC goes to all clients. The box's open and
 * closed looks depend on boxLevel. Its cooldown lives in GameMaster's SceneItemCD_Dict under the
 * item key, which Start reads and SceneItemAction resets. inCapture blocks repeat RPCs until
 * SceneItemReady or SceneItemClose clears it.
 */
using System.Collections;
using UnityEngine;
using Photon.Pun;
using System.Collections.Generic;
using DG.Tweening;

public class SceneItem_TreasureBox : SceneItemSystemBase
{
    /// <summary>
    /// Levels 1 and 2 show and hide the whole animator object, levels 3 and 4 drive the Open and
    /// Close triggers instead, and any other value only logs an error.
    /// </summary>
    public int boxLevel = 1;

    bool inCapture;

    /// <summary>
    /// Waits one second, then opens the box if its cooldown has run out and closes it otherwise.
    /// The item key must be in SceneItemCD_Dict by then, or the indexer throws. Below guide level 2
    /// the box is closed anyway and given a full cooldown.
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        if (GameMaster.instance.SceneItemCD_Dict[sceneItemData.SceneItemKey] <= 0)
        {
            inCapture = false;
            sceneItemReady = true;
            CommonFunction.SetObjActive(activeReadyEffect_T, true);
        }
        else
        {
            SceneItemClose();
        }

        //新手场景未开启之前 设置为关闭状态
        if (GameDataManager.GuideLevel < 2)
        {
            SceneItemClose();
            GameMaster.instance.SceneItemCD_Dict[sceneItemData.SceneItemKey] = sceneItemData.sceneItemCD;
        }
    }

    /// <summary>
    /// Seconds each local player has stood in the trigger, keyed by OwnerID. Only players whose
    /// photonView IsMine are tracked, so each client times just its own player.
    /// </summary>
    Dictionary<string, float> stayTime_Dict = new Dictionary<string, float>();
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerCtrl p = other.GetComponent<PlayerCtrl>();
            if (p != null && p.photonView != null && p.photonView.IsMine)
            {
                if (!stayTime_Dict.ContainsKey(p.OwnerID))
                {
                    stayTime_Dict.Add(p.OwnerID, 0);
                }
            }

        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (sceneItemReady && !inCapture)
        {
            if (other.CompareTag("Player"))
            {
                PlayerCtrl p = other.GetComponent<PlayerCtrl>();
                if (p != null && p.photonView != null && p.photonView.IsMine)
                {
                    if (stayTime_Dict.ContainsKey(p.OwnerID))
                    {
                        stayTime_Dict[p.OwnerID] += Time.deltaTime;
                        // The bar value is the fraction of triggerCompleteTime spent; for example,
                        // 1.5 of 3 seconds shows the bar half full.
                        SliderBarManager.instance.UpdateSlider(sceneItemData.SceneItemKey, transform, stayTime_Dict[p.OwnerID] / triggerCompleteTime, null, barType);
                        if (stayTime_Dict[p.OwnerID] > triggerCompleteTime)
                        {
                            SliderBarManager.instance.RecycleSlider(sceneItemData.SceneItemKey, barType);
                            stayTime_Dict[p.OwnerID] = 0;
                            // Setting inCapture before the RPC stops OnTriggerStay from sending it
                            // again on the following frames.
                            inCapture = true;

                            GameMaster.instance.photonView.RPC("RPC_SceneItemCapture", RpcTarget.All, new object[] { sceneItemData.SceneItemKey, 1, p.OwnerID, 0 });
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 离开触发范围
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerExit(Collider other)
    {
        // Leaving drops the entry, so a later entry starts timing again from zero.
        if (other.CompareTag("Player"))
        {
            PlayerCtrl p = other.GetComponent<PlayerCtrl>();
            if (p != null && p.photonView != null && p.photonView.IsMine)
            {
                if (stayTime_Dict.ContainsKey(p.OwnerID))
                {
                    SliderBarManager.instance.RecycleSlider(sceneItemData.SceneItemKey, barType);
                    stayTime_Dict.Remove(p.OwnerID);
                }
            }

        }
    }

    /// <summary>
    /// 宝箱被捕获
    /// </summary>
    public override void SceneItemAction(string triggerOwnerID)
    {
        // Only the master client runs the drop coroutine, so the drops come from a single client.
        base.SceneItemAction(triggerOwnerID);
        SceneItemClose();
        GameMaster.instance.SceneItemCD_Dict[sceneItemData.SceneItemKey] = sceneItemData.sceneItemCD;
        if (PhotonNetwork.IsMasterClient)
        {
            StartCoroutine(EffectIE());
        }
    }

    /// <summary>
    /// 宝箱准备好
    /// </summary>
    public override void SceneItemReady()
    {
        base.SceneItemReady();

        CommonFunction.SetObjActive(activeReadyEffect_T, true);
        // Clearing cdIsRunning lets the next UpdateCD call set the cooldown speeds again.
        cdAni.gameObject.SetActive(false);
        cdIsRunning = false;

        switch (boxLevel)
        {
            case 1:
            case 2:
                sceneItemAni.gameObject.SetActive(true);
                break;
            case 3:
            case 4:
                sceneItemAni.SetTrigger("Close");
                // Level 3 and 4 boxes pop in from zero scale to 1.45 over half a second.
                sceneItemAni.transform.localScale = Vector3.zero;

                sceneItemAni.transform.DOScale(Vector3.one * 1.45f, 0.5f);

                break;
            default:
                Debug.LogError("宝箱等级设置有误请检查！boxLevel = " + boxLevel);
                break;
        }


        inCapture = false;
        sceneItemReady = true;

        DebugGame.Log("宝箱准备好了-----------------------------", DebugColor.Yellow);
    }

    /// <summary>
    /// 宝箱关闭
    /// </summary>
    public override void SceneItemClose()
    {
        CommonFunction.SetObjActive(activeReadyEffect_T, false);
        switch (boxLevel)
        {
            case 1:
            case 2:
                sceneItemAni.gameObject.SetActive(false);
                break;
            case 3:
            case 4:
                // Closing a level 3 or 4 box plays its Open trigger rather than hiding it.
                sceneItemAni.SetTrigger("Open");

                break;
            default:
                Debug.LogError("宝箱等级设置有误请检查！boxLevel = " + boxLevel);
                break;
        }
        inCapture = false;
        sceneItemReady = false;

        DebugGame.Log("宝箱空了。。。。。。boxLevel = " + boxLevel, DebugColor.Yellow);
    }

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator EffectIE()
    {

        yield return new WaitForSeconds(1.5f);

        // Random.Range with integers excludes the upper bound. For Good boxes, 0 to 99 gives the
        // key on 76 of 100 values, plus 3 to 5 and 1 to 2 beans from the two CreateBeans calls.
        // Best boxes always drop the key, plus 4 to 6 and 2 to 4 beans. Other qualities drop
        // nothing.
        if (sceneItemData.Quality == BoxQuality.Good)
        {
            if (Random.Range(0, 100) <= 75)
            {
                MyGameManager.Instance.CreateBeanForPosition(transform.position, BuildingPoolType.BEAN_6_CrystalKey, true);
            }

            MyGameManager.Instance.CreateBeans(Random.Range(3, 6), 2, transform.position, true);
            MyGameManager.Instance.CreateBeans(Random.Range(1, 3), 3, transform.position, true);
        }
        else if (sceneItemData.Quality == BoxQuality.Best)
        {
            MyGameManager.Instance.CreateBeanForPosition(transform.position, BuildingPoolType.BEAN_6_CrystalKey, true);


            MyGameManager.Instance.CreateBeans(Random.Range(4, 7), 2, transform.position, true);
            MyGameManager.Instance.CreateBeans(Random.Range(2, 5), 3, transform.position, true);
        }

    }

    public Transform activeEffect_T;
    public GameObject activeReadyEffect_T;
    public Animator cdAni;
    public ParticleSystem pS;

    bool cdIsRunning = false;

    public void UpdateCD(float passTime)
    {
        // Only the first call after a reset takes effect. speedLevel is 30 / passTime; for
        // example, passTime 10 gives speed 3, a particle duration of 8 / 3 ≈ 2.67 and the animator
        // at triple speed.
        if (!cdIsRunning)
        {
            cdIsRunning = true;
            float speedLevel = 30 / passTime;
            var main = pS.main;
            main.simulationSpeed = speedLevel;
            main.duration = 8 / speedLevel;
            cdAni.gameObject.SetActive(true);
            cdAni.speed = speedLevel;
        }
    }


}
