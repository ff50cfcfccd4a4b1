/*
 * Runs the scene items of a networked match: it indexes the items from SceneItemList by key, keeps
 * their cooldowns and the GameTime countdown, and syncs both through Photon. Only the master
 * client advances the timers, and when a cooldown crosses zero it sends an RPC to every client to
 * ready or fire that item. All clients draw cooldown progress for waiting Trigger items and
 * receive RPCs that capture items or spawn pooled weapon objects. Update and every RPC look items
 * up by key, so Start must have filled the dictionaries first.
 */
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;

public class GameMaster : MonoBehaviourPunCallbacks, IPunObservable
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null outside this component's lifetime.
    /// </summary>
    public static GameMaster instance;
    //战场物品列表
    public List<SceneItemSystemBase> SceneItemList;

    public float GameTime = 500;

    public Dictionary<int, float> SceneItemCD_Dict = new Dictionary<int, float>();

    public Dictionary<int, SceneItemSystemBase> SceneItem_Dict = new Dictionary<int, SceneItemSystemBase>();

    #region method
    /// <summary>
    /// Each string must equal the name of the [PunRPC] method below, because photonView.RPC finds
    /// its target by that name.
    /// </summary>
    public const string Method_RPC_SceneItemCapture = "RPC_SceneItemCapture";
    public const string Method_RPC_SceneItemEvent = "RPC_SceneItemEvent";
    public const string Method_RPC_CreateWeaponObj = "RPC_CreateWeaponObj";
    public const string Method_RPC_FireWeaponCreate = "RPC_FireWeaponCreate";
    #endregion

    #region Init

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        for (int i = 0; i < SceneItemList.Count; i++)
        {
            DebugGame.Log("SceneItemList[i].sceneItemData.SceneItemKey =" + SceneItemList[i].sceneItemData.SceneItemKey, DebugColor.Null);
            // Add throws on a duplicate SceneItemKey, so each item in the list needs a distinct
            // sum of name value and index.
            SceneItem_Dict.Add(SceneItemList[i].sceneItemData.SceneItemKey, SceneItemList[i]);
            // Auto items start with a full cooldown running; Trigger items start at 0, which
            // Update neither counts down nor draws.
            if (SceneItemList[i].sceneItemData.sceneItemType == SceneItemType.Auto)
            {
                SceneItemCD_Dict.Add(SceneItemList[i].sceneItemData.SceneItemKey, SceneItemList[i].sceneItemData.sceneItemCD);
            }
            else if (SceneItemList[i].sceneItemData.sceneItemType == SceneItemType.Trigger)
            {
                SceneItemCD_Dict.Add(SceneItemList[i].sceneItemData.SceneItemKey, 0);
            }


        }
    }

    private void OnDestroy()
    {
        instance = null;
    }
    #endregion

    #region 状态同步数据

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // The read order must match the write order, dictionary first and then GameTime, and the
        // reading side replaces its whole dictionary with the received one.
        if (stream.IsWriting)
        {
            stream.SendNext(SceneItemCD_Dict);
            stream.SendNext(GameTime);
        }
        else
        {
            SceneItemCD_Dict = (Dictionary<int, float>)stream.ReceiveNext();
            GameTime = (float)stream.ReceiveNext();
        }
    }

    #endregion

    private void Update()
    {
        // Only the master counts down; other clients get the values through OnPhotonSerializeView.
        if (PhotonNetwork.IsMasterClient)
        {
            GameTime -= Time.deltaTime;
            for (int i = 0; i < SceneItemList.Count; i++)
            {
                int SceneItemKey = SceneItemList[i].sceneItemData.SceneItemKey;
                if (SceneItemCD_Dict[SceneItemKey] > 0)
                {
                    SceneItemCD_Dict[SceneItemKey] -= Time.deltaTime;
                    // For example, 0.01 left and a 0.016-second frame give -0.006, so the event
                    // fires this frame.
                    if (SceneItemCD_Dict[SceneItemKey] < 0)
                    {
                        SceneItemSystemBase SIS = SceneItem_Dict[SceneItemKey];
                        switch (SIS.sceneItemData.sceneItemType)
                        {
                            case SceneItemType.Auto:
                                // Auto items restart their full cooldown and keep cycling, sending
                                // Ready each time it runs out.
                                SceneItemCD_Dict[SceneItemKey] = SIS.sceneItemData.sceneItemCD;
                                photonView.RPC(Method_RPC_SceneItemEvent, RpcTarget.All, SceneItemKey, (int)SceneItemEvent.Ready, "0");
                                break;
                            case SceneItemType.Trigger:
                                // Trigger items drop to 0 and stay idle after sending Action.
                                SceneItemCD_Dict[SceneItemKey] = 0;
                                photonView.RPC(Method_RPC_SceneItemEvent, RpcTarget.All, SceneItemKey, (int)SceneItemEvent.Action, "0");
                                break;
                        }
                    }
                }
            }
        }
        // Runs on every client to show progress for Trigger items that are counting down and not
        // yet ready.
        for (int i = 0; i < SceneItemList.Count; i++)
        {
            int SceneItemKey = SceneItemList[i].sceneItemData.SceneItemKey;
            if (SceneItemCD_Dict[SceneItemKey] > 0)
            {
                SceneItemSystemBase SIS = SceneItem_Dict[SceneItemKey];
                if (SIS.sceneItemData.sceneItemType == SceneItemType.Trigger)
                {
                    if (!SIS.sceneItemReady)
                    {
                        if (SIS.sceneItemData.sceneItemName == SceneItemName.TreasureBox)
                        {
                            ((SceneItem_TreasureBox)SIS).UpdateCD(SceneItemCD_Dict[SceneItemKey]);
                        }
                        else
                        {
                            // The bar shows the elapsed fraction and the whole seconds left: a
                            // cooldown of 10 with 4.7 remaining gives 0.53 and the label 4.
                            SliderBarManager.instance.UpdateSlider(SceneItemKey, SIS.transform, (SIS.sceneItemData.sceneItemCD - SceneItemCD_Dict[SceneItemKey]) / SIS.sceneItemData.sceneItemCD, ((int)SceneItemCD_Dict[SceneItemKey]).ToString(), SIS.barCDType);
                        }
                    }
                }
            }
        }
    }


    #region PunRPC

    [PunRPC]
    void RPC_SceneItemCapture(int key, int eventTypeInt, string fromid, int customValue)
    {
        SceneItemSystemBase SceneItem = SceneItem_Dict[key];
        SceneItemName sceneItemName = SceneItem.sceneItemData.sceneItemName;
        switch (sceneItemName)
        {
            // HitBox items only play a hit with customValue on each client and keep their ready
            // state.
            case SceneItemName.HitBox:
                SceneItem_HitBox SISH = (SceneItem_HitBox)SceneItem;
                SISH.OnHitShow(customValue);
                break;
            default:
                // Every client clears the ready flag on the first capture, and later captures of
                // the same item skip this branch, so the master sends the follow-up event only
                // once until the flag is set again.
                if (SceneItem.sceneItemReady)
                {
                    SceneItem.sceneItemReady = false;
                    if (PhotonNetwork.IsMasterClient)
                    {
                        // The capture's event type and fromid are forwarded unchanged.
                        instance.photonView.RPC(Method_RPC_SceneItemEvent, RpcTarget.All, key, eventTypeInt, fromid);
                    }
                }
                break;
        }
    }

    [PunRPC]
    void RPC_SceneItemEvent(int key, int eventTypeInt, string fromid)
    {
        SceneItemSystemBase SceneItem = SceneItem_Dict[key];
        // Values other than Ready and Action are ignored, and an unknown key throws.
        switch ((SceneItemEvent)eventTypeInt)
        {
            case SceneItemEvent.Ready:
                SceneItem.SceneItemReady();
                break;
            case SceneItemEvent.Action:
                SceneItem.SceneItemAction(fromid);
                break;
        }
    }

    [PunRPC]
    void RPC_CreateWeaponObj(int sceneItemKey, Vector3 pos, string fromOwnerID, int randomInt)
    {
        SceneItemSystemBase SceneItem = SceneItem_Dict[sceneItemKey];
        SceneItemName sceneItemName = SceneItem.sceneItemData.sceneItemName;
        switch (sceneItemName)
        {
            case SceneItemName.ThunderPunish:
                List<PlayerPrivateData> PlayerDataList = RoomDataManager.instance.GetAllPlayerData();
                DebugGame.Log("天罚啦天罚啦！！！！！！惩罚人数：" + PlayerDataList.Count, DebugColor.Cyan);
                for (int i = 0; i < PlayerDataList.Count; i++)
                {
                    //主角色
                    if (PlayerDataList[i].BaseCtrl != null && PlayerDataList[i].BaseCtrl.characterType == CharacterType.Player
                        && PlayerDataList[i].BaseCtrl.Health > 0)
                    {
                        GameObject obj = WeaponPool.instance.GetAttackGO(AttackPoolType.SKILL_THUNDER_PUNISH);
                        SceneItemTrigger SIC = obj.GetComponent<SceneItemTrigger>();
                        // The collider starts off, and the object is placed at the player's x and
                        // z at height 0.15, given DestorySelf after 5 seconds, and then BaseAction
                        // runs.
                        SIC.SetColliderActive(false);
                        SIC.mySISBase = SceneItem;
                        SIC.triOwnerID = fromOwnerID;
                        SIC.targetOwnerID = PlayerDataList[i].BaseCtrl.OwnerID;
                        obj.transform.position = new Vector3(PlayerDataList[i].BaseCtrl.transform.position.x, 0.15f, PlayerDataList[i].BaseCtrl.transform.position.z);
                        obj.transform.localScale = Vector3.one;
                        obj.GetComponent<AttackPoolTick>().DestorySelf(5f);
                        SIC.BaseAction();
                    }
                }
                break;
            default:
                // Any other item name only logs an error.
                Debug.LogError("调用了未定义的武器，请检查：" + SceneItem.sceneItemData.sceneItemName.ToString());
                break;
        }
    }

    [PunRPC]
    void RPC_FireWeaponCreate(int sceneItemKey, Vector2[] posArray, string fromOwnerID)
    {
        SceneItemSystemBase SceneItem = SceneItem_Dict[sceneItemKey];
        SceneItemName sceneItemName = SceneItem.sceneItemData.sceneItemName;
        switch (sceneItemName)
        {
            case SceneItemName.FireInTheHole:
                DebugGame.Log("火焰！！！！！！个数：" + posArray.Length, DebugColor.Cyan);
                // Each Vector2 gives one fire object, with its x and y mapped to world x and z at
                // height 0.1.
                for (int i = 0; i < posArray.Length; i++)
                {
                    GameObject obj = WeaponPool.instance.GetGO(WeaponPoolType.SKILL_FIRE_BLASTING, null);
                    obj.GetComponent<SceneItemTrigger>().mySISBase = SceneItem;
                    obj.GetComponent<SceneItemTrigger>().triOwnerID = fromOwnerID;
                    obj.GetComponent<SceneItemTrigger>().SetActiveTime(1.5f, 0.2f);
                    obj.transform.position = new Vector3(posArray[i].x, 0.1f, posArray[i].y);
                    obj.transform.localScale = Vector3.one;
                    obj.GetComponent<PoolTick>().DestorySelf(2f);
                }
                break;
            default:
                Debug.LogError("调用了未定义的武器，请检查：" + SceneItem.sceneItemData.sceneItemName.ToString());
                break;
        }
    }
    #endregion

    #region Tool
    /// <summary>
    /// 开启场景物品，场景物品刷新时间需大于0
    /// </summary>
    public void OpenAllUnReadySceneItem()
    {
        for (int i = 0; i < SceneItemList.Count; i++)
        {
            int SceneItemKey = SceneItemList[i].sceneItemData.SceneItemKey;
            DebugGame.Log(SceneItemList[i].sceneItemData.sceneItemName + " = " + SceneItemCD_Dict[SceneItemKey], DebugColor.Null);
            // Only running cooldowns are cut to 0.001, so the master's next Update pushes them
            // below zero and fires their Ready or Action event; idle items at 0 are left alone.
            if (SceneItemCD_Dict[SceneItemKey] > 0)
            {
                SceneItemCD_Dict[SceneItemKey] = 0.001f;
            }
        }
    }
    #endregion
}
