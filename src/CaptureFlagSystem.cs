/*
 * Spawns a screen-space tower marker for a world-space flag area and registers this flag with
 * MyGameManager in Start. Each frame, once the marker reports InitDown, the flag's world position
 * is projected to the screen to place or hide the marker. The trigger callbacks track, per player
 * OwnerID, how long the local player has stayed inside. For each whole second crossed, one
 * RPC_FlagTimeAdd is sent to all clients with the player's team, flagNum and an increment of 1.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拿下本Flag区域的占领度
/// </summary>
public class CaptureFlagSystem : MonoBehaviour {

    /// <summary>
    /// 建筑物预制体
    /// </summary>
    public GameObject TowerPointPrefab;
    /// <summary>
    /// 建筑物类
    /// </summary>
    [HideInInspector]
    public TowerPointCtrl myTower;
    /// <summary>
    /// 建筑物灯光物体（白色）
    /// </summary>
    public GameObject TowerLight_White;
    /// <summary>
    /// 绿队灯光物体
    /// </summary>
    public GameObject TowerLight_Green;
    /// <summary>
    /// 红队灯光物体
    /// </summary>
    public GameObject TowerLight_Red;
    /// <summary>
    /// 紫队灯光物体
    /// </summary>
    public GameObject TowerLight_Purple;
    /// <summary>
    /// 占领灯光
    /// </summary>
    public GameObject InCapturedLight;
    /// <summary>
    /// 占领Flag编号
    /// 默认为1 (-1 代表死区 0 代表血海)
    /// </summary>
    public int flagNum = 1;


    /// <summary>
    /// Seconds each player has stayed inside the trigger, keyed by OwnerID; entries are created or
    /// reset to 0 on enter and are not removed here.
    /// </summary>
    private Dictionary<string, float> stayTimeDic = new Dictionary<string, float>();

    // Use this for initialization
    void Start () {
        myTower = Instantiate<GameObject>(TowerPointPrefab).GetComponent<TowerPointCtrl>();
        myTower.transform.SetParent(MyGameManager.Instance.Ins_Layer_Bottom_1); myTower.transform.localScale = Vector3.one;
        // Parks the marker far below the view until Update positions it.
        myTower.transform.position = new Vector3(0, -2000);
        myTower.Init(this);
        MyGameManager.Instance.AddFlag(this);
    }

    // Update is called once per frame
    void Update () {
        if(myTower.InitDown)
        {
            // When the check succeeds, temV is used directly as the marker's position, so the
            // marker follows the flag on screen.
            if (CommonFunction.IsWorldPointInScreen(transform.position, out Vector2 temV, 0))
            {
                if (!myTower.gameObject.activeSelf)
                {
                    myTower.gameObject.SetActive(true);
                }
                myTower.transform.position = temV;
            }
            else if (myTower.gameObject.activeSelf)
            {
                myTower.gameObject.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl player = other.GetComponent<PlayerCtrl>();
            // Only the player object owned by this client is counted, so each client reports just
            // its own player's time.
            if (player == null || player.photonView == null || !player.photonView.IsMine)
            {
                return;
            }
            if (stayTimeDic.ContainsKey(player.OwnerID))
            {
                // Re-entering restarts the count at 0, discarding any fraction of a second left
                // from an earlier visit.
                stayTimeDic[player.OwnerID] = 0;
            }
            else
            {
                stayTimeDic.Add(player.OwnerID, 0);
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl player = other.GetComponent<PlayerCtrl>();
            if (player == null || player.photonView == null || !player.photonView.IsMine)
            {
                return;
            }
            // Time only accumulates for players first recorded by OnTriggerEnter.
            if (stayTimeDic.ContainsKey(player.OwnerID))
            {
                // Flooring before and after the add detects whole-second crossings: 2.9 plus
                // deltaTime 0.15 gives 3.05, floors 2 and 3, so one +1 RPC is sent.
                int lastTime = Mathf.FloorToInt(stayTimeDic[player.OwnerID]);
                stayTimeDic[player.OwnerID] += Time.deltaTime;
                int curTime = Mathf.FloorToInt(stayTimeDic[player.OwnerID]);
                if(lastTime < curTime)
                {
                    LaunchManager.instance.photonView.RPC("RPC_FlagTimeAdd", Photon.Pun.RpcTarget.All, player.ppData.TeamID, flagNum, 1);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject != null && other.CompareTag("Player"))
        {
            PlayerCtrl player = other.GetComponent<PlayerCtrl>();
            if (player == null || player.photonView == null || !player.photonView.IsMine)
            {
                return;
            }
        }
    }

    private void OnBecameVisible()
    {
    }
}
