/*
 * Keeps the per-room roster of player and robot data for a Photon match and answers queries on it:
 * lookups by ID, team lists, score rankings, skill targets and nearby characters. On Start it
 * reads each room custom property whose key starts with "ID_" into the initial-data dictionary. On
 * the master client it then has robots spawned that those records mark as not yet created.
 * BackupAllPlayerDataInRoom later writes current records back under the same keys. Characters
 * register through AddPlayer or AddGamePlayer, which fill the shared _list and allPlayer_Dic that
 * the queries read. Death handlers send score increments through an RPC on LaunchManager, and a
 * ping-watching coroutine lets a non-master client take the master role for itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Photon.Pun;
using Newtonsoft.Json;
using Photon.Realtime;
using System.Linq;

/// <summary>
/// Awake publishes the scene component through the static instance field, so callers reach it as
/// RoomDataManager.instance rather than holding a reference.
/// </summary>
public class RoomDataManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Prefix of room custom property keys that each hold one serialized PlayerPrivateData. The
    /// readers compare key.Substring(0, 3) against it, which works only because the prefix is
    /// exactly three characters long.
    /// </summary>
    public const string ID_Tick = "ID_";
    public const string Partner_Tick = "Partner_";

    [HideInInspector]
    public PlayerCtrl firstPC;
    /// <summary>
    /// Both GUI styles have their font sizes rescaled once in Start to the current screen height.
    /// </summary>
    public GUIStyle textStyle;
    public GUIStyle deathMsgStyle;
    /// <summary>
    /// Set true by OnDeath; OnReborn clears it together with showDeathMsg.
    /// </summary>
    private bool onDeath;
    private bool showDeathMsg;
    /// <summary>
    /// Becomes true only at the end of Start, after the initial-data dictionary has been filled and
    /// the passive lists cleared.
    /// </summary>
    [HideInInspector]
    public bool InitDown;//初始化完成标志

    /// <summary>
    /// Cache behind TrulyPlayerCount; zero means "not counted yet", so the count is retried on
    /// every read until it becomes non-zero.
    /// </summary>
    private int RoomTrulyPlayerCount;
    //playerprivatedata列表
    [HideInInspector]
    public Dictionary<string, PlayerPrivateData> allPlayer_Dic = new Dictionary<string, PlayerPrivateData>();
    //团队playerCtrl列表
    private Dictionary<int, List<PlayerCtrl>> OneTeamPlayer_Dic = new Dictionary<int, List<PlayerCtrl>>();

    //开始游戏时的数据
    private Dictionary<string, PlayerPrivateData> allInitPlayer_Dic = new Dictionary<string, PlayerPrivateData>();





    //上一次房主ping值（用于判断网络波动时二次延迟）
    private Dictionary<string, int> playerLastPing_Dic = new Dictionary<string, int>();
    //相同ping计数器（用于判断网络波动时二次延迟）
    private Dictionary<string, int> playerSamePingCounter_Dic = new Dictionary<string, int>();


    /// <summary>
    /// Ordered roster of registered data objects. Duplicates are checked by the data object itself,
    /// while allPlayer_Dic is keyed by OwnerID. Unlike the dictionary, entries leave this list
    /// through RemoveGamePlayer.
    /// </summary>
    List<PlayerPrivateData> _list = new List<PlayerPrivateData>();

    /// <summary>
    /// Keys 1, 2 and 3 are created in Awake, so code indexing these keys after Awake never hits a
    /// missing key.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, List<int>> localPassiveDic = new Dictionary<int, List<int>>();



    /// <summary>
    /// Three slots, indexed by team number by whatever code writes them.
    /// </summary>
    public int[] teamFlagScoreArray = new int[3];


    /// <summary>
    /// Assigned in Awake; if several instances awake, the last one wins.
    /// </summary>
    public static RoomDataManager instance = null;

    /// <summary>
    /// Creating the three passive lists here, not in Start, means they exist before any Start runs,
    /// including this class's own Clear calls.
    /// </summary>
    void Awake()
    {
        instance = this;
        localPassiveDic.Add(1, new List<int>());
        localPassiveDic.Add(2, new List<int>());
        localPassiveDic.Add(3, new List<int>());
    }

    void Start()
    {
        BaseRefDataSingleton<AIConfigList>.Instance.ResetAIConfig();
        // Font sizes were authored for a 1080-pixel-high screen. For example, 24 at a 720-pixel
        // height becomes (int)(24 * 0.667) = 16.
        textStyle.fontSize = (int)(textStyle.fontSize * (Screen.height / 1080f));
        deathMsgStyle.fontSize = (int)(deathMsgStyle.fontSize * (Screen.height / 1080f));



        // Each "ID_" property holds one player's JSON record. It is parsed into a
        // PlayerPrivateData and kept as the match's starting snapshot, which IsTeamMate and
        // GetPlayerDataByPlayerId later consult.
        ExitGames.Client.Photon.Hashtable hTable = PhotonNetwork.CurrentRoom.CustomProperties;
        foreach (System.Collections.DictionaryEntry entry in hTable)
        {
            string key = entry.Key.ToString();
            if (key.Substring(0, 3) == ID_Tick)
            {
                if (entry.Value != null)
                {
                    string str = entry.Value.ToString();
                    DebugGame.Log("RoomDataInit获取到房间初始化列表数据：\n" + str);
                    JsonValue js = JsonUtilityPlus.ToObjectFromJS(str);
                    PlayerPrivateData temp = new PlayerPrivateData(js);
                    // Dictionary.Add throws on a duplicate key, so each "ID_" key is expected to
                    // be seen once per Start; the key is stored without its "ID_" prefix here.
                    allInitPlayer_Dic.Add(key.Substring(ID_Tick.Length), temp);
                }
                else
                {
                    DebugGame.Log("获取到房间初始化列表数据为空：" + key);
                }
            }
        }
        // Emptied on each Start so passive IDs from an earlier match do not carry over.
        localPassiveDic[1].Clear();
        localPassiveDic[2].Clear();
        localPassiveDic[3].Clear();
        InitDown = true;

        // Only the master client spawns robots; other clients just load the snapshot.
        if (PhotonNetwork.IsMasterClient)
        {
            CreateRobot();
        }
    }

    /// <summary>
    /// Collects the IDs of robots that are still uncreated, then asks MyGameManager to spawn them.
    /// With no robots configured, the method does nothing unless the client is reconnecting. When
    /// reconnecting with nothing found, it schedules DelayCheckRobotNumber unless ignoreCheck is
    /// set.
    /// </summary>
    public void CreateRobot(bool ignoreCheck = false)
    {
        int robotNum = PhotonNetwork.CurrentRoom.GetRoomRobotNum();

        if (robotNum <= 0)
        {
            if (!LaunchManager.instance.onReconnect)
            {
                return;
            }
        }

        // Cleared first so IDs gathered by an earlier call are not spawned a second time.
        LaunchManager.instance.RobotIDs.Clear();




        ExitGames.Client.Photon.Hashtable hTable = PhotonNetwork.CurrentRoom.CustomProperties;
        foreach (System.Collections.DictionaryEntry entry in hTable)
        {
            string key = entry.Key.ToString();
            if (key.Substring(0, 3) == ID_Tick)
            {

                if (entry.Value != null)
                {
                    string str = entry.Value.ToString();
                    DebugGame.Log("RoomDataCreateRobot==>获取到房间初始化列表数据：\n" + str);
                    JsonValue js = JsonUtilityPlus.ToObjectFromJS(str);
                    PlayerPrivateData temp = new PlayerPrivateData(js);

                    // A robot record already flagged isCreated is skipped, so only robots that
                    // have not been spawned are queued.
                    if (temp.isRobot && !temp.isCreated)
                    {
                        LaunchManager.instance.RobotIDs.Add(temp.PlayerID);
                    }
                }
                else
                {
                    DebugGame.Log("获取到房间初始化列表数据为空：" + key);
                }

            }
        }




        //主机开始创建AI,为了防止频繁刷新造成冲突，所以在回调进入房间时还是不要调用了，移动到加载完场景调用
        if (PhotonNetwork.IsMasterClient)
        {
            // Robots are spawned only when MyGameManager exists; otherwise an error is logged and
            // the collected IDs stay in RobotIDs.
            if (MyGameManager.Instance != null)
            {
                if (LaunchManager.instance.RobotIDs.Count > 0)
                {
                    MyGameManager.Instance.BeginCreate();
                }
                else
                {
                    //不存在机器人、切为重联状态、并且需要进行机器人数量检查时，延迟3秒后做第二遍检查（解决每日挑战极限场景因网络波动导致的机器人生成不符合预期的问题）
                    if (LaunchManager.instance.onReconnect && !ignoreCheck)
                    {
                        StartCoroutine(DelayCheckRobotNumber());
                    }
                }
            }
            else
            {
                DebugGame.LogError("MyGameManager.Instance == null");
            }
        }
    }

    /// <summary>
    /// Waits 3 seconds, then rebuilds RobotIDs with a different test than CreateRobot. It ignores
    /// isCreated and instead queues any robot absent from allPlayer_Dic, or present with a null
    /// BaseCtrl, so robots that are flagged created but lost locally are spawned again.
    /// </summary>
    IEnumerator DelayCheckRobotNumber()
    {
        yield return new WaitForSeconds(3);
        LaunchManager.instance.RobotIDs.Clear();
        ExitGames.Client.Photon.Hashtable hTable = PhotonNetwork.CurrentRoom.CustomProperties;
        foreach (System.Collections.DictionaryEntry entry in hTable)
        {
            string key = entry.Key.ToString();
            if (key.Substring(0, 3) == ID_Tick)
            {

                if (entry.Value != null)
                {
                    string str = entry.Value.ToString();
                    DebugGame.Log("重连检查列表数据：\n" + str, DebugColor.Blue);
                    JsonValue js = JsonUtilityPlus.ToObjectFromJS(str);
                    PlayerPrivateData temp = new PlayerPrivateData(js);

                    if (temp.isRobot)
                    {
                        if (!allPlayer_Dic.ContainsKey(temp.PlayerID) || allPlayer_Dic[temp.PlayerID].BaseCtrl == null)
                        {
                            LaunchManager.instance.RobotIDs.Add(temp.PlayerID);
                            DebugGame.Log("重连决定添加机器人：\n" + str, DebugColor.Yellow);
                        }
                    }
                }
                else
                {
                    DebugGame.Log("获取到房间初始化列表数据为空：" + key);
                }

            }
        }

        //主机开始创建AI,为了防止频繁刷新造成冲突，所以在回调进入房间时还是不要调用了，移动到加载完场景调用
        if (LaunchManager.instance.RobotIDs.Count > 0)
        {
            MyGameManager.Instance.BeginCreate();
        }
    }

    void OnPhotonCustomRoomPropertiesChanged(ExitGames.Client.Photon.Hashtable propertiesThatChanged)
    {
    }

    void OnScoreChanged(int id, int[] scoreArray)
    {
        DebugGame.Log("玩家ID: 分数:" + scoreArray[0] + "|" + scoreArray[1] + "|" + scoreArray[2] + "|");
    }

    /// <summary>
    /// Rows at or beyond this index are hidden in RefreshShowData.
    /// </summary>
    [HideInInspector]
    public int RankShowCount = 10;

    /// <summary>
    /// Fills the scoreboard rows from the score-sorted roster. In the three Lava room types it
    /// first shows the local player's ScoreArray[0] in skillNum. LavaRank and LavaGuide stop after
    /// that, while LavaRankDeadFight goes on to fill the rank rows.
    /// </summary>
    public void RefreshShowData()
    {
        if (GameDataManager.RoomType == RoomType.LavaRank
           || GameDataManager.RoomType == RoomType.LavaRankDeadFight
           || GameDataManager.RoomType == RoomType.LavaGuide)
        {
            if (PlayerCtrl.LocalPlayerInstance != null)
                MyGameManager.Instance.skillNum.SetText(PlayerCtrl.LocalPlayerInstance.ppData.ScoreArray[0].ToString());

            if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaGuide)
            {
                return;
            }
        }


        var sortedList = getSortedPlayPrivateDataList();
        for (int i = 0; i < sortedList.Count; i++)
        {
            int captionNum = i + 1;
            var item = sortedList[i];

            // Rows that have no matching UI item are skipped rather than indexed, so a roster
            // longer than the UI list does not throw.
            if (MyGameManager.Instance.GetrankItemList().Count - 1 < i)
                continue;
            // With RankShowCount 10, list positions 0–9 are shown and position 10 and later are
            // deactivated.
            if (i >= RankShowCount)
            {
                MyGameManager.Instance.GetrankItemList()[i].gameObject.SetActive(false);
                continue;
            }
            var go = MyGameManager.Instance.GetrankItemList()[i].gameObject;
            var wndPlayerRank = MyGameManager.Instance.GetrankItemList()[i];


            wndPlayerRank.playerRankTxt.SetText(captionNum.ToString());
            wndPlayerRank.playerNameTxt.SetText(item.NickName);
            wndPlayerRank.playerExpTxt.SetText(item.PlayerScore.ToString());

            // The local player's row gets the highlight color whatever its rank, so this test
            // comes before the rank-color branches.
            if (PlayerCtrl.LocalPlayerInstance != null && PlayerCtrl.LocalPlayerInstance.ppData.PlayerID == item.PlayerID)
            {

                wndPlayerRank.playerRankTxt.color = CommonFunction.HexToColor("5EEE3CFF");
                wndPlayerRank.playerNameTxt.color = CommonFunction.HexToColor("5EEE3CFF");
                wndPlayerRank.playerExpTxt.color = CommonFunction.HexToColor("5EEE3CFF");
            }
            else if (i == 0)
            {
                // Positions 0, 1 and 2 get fixed colors, and every lower row is white.
                wndPlayerRank.playerRankTxt.color = new Color(249f / 255f, 235f / 255f, 7f / 255f);
                wndPlayerRank.playerNameTxt.color = new Color(249f / 255f, 235f / 255f, 7f / 255f);
                wndPlayerRank.playerExpTxt.color = new Color(249f / 255f, 235f / 255f, 7f / 255f);
            }
            else if (i == 1)
            {
                wndPlayerRank.playerRankTxt.color = new Color(197f / 255f, 120f / 255f, 239f / 255f);
                wndPlayerRank.playerNameTxt.color = new Color(197f / 255f, 120f / 255f, 239f / 255f);
                wndPlayerRank.playerExpTxt.color = new Color(197f / 255f, 120f / 255f, 239f / 255f);
            }
            else if (i == 2)
            {
                wndPlayerRank.playerRankTxt.color = new Color(65f / 255f, 226f / 255f, 1f);
                wndPlayerRank.playerNameTxt.color = new Color(65f / 255f, 226f / 255f, 1f);
                wndPlayerRank.playerExpTxt.color = new Color(65f / 255f, 226f / 255f, 1f);
            }
            else
            {
                wndPlayerRank.playerRankTxt.color = Color.white;
                wndPlayerRank.playerNameTxt.color = Color.white;
                wndPlayerRank.playerExpTxt.color = Color.white;
            }

            CommonFunction.SetObjActive(go, true);
        }
    }

    /// <summary>
    /// Builds the nine-row board from the sorted roster. It pads the roster with initial-snapshot
    /// players who are no longer present, so departed players still appear. The panel for the local
    /// player also shows rank, score and the three ScoreArray counters.
    /// </summary>
    void RefreshShowDataFor10001()
    {
        var sortedList = getSortedPlayPrivateDataList();

        // Deduplicates the sorted roster by PlayerID, then the count is compared with the snapshot
        // size to decide whether padding is needed.
        Dictionary<string, PlayerPrivateData> existEd = new Dictionary<string, PlayerPrivateData>();

        foreach (var item in sortedList)
        {
            if (!existEd.ContainsKey(item.PlayerID))
            {
                existEd.Add(item.PlayerID, item);
            }
        }
        // Example: 6 players at match start and 4 still present gives 4 < 6, so the 2 missing
        // snapshot records are appended after the sorted ones, in the snapshot's order.
        if (existEd.Count < allInitPlayer_Dic.Count)//初始化玩家大于当前存在玩家，补上
        {
            foreach (var item in allInitPlayer_Dic)
            {
                if (!existEd.ContainsKey(item.Key))
                {
                    existEd.Add(item.Key, item.Value);
                    sortedList.Add(item.Value);
                }
            }
        }


        for (int i = 0; i < sortedList.Count; i++)
        {
            // Only list positions 0–8 are drawn, that is, nine rows.
            if(i >= 9)
            {
                break;
            }
            var go = MyGameManager.Instance.GetrankItemList()[i].gameObject;
            var wndPlayerRank = MyGameManager.Instance.GetrankItemList()[i];
            int captionNum = i + 1;
            var item = sortedList[i];
            wndPlayerRank.playerNameTxt.SetText(item.NickName);
            // On this board the main row's third column shows Level, while the self panel below
            // shows PlayerScore.
            wndPlayerRank.playerExpTxt.SetText(item.Level.ToString());

            if (item.PlayerID == GameDataManager.PlayerID)
            {
                var wndPlayerRankSelf = MyGameManager.Instance.GetRankItemSelf();
                wndPlayerRankSelf.playerRankTxt.SetText(captionNum.ToString());

                // Rank 1 shows the first-place image instead of the rank number; other ranks show
                // the number and hide the image.
                CommonFunction.SetObjActive(wndPlayerRankSelf.rankFirstImage, captionNum == 1);
                CommonFunction.SetObjActive(wndPlayerRankSelf.playerRankTxt.gameObject, !(captionNum == 1));

                wndPlayerRankSelf.playerNameTxt.SetText(item.NickName);
                wndPlayerRankSelf.playerExpTxt.SetText(item.PlayerScore.ToString());

                //击杀总次数
                MyGameManager.Instance.skillNum.SetText(item.ScoreArray[0].ToString());
                //被击杀总次数
                MyGameManager.Instance.beSkillNum.SetText(item.ScoreArray[1].ToString());
                //助攻总次数
                MyGameManager.Instance.assistNum.SetText(item.ScoreArray[2].ToString());

                wndPlayerRank.playerRankTxt.color = CommonFunction.HexToColor("5EEE3CFF");
                wndPlayerRank.playerNameTxt.color = CommonFunction.HexToColor("5EEE3CFF");
                wndPlayerRank.playerExpTxt.color = CommonFunction.HexToColor("5EEE3CFF");
            }
            else
            {
                wndPlayerRank.playerRankTxt.color = Color.white;
                wndPlayerRank.playerNameTxt.color = Color.white;
                wndPlayerRank.playerExpTxt.color = Color.white;
            }

            CommonFunction.SetObjActive(go, true);
        }
        // The self panel is activated even when the local player was not among the drawn rows.
        CommonFunction.SetObjActive(MyGameManager.Instance.GetRankItemSelf().gameObject, true);
    }

    /// <summary>
    /// Registers a character only in _list and allPlayer_Dic; unlike AddPlayer, it touches neither
    /// the team lists nor the UI.
    /// </summary>
    public void AddGamePlayer(CharacterBaseCtrl pc)
    {
        if (!_list.Contains(pc.ppData))
        {
            _list.Add(pc.ppData);
        }

        // A repeated OwnerID replaces the stored data, so the newest ppData for an owner is the
        // one the lookups see.
        if (!allPlayer_Dic.ContainsKey(pc.OwnerID))
        {
            allPlayer_Dic.Add(pc.OwnerID, pc.ppData);
        }
        else
        {
            allPlayer_Dic[pc.OwnerID] = pc.ppData;
        }
    }

    /// <summary>
    /// Removes the data only from _list; allPlayer_Dic keeps the entry, so ID lookups still find
    /// it.
    /// </summary>
    public void RemoveGamePlayer(CharacterBaseCtrl gamePlayer)
    {
        if (_list.Contains(gamePlayer.ppData))
        {
            _list.Remove(gamePlayer.ppData);
        }
    }


    /// <summary>
    /// Linear search of _list by the controller's OwnerID, returning the first match, or null when
    /// none matches.
    /// </summary>
    public CharacterBaseCtrl GetGamePlayer(string playerOwnerId)
    {
        int len = _list.Count;
        for (int i = 0; i < len; i++)
        {
            var item = _list[i];
            if (item.BaseCtrl.OwnerID == playerOwnerId)
            {
                return item.BaseCtrl;
            }
        }

        return null;
    }

    /// <summary>
    /// Full registration of a player: roster, ID dictionary and side list. It then notifies
    /// MyGameManager, redraws the scoreboard and reapplies hero and skill IDs. The
    /// needRefreshRoomData argument is not read here.
    /// </summary>
    public void AddPlayer(PlayerCtrl pc, bool needRefreshRoomData = false)
    {
        DebugGame.Log("添加玩家" + pc.ppData.NickName);
        if (!_list.Contains(pc.ppData))
        {
            _list.Add(pc.ppData);
        }

        if (!allPlayer_Dic.ContainsKey(pc.OwnerID))
        {
            allPlayer_Dic.Add(pc.OwnerID, pc.ppData);
        }
        else
        {
            allPlayer_Dic[pc.OwnerID] = pc.ppData;
        }

        // Side lists are created on first use, keyed by SideID, and a controller is added to a
        // side at most once.
        if (!OneTeamPlayer_Dic.ContainsKey(pc.SideID))
        {
            OneTeamPlayer_Dic.Add(pc.SideID, new List<PlayerCtrl>());
            OneTeamPlayer_Dic[pc.SideID].Add(pc);
        }
        else if (!OneTeamPlayer_Dic[pc.SideID].Contains(pc))
        {
            OneTeamPlayer_Dic[pc.SideID].Add(pc);
        }


        MyGameManager.Instance.OnAddPlayer(pc);


        // Redrawn after registration so the new player appears in the ranking immediately.
        RefreshShowData();


        // Runs last so the data just added to allPlayer_Dic also receives its hero and skill IDs.
        RefreshPPDataSkillID();
    }




    /// <summary>
    /// 用于去掉玩家时使用
    /// </summary>
    public void RemovePlayer(string v_id)
    {

        // Only redraws the scoreboard; v_id is not used.
        RefreshShowData();
    }


    /// <summary>
    /// Scores a player's death. The dead player's owner gets {0,1,0}, one death. Every other
    /// damager still in allPlayer_Dic gets {0,0,1}, one assist, unless it is the killer. Each
    /// increment is sent as an RPC through LaunchManager's photonView.
    /// </summary>
    public void OnDeath(string deadID)
    {
        //添加死亡数
        var selfPlayerPhotonPlayer = GetPlayerCtrl(deadID).photonView.Owner;
        if (selfPlayerPhotonPlayer != null)
        {
            // The false argument marks the dead player as not a robot; the RPC is addressed to the
            // dead player's own client.
            LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", selfPlayerPhotonPlayer, new int[] { 0, 1, 0 }, false, deadID);
        }
        else
        {
            DebugGame.LogError("添加分数时无法获取到对应玩家，请检查deadID=" + deadID);
        }
        //添加助攻数
        var damageList = getSortedDamegeList(allPlayer_Dic[deadID].DamageList);
        string kId = allPlayer_Dic[deadID].wasKilledby_ID;

        // Killer IDs longer than three characters are replaced, in the three Lava room types, by
        // lastHitPlayerID. The assist exclusion then skips the last hitter instead.
        if (kId.Length > 3)
        {
            if (GameDataManager.RoomType == RoomType.LavaRank
                || GameDataManager.RoomType == RoomType.LavaRankDeadFight
                || GameDataManager.RoomType == RoomType.LavaGuide)
            {
                kId = (allPlayer_Dic[deadID].lastHitPlayerID);
            }
        }

        // The damage list comes back sorted by damage, highest first, so assists are sent in that
        // order.
        for (int i = 0; i < damageList.Count; i++)
        {
            if (allPlayer_Dic.ContainsKey(damageList[i]))
            {
                // The killer is excluded here, so a kill and an assist are never both credited to
                // the same player for one death.
                if (damageList[i] != kId)
                {
                    var p = GetPlayerCtrl(damageList[i]);
                    if (p == null)
                    {
                        DebugGame.LogError("添加分数时无法获取到对应玩家，请检查AssistID=" + damageList[i]);
                        continue;
                    }
                    var target = p.photonView.Owner;
                    if (target != null)
                    {
                        LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", target, new int[] { 0, 0, 1 },p.isRobot, damageList[i]);
                    }
                    else
                    {
                        // A damager whose view has no owner has its assist sent to the master
                        // client instead.
                        LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", RpcTarget.MasterClient, new int[] { 0, 0, 1 },p.isRobot, damageList[i]);
                    }
                }
            }
        }

        // Set only after all score RPCs have been sent; OnReborn clears it.
        onDeath = true;
    }
    /// <summary>
    /// Robot version of OnDeath. The death RPC carries true for the robot flag and falls back to
    /// the master client when the robot's view has no owner. The killer ID is used without the
    /// Lava-mode replacement, and onDeath is left unchanged.
    /// </summary>
    public void OnRobotDeath(string deadID)
    {
        //添加死亡数
        var selfPlayer = GetPlayerCtrl(deadID) as PlayerCtrl;
        if (selfPlayer != null)
        {
            var selfPlayerPhotonPlayer = selfPlayer.photonView.Owner;
            if (selfPlayerPhotonPlayer != null)
            {
                LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", selfPlayerPhotonPlayer, new int[] { 0, 1, 0 }, true, deadID);
            }
            else
            {
                LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", RpcTarget.MasterClient, new int[] { 0, 1, 0 }, true, deadID);
            }
        }
        else
        {
            DebugGame.LogError("添加分数时无法获取到对应玩家，请检查deadID=" + deadID);
        }

        //添加助攻数
        var damageList = getSortedDamegeList(allPlayer_Dic[deadID].DamageList);
        string kId = allPlayer_Dic[deadID].wasKilledby_ID.ToString();

        for (int i = 0; i < damageList.Count; i++)
        {
            if (allPlayer_Dic.ContainsKey(damageList[i]))
            {
                if (damageList[i] != kId)
                {
                    var p = GetPlayerCtrl(damageList[i]);
                    if (p == null)
                    {
                        DebugGame.LogError("添加分数时无法获取到对应玩家，请检查AssistID=" + damageList[i]);
                        continue;
                    }
                    var target = p.photonView.Owner;
                    if (target != null)
                    {
                        LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", target, new int[] { 0, 0, 1 },p.isRobot, damageList[i]);
                    }
                    else
                    {
                        LaunchManager.instance.photonView.RPC("RPC_AddScoreToPlayer", RpcTarget.MasterClient, new int[] { 0, 0, 1 },p.isRobot, damageList[i]);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Clears both death flags so the next death starts from a clean state.
    /// </summary>
    public void OnReborn()
    {
        onDeath = false;
        showDeathMsg = false;
    }

    /// <summary>
    /// 根据参数字典排序（按值从大到小）
    /// 不适用于Playerprivatedata类的字典
    /// </summary>
    public List<string> getSortedDamegeList(Dictionary<string, int> damagelist)
    {
        List<string> sortedList = new List<string>();

        int iPerValue = 0;
        int itmpValue = 0;
        int i;

        // Insertion sort: each key goes before the first listed key with a strictly smaller value.
        // Ties therefore keep enumeration order. Example: {a:5, b:9, c:5} gives [a], then [b, a],
        // then [b, a, c].
        foreach (string item in damagelist.Keys)
        {
            iPerValue = damagelist[item];

            for (i = 0; i < sortedList.Count; i++)
            {
                itmpValue = damagelist[sortedList[i]];

                if (iPerValue > itmpValue)
                {
                    break;
                }
            }

            sortedList.Insert(i, item);
        }

        return sortedList;
    }
    /// <summary>
    /// 按_judge插入排序，_judge(A, B)为真时A排在B的前面
    /// </summary>
    public List<PlayerPrivateData> getSortedList(Func<PlayerPrivateData, PlayerPrivateData, bool> _judge)
    {
        // Builds the list by insertion in the order the dictionary gives its keys. Each entry is
        // placed before the first existing entry for which _judge(new, existing) is true, or
        // appended when none is.
        List<PlayerPrivateData> sortedList = new List<PlayerPrivateData>();

        PlayerPrivateData preInfo = null;
        PlayerPrivateData judgeInfo = null;
        int i;

        foreach (string item in allPlayer_Dic.Keys)
        {
            preInfo = allPlayer_Dic[item];

            // Records with no data, or whose controller is not a PlayerCtrl, are left out of every
            // sorted list.
            if (preInfo == null || (preInfo.BaseCtrl as PlayerCtrl) == null)
            {
                continue;
            }
            for (i = 0; i < sortedList.Count; i++)
            {
                judgeInfo = sortedList[i];
                if (judgeInfo == null)
                {
                    continue;
                }

                if (_judge(preInfo, judgeInfo))
                {
                    break;
                }
            }

            sortedList.Insert(i, preInfo);
        }

        return sortedList;
    }

    /// <summary>
    /// 根据积分排序（按积分从大到小）
    /// </summary>
    public List<PlayerPrivateData> getSortedPlayPrivateDataList()
    {
        List<PlayerPrivateData> sortedList = new List<PlayerPrivateData>();

        // Higher PlayerScore goes first. The entries reaching this comparator always have a
        // PlayerCtrl, so the controllers' scores are compared; the else branch compares the data
        // objects' own fields.
        sortedList = getSortedList((_preInfo, _judgeInfo) =>
        {
            if (_preInfo.BaseCtrl != null && _judgeInfo.BaseCtrl != null)
            {
                if ((_preInfo.BaseCtrl as PlayerCtrl).PlayerScore > (_judgeInfo.BaseCtrl as PlayerCtrl).PlayerScore)
                {
                    return true;
                }
                else if ((_preInfo.BaseCtrl as PlayerCtrl).PlayerScore == (_judgeInfo.BaseCtrl as PlayerCtrl).PlayerScore)
                {
                    // On equal scores a human is placed before the existing entry and a robot
                    // after it. Example: [robot R: 10] plus human H: 10 gives [H, R]; a robot R2:
                    // 10 added next gives [H, R, R2].
                    if (!(_preInfo.BaseCtrl as PlayerCtrl).isRobot)
                    {
                        return true;
                    }
                    else return false;
                }
                else return false;
            }
            else
            {
                if (_preInfo.PlayerScore > _judgeInfo.PlayerScore)
                {
                    return true;
                }
                else if (_preInfo.PlayerScore == _judgeInfo.PlayerScore)
                {
                    if (!_preInfo.isRobot)
                    {
                        return true;
                    }
                    else return false;
                }
                else return false;
            }
        });
        return sortedList;
    }


    public Transform GetPlayerTransform(string playerID)
    {
        Transform playerTransform = null;

        // IDs of zero or one character return null at once. So the "0" that GetLowBloodPlayerID
        // returns when nothing qualifies resolves to no transform.
        if (playerID.Length <= 1)
        {
            return null;
        }
        if (allPlayer_Dic.ContainsKey(playerID))
        {
            if (allPlayer_Dic[playerID].BaseCtrl != null)
            {
                playerTransform = allPlayer_Dic[playerID].BaseCtrl.transform;
            }
        }
        return playerTransform;
    }


    public CharacterBaseCtrl GetPlayerCtrl(string playerID)
    {
        CharacterBaseCtrl playerCtrl = null;

        // Same short-ID guard as GetPlayerTransform; otherwise the registered controller or null.
        if (playerID.Length <= 1)
        {
            return null;
        }
        if (allPlayer_Dic.ContainsKey(playerID))
        {
            if (allPlayer_Dic[playerID].BaseCtrl != null)
            {
                playerCtrl = allPlayer_Dic[playerID].BaseCtrl as CharacterBaseCtrl;
            }
        }
        return playerCtrl;
    }


    public List<PlayerCtrl> GetTeamPlayerCtrl(int teamId)
    {

        List<PlayerCtrl> playerCtrls = new List<PlayerCtrl>();
        // Side -1 is not kept in the team lists, so it is rebuilt by scanning allPlayer_Dic for
        // controllers whose SideID is -1.
        if (teamId == -1)
        {
            foreach (var item in allPlayer_Dic)
            {
                if (item.Value.BaseCtrl.SideID == teamId)
                {
                    playerCtrls.Add(item.Value.BaseCtrl as PlayerCtrl);
                }
            }
        }
        else
        {
            if (OneTeamPlayer_Dic.ContainsKey(teamId))
            {
                // Returns the stored list itself, not a copy, so changes made by the caller alter
                // the team registry.
                playerCtrls = OneTeamPlayer_Dic[teamId];
            }
            else
            {
                DebugGame.LogError("不该出现，检查初始化！");
            }
        }
        return playerCtrls;
    }


    /// <summary>
    /// 给玩家的数据刷上技能列表
    /// 原来的主机存储机制在中途退出房间就会丢失
    /// 考虑到断线重连以及AI只设置技能后挂载PlayerCtrl
    /// </summary>
    public void RefreshPPDataSkillID()
    {
        // Applies the master's hero/skill strings to every known player. The first '@'-separated
        // field is the hero ID and each later field is a skill ID, added only if not already
        // listed. Example: "12@301@302" sets HeroID 12 and adds skills 301 and 302.
        var masterSkillAndHeroDic = LaunchManager.instance.masterSkillAndHeroID_Dic;

        foreach (var item in allPlayer_Dic.Keys)
        {
            if (masterSkillAndHeroDic.ContainsKey(item))
            {
                var tempStr = masterSkillAndHeroDic[item].Split('@');
                // int.Parse throws on a field that is not a number, which would stop the loop for
                // the remaining players.
                allPlayer_Dic[item].HeroID = int.Parse(tempStr[0]);
                for (int i = 1; i < tempStr.Length; i++)
                {
                    var temp = int.Parse(tempStr[i]);
                    if (!allPlayer_Dic[item].SkillIDList.Contains(temp))
                    {
                        allPlayer_Dic[item].SkillIDList.Add(temp);
                    }
                }
            }
        }
    }


    




    /// <summary>
    /// Hands out the live roster list, not a copy.
    /// </summary>
    public List<PlayerPrivateData> GetAllPlayerData()
    {
        return _list;
    }

    /// <summary>
    /// 线上服务器观察到的结果总有存在1001(机器人)在调用这个PlayerCount，所以写了一个简单的方法，反正不给机器人统计数据，为什么要向房间内所有人通告1001的数值变更
    /// </summary>
    public int TrulyPlayerCount
    {
        get
        {
            // Counts the non-robot entries in allPlayer_Dic once. After the count is non-zero it
            // is never recomputed, so later arrivals or departures do not change it.
            if (RoomTrulyPlayerCount == 0)
            {
                foreach (var item in allPlayer_Dic.Keys)
                {

                    if (!allPlayer_Dic[item].isRobot)
                    {
                        RoomTrulyPlayerCount++;
                    }
                }
            }
            return RoomTrulyPlayerCount;
        }
    }

    /// <summary>
    /// 在线玩家数量
    /// 由于目前的设计，真正玩家数量可能为0
    /// </summary>
    public int TrulyPlayerOnLineCount
    {
        get
        {
            int count = this.TrulyPlayerCount;
            string[] rActors = null;
            for (int i = 0; rActors != null && i < rActors.Length; i++)
            {
                if (rActors[i] != null && rActors[i] != string.Empty)
                {
                    count--;
                }
            }
            // The result is never below 1, even when TrulyPlayerCount is 0, as with a room holding
            // only robots.
            if (count <= 0)
            {
                count = 1;
            }
            return count;
        }
    }


    public void BackupAllPlayerDataInRoom()
    {
        // Backups run only when GuideLevel is above 3; otherwise nothing is written.
        if (GameDataManager.GuideLevel > 3)
        {
            StartCoroutine(IE_BackupPlayerData());
        }
    }



    /// <summary>
    /// Writes each PlayerCtrl-backed record as JSON under "ID_" plus its PlayerID, the same keys
    /// that Start and CreateRobot read back. It waits 0.2 seconds after every index, including
    /// skipped ones, and re-reads _list.Count each pass, so the loop follows a roster that changes
    /// while it runs.
    /// </summary>
    IEnumerator IE_BackupPlayerData()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i] != null && _list[i].BaseCtrl is PlayerCtrl)
            {
                string jsonStr = _list[i].ToJson().ToStringForJS();
                PhotonNetwork.CurrentRoom.SetJson(ID_Tick + _list[i].PlayerID, jsonStr);
            }
            yield return new WaitForSeconds(0.2f);
        }
    }


    /// <summary>
    /// Selects targets from _list by TeamID. Self looks up selfId as an OwnerID through
    /// GetGamePlayer. Teammate excludes selfId, SeldAndTeammate includes it, and Enemy takes every
    /// other team. Any other target type yields an empty list.
    /// </summary>
    public List<PlayerPrivateData> GetPlayersBySkillTarget(int teamId, string selfId, SkillTargetEnum targetType)
    {
        List<PlayerPrivateData> targetPlayerPPDs = new List<PlayerPrivateData>();

        int len = _list.Count;

        if (targetType == SkillTargetEnum.Self)
        {
            targetPlayerPPDs.Add(GetGamePlayer(selfId).ppData);
        }
        else if (targetType == SkillTargetEnum.Teammate)
        {
            for (int i = 0; i < len; i++)
            {
                var item = _list[i];
                if(item != null)
                {
                    if(item.TeamID == teamId && item.PlayerID != selfId){
                    targetPlayerPPDs.Add(item);
                }
                }
                
            }
        }
        else if (targetType == SkillTargetEnum.SeldAndTeammate)
        {
            for (int i = 0; i < len; i++)
            {
                var item = _list[i];
                if(item != null)
                {
                    if(item.TeamID == teamId){
                    targetPlayerPPDs.Add(item);
                }
                }
                
            }
        }
        else if (targetType == SkillTargetEnum.Enemy)
        {
            for (int i = 0; i < len; i++)
            {
                var item = _list[i];
                if(item != null)
                {
                    if(item.TeamID != teamId){
                    targetPlayerPPDs.Add(item);
                }
                }
                
            }
        }

        return targetPlayerPPDs;
    }

    public PlayerPrivateData GetPlayerDataByPlayerId(string playerId, bool useInitDic = false)
    {
        foreach (var item in allPlayer_Dic.Keys)
        {
            if (item == playerId)
            {
                return allPlayer_Dic[item];
            }
        }
        // The starting snapshot is used only when the caller asks for it, so players who have left
        // can still be resolved by ID.
        if (useInitDic)
        {
            foreach (var item in allInitPlayer_Dic.Keys)
            {
                if (item == playerId)
                {
                    DebugGame.Log("常用字典未查到数据，返回初始化的房间数据");
                    return allInitPlayer_Dic[item];
                }
            }
        }
        return null;
    }



    /// <summary>
    /// Finds the living teammate of the local player with the lowest positive Health within 10
    /// units, excluding the local player. It returns that teammate's OwnerID, or "0" when none
    /// qualifies.
    /// </summary>
    public string GetLowBloodPlayerID()
    {
        string result = "0";
        int targetHealth = 9999999;
        int len = _list.Count;
        for (int i = 0; i < len; i++)
        {
            if (_list[i] != null)
            {
                var item = _list[i].BaseCtrl;
                if (item != null && item.SideID == PlayerCtrl.LocalPlayerInstance.SideID
                   && !item.HasDead
                   && item.OwnerID != PlayerCtrl.LocalPlayerInstance.OwnerID
                   && Vector3.Distance(item.transform.position, PlayerCtrl.LocalPlayerInstance.transform.position) <= 10f
                   )
                {
                    // The comparison is strict, so when two teammates share the lowest health, the
                    // first one found in _list is kept.
                    if (targetHealth > item.Health && item.Health > 0)
                    {
                        targetHealth = item.Health;
                        result = item.OwnerID;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the transform of the nearest living character on a side other than self's. Squared
    /// distances are compared against 10000, so only characters within 100 units can be chosen.
    /// Example: enemies at 30 and 120 units give 900 and 14400, and the first is picked.
    /// </summary>
    public Transform GetNearOtherTeamPlayerTrans(PlayerCtrl self)
    {
        Transform target = null;
        float shortestSqrtDis = 10000;

        int len = _list.Count;
        for (int i = 0; i < len; i++)
        {
            if (_list[i] != null)
            {
                var item = _list[i].BaseCtrl;
                if (item != null && !item.HasDead && item.SideID != self.SideID)
                {
                    float sqtrDis = Vector3.SqrMagnitude(item.transform.position - self.transform.position);
                    if (sqtrDis < shortestSqrtDis)
                    {
                        target = item.transform;
                        shortestSqrtDis = sqtrDis;
                    }
                }
            }
        }

        return target;
    }


    /// <summary>
    /// Collects characters within distance of targetPos. Players are always eligible, and bosses
    /// only when includeBoss is true. An OwnerID found anywhere inside safeNames, by substring
    /// match, is left out.
    /// </summary>
    public List<CharacterBaseCtrl> GetNearPosPlayers(Vector3 targetPos, float distance, bool includeBoss = false, string safeNames = "name|name|name")
    {
        List<CharacterBaseCtrl> list = new List<CharacterBaseCtrl>();
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].BaseCtrl == null) continue;

            // The target's height is replaced with each character's own height, so the test
            // measures horizontal distance only.
            targetPos = new Vector3(targetPos.x, _list[i].BaseCtrl.transform.position.y, targetPos.z);
            if (_list[i].BaseCtrl.characterType == CharacterType.Player)
            {
                if (Vector3.Distance(targetPos, _list[i].BaseCtrl.transform.position) < distance && !safeNames.Contains(_list[i].BaseCtrl.OwnerID))
                {
                    DebugGame.Log("确认添加 + " + Vector3.Distance(targetPos, _list[i].BaseCtrl.transform.position));
                    list.Add(_list[i].BaseCtrl);
                }
            }
            else if (_list[i].BaseCtrl.characterType == CharacterType.Boss)
            {
                if (includeBoss && Vector3.Distance(targetPos, _list[i].BaseCtrl.transform.position) < distance && !safeNames.Contains(_list[i].BaseCtrl.OwnerID))
                {
                    DebugGame.Log("确认添加 + " + Vector3.Distance(targetPos, _list[i].BaseCtrl.transform.position));
                    list.Add(_list[i].BaseCtrl);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the Photon player owning this ID's controller, or null. It logs whether the
    /// controller or its photonView was missing.
    /// </summary>
    public Photon.Realtime.Player GetPhotonPlayerByPlayerID(string playerid)
    {
        var tmp = GetPlayerDataByPlayerId(playerid);
        if (tmp == null)
        {
            return null;
        }
        if (tmp.BaseCtrl != null && tmp.BaseCtrl.photonView != null)
        {
            return tmp.BaseCtrl.photonView.Owner;
        }
        else
        {
            if (tmp.BaseCtrl == null)
            {
                DebugGame.Log("GetPhoton.Realtime.PlayerByPlayerID   ppdata.playerCtrl == null", DebugColor.Custom_PurplePlus);
            }
            else if (tmp.BaseCtrl.photonView == null)
            {
                DebugGame.Log("GetPhoton.Realtime.PlayerByPlayerID   ppdata.playerCtrl.photonView == null", DebugColor.Custom_PurplePlus);
            }
            return null;
        }
    }



    /// <summary>
    /// Counts robot records in _list, including those whose controller is gone.
    /// </summary>
    public int GetRobotCount()
    {
        int len = _list.Count;
        int result = 0;
        for (int i = 0; i < len; i++)
        {
            if (_list[i].isRobot)
            {
                result++;
            }
        }
        return result;
    }


    /// <summary>
    /// 判断两个玩家是否为同一队伍
    /// </summary>
    public bool IsTeamMate(string id1, string id2)
    {
        // Compares teams from the starting snapshot, so the answer reflects team assignment at
        // match start rather than any later change.
        if (allInitPlayer_Dic.ContainsKey(id1) && allInitPlayer_Dic.ContainsKey(id2))
        {
            return allInitPlayer_Dic[id1].TeamID == allInitPlayer_Dic[id2].TeamID;
        }
        Debug.LogError("判断是否为队友时，初始化数据里没有目标玩家！！");
        return false;
    }

    /// <summary>
    /// Text built each loop pass from the master's nickname, ping and same-ping count.
    /// </summary>
    string masterName = string.Empty;
    /// <summary>
    /// Ping limit for the current master and for candidates: above it the master should be
    /// replaced, and at or below it a player may be chosen.
    /// </summary>
    int ChangeMasterPing = 150;
    int ChangeMasterDelayCount = 3;//不知道多少次相同值才算网络出了问题
    //循环检测网络延迟
    IEnumerator IE_LoopCheckMasterPing()
    {
        yield return new WaitForSeconds(3f);//为了不要在玩家数据没刷上去之前检查
        // Polls every 0.1 seconds until the local player exists, because the loop below reads its
        // OwnerID and photonView.
        do
        {
            yield return new WaitForSeconds(0.1f);
        }
        while (PlayerCtrl.LocalPlayerInstance == null);



        // Every 0.2 seconds, a non-master client checks whether the master's connection looks bad.
        // It then decides whether it should take the master role itself. Each client tests only
        // its own ID against the chosen one.
        while (true)
        {
            if (!PhotonNetwork.IsMasterClient)
            {

                bool needChange = false;
                string goodMaster = "999999999";
                string ifNoGoodMasterThenThisBetter = "999999999";
                int newPing = 9999;
                bool localIsMaster = false;
                for (int i = 0; i < _list.Count; i++)
                {
                    if (!_list[i].isRobot)
                    {
                        // First-seen players start with last ping 1 and counter 0; the first real
                        // reading usually differs and resets the counter to 0.
                        if (!playerLastPing_Dic.ContainsKey(_list[i].PlayerID))
                        {
                            playerLastPing_Dic.Add(_list[i].PlayerID, 1);
                        }
                        if (!playerSamePingCounter_Dic.ContainsKey(_list[i].PlayerID))
                        {
                            playerSamePingCounter_Dic.Add(_list[i].PlayerID, 0);
                        }
                        var ctr = _list[i].BaseCtrl as PlayerCtrl;
                        if (ctr != null)
                        {
                            // A ping that stays identical on consecutive checks is counted as a
                            // possible stall. With ChangeMasterDelayCount 3, three repeated
                            // readings, about 0.6 seconds at the 0.2-second interval, mark the
                            // player stalled.
                            if (playerLastPing_Dic[_list[i].PlayerID] == ctr.PlayerPing)
                            {
                                playerSamePingCounter_Dic[_list[i].PlayerID]++;
                            }
                            else
                            {
                                playerSamePingCounter_Dic[_list[i].PlayerID] = 0;
                            }
                            playerLastPing_Dic[_list[i].PlayerID] = ctr.PlayerPing;

                            if (ctr.photonView != null && ctr.photonView.Owner != null)
                            {
                                if (ctr.photonView.Owner.IsMasterClient)
                                {
                                    localIsMaster = true;
                                    // The master needs replacing if its ping is above 150 or its
                                    // readings have stalled.
                                    if (ctr.PlayerPing > ChangeMasterPing || playerSamePingCounter_Dic[_list[i].PlayerID] >= ChangeMasterDelayCount)
                                    {
                                        needChange = true;
                                    }

                                }
                                else
                                {
                                    if (ctr.PlayerPing <= ChangeMasterPing && playerSamePingCounter_Dic[_list[i].PlayerID] < ChangeMasterDelayCount)
                                    {

                                        // Among healthy candidates, the one with the lowest
                                        // PlayerID by string comparison wins, so the choice does
                                        // not depend on roster order. Example: "A12" and "A05",
                                        // both under 150, give "A05".
                                        if (_list[i].PlayerID.CompareTo(goodMaster) < 0)
                                        {
                                            goodMaster = _list[i].PlayerID;
                                        }
                                    }
                                    // Fallback candidate: the lowest ping among non-master players
                                    // that are not stalled, even if above 150.
                                    if (ctr.PlayerPing < newPing && playerSamePingCounter_Dic[_list[i].PlayerID] < ChangeMasterDelayCount)
                                    {
                                        newPing = ctr.PlayerPing;
                                        ifNoGoodMasterThenThisBetter = _list[i].PlayerID;
                                    }
                                }
                            }
                        }
                    }
                }

                // If no roster entry belonged to the master client, the master is treated as gone
                // and a change is forced.
                if (!localIsMaster)
                {
                    needChange = true;
                }

                if (needChange)
                {
                    // The sentinel "999999999" means no candidate was found, so the choice falls
                    // through to the next tier.
                    if (goodMaster != "999999999")
                    {
                        DebugGame.Log("[延迟检测]决定切换房主给ID：" + GetPlayerDataByPlayerId(goodMaster).NickName, DebugColor.Green);


                        DebugGame.Log("[延迟检测]本地玩家ID：" + PlayerCtrl.LocalPlayerInstance.OwnerID, DebugColor.Green);

                        // Only the client whose own OwnerID equals the chosen ID calls
                        // SetMasterClient, passing itself.
                        if (goodMaster == PlayerCtrl.LocalPlayerInstance.OwnerID)
                        {
                            DebugGame.Log("[延迟检测]本地主动切换为新房主！", DebugColor.Cyan);
                            PhotonNetwork.SetMasterClient(PlayerCtrl.LocalPlayerInstance.photonView.Owner);
                        }
                    }
                    else if (ifNoGoodMasterThenThisBetter != "999999999")
                    {
                        DebugGame.Log("[延迟检测]没选到Ping小于150的房主，本地选到Ping最低房主ID为" + ifNoGoodMasterThenThisBetter, DebugColor.Green);

                        if (ifNoGoodMasterThenThisBetter == PlayerCtrl.LocalPlayerInstance.OwnerID)
                        {
                            DebugGame.Log("[延迟检测]本地主动切换为新房主！", DebugColor.Cyan);
                            PhotonNetwork.SetMasterClient(PlayerCtrl.LocalPlayerInstance.photonView.Owner);
                        }
                    }
                    else
                    {
                        // Last resort: the local client takes the role only if no living human in
                        // the roster has a smaller OwnerID.
                        DebugGame.Log("[延迟检测]不满足所有选房主条件！切换房主为房间内ID最小玩家", DebugColor.Green);
                        //所有人ping都很高，也都很撑的情况下取存活中房间内ID最小的
                        bool isMinID = true;
                        for (int i = 0; i < _list.Count; i++)
                        {
                            if (!_list[i].isRobot && _list[i].BaseCtrl != null)
                            {
                                if (_list[i].BaseCtrl.OwnerID.CompareTo(PlayerCtrl.LocalPlayerInstance.OwnerID) < 0)
                                {
                                    isMinID = false;
                                    break;
                                }
                            }
                        }
                        if (isMinID)
                        {
                            DebugGame.Log("[延迟检测]本地主动切换为新房主！", DebugColor.Cyan);
                            PhotonNetwork.SetMasterClient(PlayerCtrl.LocalPlayerInstance.photonView.Owner);
                        }
                    }
                }
            }


            if (PhotonNetwork.MasterClient != null)
            {
                string masterNick = PhotonNetwork.MasterClient.NickName;
                // The master's Photon NickName is used as the player ID key for this lookup.
                var masterPlayer = GetPlayerDataByPlayerId(masterNick);
                if (masterPlayer != null)
                {
                    masterName = masterPlayer.NickName;
                    if (masterPlayer.BaseCtrl != null)
                    {
                        masterName += "  Ping：" + (masterPlayer.BaseCtrl as PlayerCtrl).PlayerPing;
                    }
                    if (playerSamePingCounter_Dic.ContainsKey(masterPlayer.PlayerID))
                    {
                        masterName += " PingDelay: " + playerSamePingCounter_Dic[masterPlayer.PlayerID];
                    }
                }
            }
            // Runs on master and non-master clients alike, so masterName stays current after the
            // role changes hands.
            yield return new WaitForSeconds(0.2f);
        }
    }
}
