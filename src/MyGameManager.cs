/*
 * Runs the battle scene on each client: it spawns the local hero and any room robots, keeps a
 * shared set of collectible beans in sync over Photon RPCs, drives the tutorial steps, and handles
 * settings toggles, death and reborn UI, and leaving the room. Beans pass through two dictionaries
 * keyed by bean ID. The position dictionary is the logical set that RPCs add to and that is sent
 * to newly joined players. The object dictionary holds the pooled scene objects spawned for those
 * IDs. New bean requests carry the sender's bean counter, so a receiver can drop requests that are
 * behind. Awake must run before Start, because Start and the spawn coroutines use the GameMode,
 * the toggles and the static Instance that Awake sets up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using IO.Operations;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Newtonsoft.Json;

/// <summary>
/// Pairs a spawn transform with the team that may use it; GetRandomPos keeps only the entries whose
/// teamId matches the requested team.
/// </summary>
[System.Serializable]
public class RebornPosition
{
    public Transform transformPos;
    public int teamId;
}

public class MyGameManager : MonoBehaviourPunCallbacks
{
    public GameObject HandGuide;
    public GameObject FinishObj;
    public Text FinishTxt;
    public Text txtAlive_Language;
    public bool _notLeaveRoom;

    public Transform Ins_Layer_Bottom_1;
    public Transform Ins_Layer_Top_1;
    public Transform Ins_Layer_Top_2;
    public Transform Ins_Layer_Top_3;

    public static MyGameManager Instance;

    /// <summary>
    /// Each entry links a HeroId to a hero prefab. The local player and the robots are spawned from
    /// the prefab whose HeroId matches their hero ID; PhotonNetwork instantiates it by the prefab's
    /// name.
    /// </summary>
    [Tooltip("玩家预制件，主角啊主角")]

    public List<MyGamePlayer> playerPrefabList;
    public Transform MainCanvas { get { return Canvas_T; } }

    public Transform EffectStay_T;
    public Transform Canvas_T;

    public GameObject deathPanelPrefab;
    private Transform deathPanel_T;

    public Text timeText;
    public Text ReadyTxt;
    public Text countDownText;
    public Text TowerAddNumTxt;

    public Text skillNum;
    public Text beSkillNum;
    public Text assistNum;

    [HideInInspector]
    public GameModeManager GameMode;

    public CanvasGroup SubTrans;

    public GameObject Obj_SettingPanel;
    public GameObject objPanelExit;
    public Toggle Tog_Music;
    public Toggle Tog_MusicBg;
    public Toggle Tog_OperationFix;
    public Toggle Tog_OperationMove;
    public WndFpsMono wndFpsMono;
    public Toggle Tog_Fps;
    public Toggle Tog_Ping;
    public WndComboMono wndComboMono;
    public WndNewResultMono wndNewResultMono;
    public WndNewLotteryMono wndNewLotteryMono;

    public Text txtGuide_1;
    public Text txtGuide_2;
    public Text txtGuide_3;
    public Text txtGameOver_Language;

    #region 方法名常量
    /// <summary>
    /// PUN finds an RPC target by its method name, so each string here must match, character for
    /// character, a [PunRPC] method below.
    /// </summary>
    public const string Method_DropArea = "DropArea";
    public const string Method_RPC_MyManagerAddBeans = "MyManagerAddBeans";
    public const string Method_RPC_AddPassiveSkillBeans = "AddPassiveSkillBeans";
    public const string Method_RPC_AddCrystalKey = "RPC_AddCrystalKey";
    public const string Method_RPC_BeanFly = "BeanFly";
    public const string Method_RPC_RefreshGameTime = "RefreshGameTime";
    public const string Method_RPC_RefreshFlagShow = "RefreshFlagShow";
    #endregion

    public GameObject Btn_Setting;

    /// <summary>
    /// Created once, on the first ShowRebornCountDown, and reused after that; rebornCountDownText
    /// is the child Text inside it that shows the number.
    /// </summary>
    private GameObject instance;
    private GameObject rebornCountDownObj;
    private Text rebornCountDownText;

    /// <summary>
    /// Maps team IDs 1 to 3 to the tower-count Text slots. The local team always maps to slot 0, so
    /// the player's own count sits in the first slot.
    /// </summary>
    private Dictionary<int, Text> teamFlagCountText_Dict = new Dictionary<int, Text>();

    /// <summary>
    /// The highest global bean ID this client has accepted. Non-death bean IDs are numbered up from
    /// it, and incoming requests that are behind it are dropped.
    /// </summary>
    private int beanCreateID;//豆豆的ID
    /// <summary>
    /// A local running suffix for owner-prefixed bean IDs (OwnerID_gameTimeInt_count). It keeps
    /// those IDs unique for one owner without touching beanCreateID.
    /// </summary>
    private int deathBeanCreateCount;
    private float transValue = 0;//转场动画状态，渐变淡入淡出状态
    public float playerNewShoveValue = 1f;
    public List<GameObject> Rank_ObjList = new List<GameObject>();
    [HideInInspector]
    public string mapName = "Map_5";
    //所有豆豆
    private Dictionary<string, Vector2> AllBeansPosDic = new Dictionary<string, Vector2>();
    /// <summary>
    /// Gives other code read access to the live bean position set. Callers get the same dictionary
    /// instance, not a copy, so any change they make affects the bean bookkeeping here.
    /// </summary>
    public Dictionary<string, Vector2> AllBeansPosDic_public { get { return AllBeansPosDic; } }
    //所有旗帜
    private Dictionary<int, CaptureFlagSystem> flagSysDict = new Dictionary<int, CaptureFlagSystem>();
    /// <summary>
    /// Holds only the beans that have a spawned scene object. BeanFly removes an ID from here
    /// before the object flies away, so a second fly request for the same ID finds nothing and does
    /// nothing.
    /// </summary>
    private Dictionary<string, GameObject> AllBeansObjDic = new Dictionary<string, GameObject>();
    private static Callback mb;

    /// <summary>
    /// The periodic spawner skips a round once the position set holds this many beans. The check
    /// runs before a round, so one round of 10 can push the total past the cap, for example from
    /// 127 to 137.
    /// </summary>
    private int maxBeansNum = 128;
    //飘字UI列表
    private List<ShowUI> showUIList = new List<ShowUI>();

    private int guideLevel;
    /// <summary>
    /// The tutorial step this client last entered through UpdateLocalGuide. It is separate from
    /// GameDataManager.GuideLevel, which several checks below read as well.
    /// </summary>
    public int GuideLevel
    {
        get { return guideLevel; }
        private set { guideLevel = value; }
    }

    int[] _aiconfigs = { 15, 17, 15, 15, 16, 15, 16 };

    void Awake()
    {
        // The static is assigned first so that anything created later in this scene can reach the
        // manager through MyGameManager.Instance.
        Instance = this;

        // Sets the LaunchManager's read-only flag for the time this battle scene is running.
        LaunchManager.instance._isReadOnly = true;

        string gameSkinPath = "NONE";
        if (gameSkinPath != "NONE")
        {
            var obj = Instantiate(Resources.Load<GameObject>(gameSkinPath));
            obj.transform.SetParent(this.Ins_Layer_Top_3);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Btn_Setting.transform.localPosition + new Vector3(-193, -89, 0);
            obj.SetActive(true);
        }

        // Uses a GameModeManager on this same object if there is one; otherwise it creates a
        // separate GameObject that holds one, so GameMode is never left null.
        GameMode = GetComponent<GameModeManager>();
        if (GameMode == null)
        {
            var go = new GameObject("GameModeManager");
            GameMode = go.AddComponent<GameModeManager>();
        }

        if (timeText != null)
        {
            timeText.gameObject.SetObjActive(true);
        }

        if (this.Tog_MusicBg != null)
        {
            // Each toggle gets its stored value before its listener is added, so the initial
            // assignment does not play a click sound or run the change handler.
            this.Tog_MusicBg.isOn = MgrMusic.Instance.isPlayBGM;
            this.Tog_MusicBg.onValueChanged.AddListener((bool isOn) => 
            {
                MgrMusic.Instance.SoundPlay(eUiSfxType.Click);
                this.OnMusicBgValueChanged(isOn);
            });
        }
        if (this.Tog_Music != null)
        {
            this.Tog_Music.isOn = MgrMusic.Instance.isPlayClip;
            this.Tog_Music.onValueChanged.AddListener((bool isOn) => 
            {
                MgrMusic.Instance.SoundPlay(eUiSfxType.Click);
                this.OnMusicValueChanged(isOn);
            });
        }
        Obj_SettingPanel.SetObjActive(false);

        if (Tog_OperationFix != null)
        {
            // Tog_OperationFix shows the inverse of BattleOpType, which is the same mapping
            // OnOpFixChanged writes back: fixed on means BattleOpType false.
            this.Tog_OperationFix.isOn = false;
            this.Tog_OperationFix.isOn = !MgrMusic.Instance.BattleOpType;
            this.Tog_OperationFix.onValueChanged.AddListener((bool isOn) => {
                MgrMusic.Instance.SoundPlay(eUiSfxType.Click);
                OnOpFixChanged(isOn);
            });
        }

        if (Tog_OperationMove != null)
        {
            this.Tog_OperationMove.isOn = false;
            this.Tog_OperationMove.isOn = MgrMusic.Instance.BattleOpType;
        }

        if (Tog_Fps != null)
        {
            this.Tog_Fps.onValueChanged.AddListener((bool isOn) => {
                MgrMusic.Instance.SoundPlay(eUiSfxType.Click);
                OnTog_FpsValueChanged(isOn);
            });
        }
        if (Tog_Ping != null)
        {
            this.Tog_Ping.onValueChanged.AddListener((bool isOn) => {
                MgrMusic.Instance.SoundPlay(eUiSfxType.Click);
                OnTog_PingValueChanged(isOn);
            });
        }

        // Fills the alive-count label with the localized text for entry 101001 followed by a
        // colon.
        txtAlive_Language.SetText(BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(101001) + ":");
    }
    void Start()
    {
        // The room state is set to InGame before any spawning, so the rest of the launch flow sees
        // that the battle has started.
        LaunchManager.instance.gameRoomState = GameRoomState.InGame;    // 刚进入战斗场景，更新房间状态为正在战斗中
        if (this.playerPrefabList.Count < 1)
        {
            DebugGame.Log("MissingplayerPrefab Reference. Please set it up in GameObject 'Game Manager'", DebugColor.Red);
        }
        else
        {
            bool needRandomTeamPosID = false;
            //创建自己的角色
            if (PlayerCtrl.LocalPlayerInstance == null)
            {
                // During a reconnect the local hero is not spawned here, which avoids creating a
                // second networked copy of a player who may still exist in the room.
                if (LaunchManager.instance.onReconnect == false)
                {
                    StartCoroutine(CreateOne(needRandomTeamPosID));
                }
            }
            else
            {
                DebugGame.Log("Ignoring scene load for " + SceneManagerHelper.ActiveSceneName, DebugColor.Null);
            }
        }
        // Starts the shared match timer with the scene's time and countdown labels;
        // RefreshGameTime later overwrites LaunchManager.gameTimeFloat from the master's value.
        LaunchManager.instance.BeginGameTimeCountDown(timeText, countDownText);
        RoomType gRoomType = GameDataManager.RoomType;
        switch (gRoomType)
        {
            case RoomType.TeamRank:
            case RoomType.SelfRoom:
            case RoomType.SoloRank:
                // Only these three room types spawn beans over time. Each client runs its own
                // loop, and the bean counter check in MyManagerAddBeans settles requests from
                // different clients.
                StartCoroutine(LoopCreateBeans());
                if (gRoomType == RoomType.SoloRank)
                {
                    // In SoloRank the assist counter is hidden, so the kill and killed counters
                    // are moved to x = 0 and x = 90 to close the gap.
                    this.skillNum.transform.parent.transform.localPosition = new Vector3(0, 0, 0);
                    this.beSkillNum.transform.parent.transform.localPosition = new Vector3(90, 0, 0);
                    this.assistNum.transform.parent.gameObject.SetActive(false);
                }
                break;
            case RoomType.TrainingRoom:

                break;
            case RoomType.GuideRoom:
                break;
            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.LavaGuide:
                // Lava modes show the extra mode timer text and spawn no beans; CreateBeans also
                // returns early for these modes.
                this.GetNewModeTimeText().SetObjActive(true);
                break;
            default:
                break;
        }
        // Each result or combo window is only set up when both its singleton and its scene view
        // exist, so a scene without one of these views still starts.
        if (BaseWndSingleton<WndCombo, WndComboMono>.Instance != null && wndComboMono != null)
        {
            BaseWndSingleton<WndCombo, WndComboMono>.Instance.OnInit(wndComboMono.gameObject);
        }
        if (BaseWndSingleton<WndNewResult2, WndNewResultMono>.Instance != null && wndNewResultMono != null)
        {
            BaseWndSingleton<WndNewResult2, WndNewResultMono>.Instance.OnInit(wndNewResultMono.gameObject);
        }
        if (BaseWndSingleton<WndNewLottery2, WndNewLotteryMono>.Instance != null && wndNewLotteryMono != null)
        {
            BaseWndSingleton<WndNewLottery2, WndNewLotteryMono>.Instance.OnInit(wndNewLotteryMono.gameObject);
        }
        txtGuide_1.SetText(CommonFunction.GetNewGuideString(1));
        txtGuide_2.SetText(CommonFunction.GetNewGuideString(2));
        txtGuide_3.SetText(CommonFunction.GetNewGuideString(3));

        // The tutorial starts at step 1 only while the stored guide level is below 3; at a higher
        // level the guide text stays unset.
        if (GameDataManager.IsOpenGuide)
        {
            if (GameDataManager.GuideLevel < 3)
            {
                Instance.UpdateLocalGuide(1);
            }
        }
    }
    public void OnRefreshResultData(List<PlayerPrivateData> _dataList)
    {
    }
    public void BeginCreate()
    {
        // Robots are only spawned when LaunchManager lists robot IDs; BeginCreateRobot then spaces
        // them out over time.
        if (LaunchManager.instance.RobotIDs.Count > 0)
        {
            DebugGame.Log("开始创建机器人", DebugColor.Null);
            StartCoroutine(BeginCreateRobot());
        }
    }
    #region 游戏内玩家操作


    void Update()
    {

        // Pressing G loads the UI scene directly, without leaving the Photon room first.
        if (Input.GetKeyUp(KeyCode.G))
        {
            SceneManager.LoadScene("Scene_Ui_New");
        }
    }

    #endregion

    #region 玩家连接断开回调

    public override void OnPlayerEnteredRoom(Player other)
    {
        DebugGame.Log("玩家连接游戏： " + other.NickName, DebugColor.Null);
        // Only the master replies, and only to the new player, so the newcomer's match timer
        // starts from the master's current value and not from zero.
        if (PhotonNetwork.IsMasterClient)
        {
            DebugGame.Log("玩家连接游戏 isMasterClient " + PhotonNetwork.IsMasterClient, DebugColor.Null);
            photonView.RPC(Method_RPC_RefreshGameTime, other, new object[] { LaunchManager.instance.gameTimeFloat });
        }
    }
    public void AdjustGameTime()
    {
        // AllBuffered also stores the call on the server, so players who join later get this time
        // when they enter the room.
        photonView.RPC(Method_RPC_RefreshGameTime, RpcTarget.AllBuffered, new object[] { LaunchManager.instance.gameTimeFloat });
    }
    public override void OnPlayerLeftRoom(Player other)
    {
        // Player IDs of three characters or fewer are treated as unreadable; the player is then
        // only logged and not removed from any bookkeeping.
        if(other.NickName.Length > 3)
        {
            DebugGame.Log("GameID:" + other.ActorNumber + "玩家ID" + other.NickName + "断开连接", DebugColor.Null);
            
            if (PhotonNetwork.IsMasterClient)
            {
                if (
                    GameDataManager.RoomType == RoomType.LavaRank ||
                    GameDataManager.RoomType == RoomType.LavaRankDeadFight ||
                    GameDataManager.RoomType == RoomType.LavaGuide)
                {
                    // In lava modes the master deals 10000 damage to the leaving player's
                    // character, taken as enough to kill it, so the match logic counts the player
                    // as dead instead of leaving a live character with no owner.
                    CharacterBaseCtrl robotCtrl = RoomDataManager.instance.GetPlayerCtrl(other.NickName);
                    robotCtrl.OnDamage(10000, other.NickName, new List<SkillEffect>(), 0, null, 0f);
                }
            }
            // The player is removed from room data before their HP UI is cleared; both are looked
            // up by the same NickName key.
            RoomDataManager.instance.RemovePlayer(other.NickName);
            HpUIRoot.Instance.OnMyPlayerDisconnected(other.NickName);

            HpUIRoot.Instance.Delete(other.NickName);
        }
        else
        {
            DebugGame.LogError("断开连接的玩家ID无法获取");
        }
    }
    public override void OnLeftRoom()
    {
        // After leaving, assets that are no longer referenced are unloaded. The UI scene is then
        // loaded unless the current level is 0.
        Resources.UnloadUnusedAssets();

        if (LaunchManager.nowLevel != 0)
        {
            SceneManager.LoadScene("Scene_Ui_New");
        }

    }
    #endregion

    #region 游戏小目标

    [PunRPC]
    void DropArea(int lavaStateInt, int index)
    {
        // Forwards the lava area drop, with its state and area index, to the active game mode
        // through its notifier as a ModeMsg.DropArea message.
        GameModeManager.Instance.GameMode.Notify.broadcast((ushort)ModeMsg.DropArea, lavaStateInt, index);
    }

    ///增加豆子的RPC函数。这里的内容通过豆豆的id判断实际的处理步骤。
    [PunRPC]
    void MyManagerAddBeans(string[] beansIdArray, Vector2[] addBeansArray, string id, int lastLength, int beanType, bool isDeath, Vector3 deathPos)
    {
        // The ID and position arrays are read in parallel by index, so a request whose lengths
        // differ is dropped whole.
        if (beansIdArray.Length != addBeansArray.Length)
        {
            DebugGame.Log("生成长度不对等请检查！", DebugColor.Red);
            return;
        }
        // Death drops skip this check because their IDs are owner-prefixed and never take part in
        // the numbering. Example: local counter 48, a request arrives with lastLength 40, and
        // since 48 > 40 it is ignored as stale; a request with lastLength 48 and 2 beans is
        // accepted and the counter becomes 50.
        if (isDeath == false)
        {
            int SaveId = beanCreateID;
            if (SaveId > lastLength)
            {
                DebugGame.LogWarning("无视落后的全场豆豆创建请求", DebugColor.Null);
                return;
            }
            // Only an accepted request moves the counter, to lastLength + count.
            beanCreateID = lastLength + beansIdArray.Length;
        }
        //开始添加豆豆存储池
        for (int i = 0; i < beansIdArray.Length; i++)
        {
            // An ID that already exists keeps its first position; the later position is ignored.
            if (!AllBeansPosDic.ContainsKey(beansIdArray[i]))
            {
                AllBeansPosDic.Add(beansIdArray[i], addBeansArray[i]);
            }
        }
        // Objects are only spawned for IDs that are in the position set, which by now holds every
        // ID in this request.
        AddBeansObj(beansIdArray, addBeansArray, beanType, isDeath, deathPos);
    }

    //被动技能产出成功应用
    [PunRPC]
    void AddPassiveSkillBeans(string beansId, Vector2 BeansPos, int beanType, bool useDelay)
    {
        // Passive skill beans use owner-prefixed IDs, so they bypass the global bean counter and
        // are added straight to the position set.
        if (!this.AllBeansPosDic.ContainsKey(beansId))
        {
            this.AllBeansPosDic.Add(beansId, BeansPos);
        }
        AddPassiveSkillBeanObj(beansId, BeansPos, beanType, useDelay);
    }
    [PunRPC]
    void RPC_AddCrystalKey(string beansId, Vector2 BeansPos, int beanType, bool useDelay)
    {
        if (!AllBeansPosDic.ContainsKey(beansId))
        {
            AllBeansPosDic.Add(beansId, BeansPos);
        }
        // Crystal keys go into the same position and object sets as beans, so BeanFly and the sync
        // to new players handle them the same way.
        AddCrystalKeyObj(beansId, BeansPos, beanType, useDelay);
    }

    [PunRPC]
    void BeanFly(string bID, string playerID)
    {
        // The bean leaves the logical set first, so a player who joins after this does not receive
        // it.
        if (AllBeansPosDic.ContainsKey(bID))
        {
            AllBeansPosDic.Remove(bID);
        }

        if (AllBeansObjDic.ContainsKey(bID))
        {
            GameObject tempObj = AllBeansObjDic[bID];
            AllBeansObjDic.Remove(bID);
            tempObj.GetComponent<BeanSystem>().BeginFly(playerID);
        }
    }

    [PunRPC]
    void RefreshGameTime(float gTime)
    {
        DebugGame.Log("<Color=Blue>刷新游戏时间</Color>", DebugColor.Null);
        // Overwrites the local match clock with the value the master sent.
        LaunchManager.instance.gameTimeFloat = gTime;
    }

    [PunRPC]
    void RefreshFlagShow(int flagnum, int teamid, int point, bool returnToNobody)
    {
        // Updates for a flag number that was never registered through AddFlag are ignored.
        if (flagSysDict.ContainsKey(flagnum))
        {
            flagSysDict[flagnum].myTower.SetPoint(teamid, point, returnToNobody);
        }
    }

    public void AddBossBuff(string playerid)
    {
        // Applies skill 6003 to the player for a stay time of 15 at step 2 by sending
        // RPC_SkillAction to all clients on that player's photonView, with the skill data as a
        // JSON string.
        var _player = RoomDataManager.instance.GetPlayerCtrl(playerid);
        SkillParameterData _data = new SkillParameterData();
        _data.skillID = 6003;
        _data.stayTime = 15;
        _data.step = 2;
        _player.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(_data.ToJson()));
    }
    public void RefreshTowerCount(byte[] countArray)
    {
        // The team-to-slot map is built only when it is empty. Example: local team 2 maps team 1
        // to slot 1, team 2 to slot 0 and team 3 to slot 2.
        if (teamFlagCountText_Dict.Count <= 0)
        {
            switch (LaunchManager.instance.localPlayerTeamID)
            {
                case 1:
                    teamFlagCountText_Dict.Add(1, this.GetTowerCountTextList()[0]);
                    teamFlagCountText_Dict.Add(2, this.GetTowerCountTextList()[1]);
                    teamFlagCountText_Dict.Add(3, this.GetTowerCountTextList()[2]);
                    break;
                case 2:
                    teamFlagCountText_Dict.Add(1, this.GetTowerCountTextList()[1]);
                    teamFlagCountText_Dict.Add(2, this.GetTowerCountTextList()[0]);
                    teamFlagCountText_Dict.Add(3, this.GetTowerCountTextList()[2]);
                    break;
                case 3:
                    teamFlagCountText_Dict.Add(1, this.GetTowerCountTextList()[2]);
                    teamFlagCountText_Dict.Add(2, this.GetTowerCountTextList()[1]);
                    teamFlagCountText_Dict.Add(3, this.GetTowerCountTextList()[0]);
                    break;
                default:
                    DebugGame.Log("初始化未获取到localPlayerTeamID=" + LaunchManager.instance.localPlayerTeamID, DebugColor.Red);
                    break;
            }
        }

        // A update is applied only when there are three mapped slots and at least three counts;
        // countArray[0..2] belong to teams 1..3.
        if (teamFlagCountText_Dict.Count >= 3 && countArray.Length >= 3)
        {
            for (int i = 1; i <= 3; i++)
            {
                string temp = countArray[i - 1].ToString();
                teamFlagCountText_Dict[i].text = temp;
                if (i == PlayerCtrl.LocalPlayerInstance.ppData.TeamID)
                {
                    // The local team's tower count times 10 is shown as the bonus value. Example:
                    // 3 towers show "30"; a count of 0 hides the parent panel.
                    int playerTeamTower = int.Parse(temp) * 10;
                    TowerAddNumTxt.text = playerTeamTower.ToString();
                    if (playerTeamTower == 0)
                    {
                        TowerAddNumTxt.transform.parent.gameObject.SetActive(false);
                    }
                    else
                    {
                        TowerAddNumTxt.transform.parent.gameObject.SetActive(true);
                    }

                }
            }
        }
        else
        {
            DebugGame.LogError("旗帜计数设置有误，请检查！teamFlagCountText_Dict.Count =" + teamFlagCountText_Dict.Count + "|countArray.Length" + countArray.Length);
        }
    }

    /// <summary>
    /// 每次有玩家被创建的时候应该，立即往这里注册。
    /// </summary>
    /// <param name="pc">Pc.</param>
    public void OnAddPlayer(PlayerCtrl pc)
    {
        // Only the master syncs beans, and only to human players who join while beans exist;
        // robots are skipped.
        if (PhotonNetwork.IsMasterClient)
        {
            if (AllBeansPosDic.Count > 0 && (pc.isRobot == false))
            {
                //没有豆子就没必要同步了
                SendBeansDicToNewPlayer(pc);
            }
        }
    }
    /// <summary>
    /// 将本地现在的豆子信息字典发送给新玩家
    /// </summary>
    public void SendBeansDicToNewPlayer(PlayerCtrl pc)
    {

        // Copies the dictionary into two parallel arrays, IDs and positions, because RPC arguments
        // are sent as arrays.
        string[] beans_IdArray1 = new string[AllBeansPosDic.Count];
        Vector2[] addBeansArray1 = new Vector2[AllBeansPosDic.Count];
        int i = 0;
        foreach (var key in AllBeansPosDic.Keys)
        {
            // The guard stops the copy if the key count grows past the array size while it is
            // being read.
            if (i >= beans_IdArray1.Length)
            {
                DebugGame.LogError("出现奇怪的错误，可能是协程导致的");
                break;
            }
            beans_IdArray1[i] = key;
            addBeansArray1[i] = AllBeansPosDic[key];
            i++;
        }

        // The current beanCreateID is sent as well, so the new client's counter lines up and its
        // next bean requests are not dropped as stale.
        pc.photonView.RPC("RPC_CreateBeansOnConnected", RpcTarget.All, beans_IdArray1, addBeansArray1, beanCreateID);
    }
    /// <summary>
    /// 创建豆豆。会检查数量盒创建次数。
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator LoopCreateBeans()
    {
        // Each round waits a random whole number of seconds from 3 to 9, since the int overload of
        // Random.Range excludes its upper bound.
        while (true)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(3, 10));
            //总钻石数量限制
            if (AllBeansPosDic.Count < maxBeansNum && PlayerCtrl.LocalPlayerInstance != null)
            {
                int t_num = 1;
                for (int i = 0; i < t_num; i++)
                {
                    // One round asks for 8 beans of type BEAN_2 and 2 of type BEAN_1 as two
                    // separate RPCs, each numbered from beanCreateID at the moment it is sent.
                    CreateBeans(8, (int)BuildingPoolType.BEAN_2, Vector3.one, false);
                    CreateBeans(2, (int)BuildingPoolType.BEAN_1, Vector3.one, false);
                }
            }
        }
    }
    /// <summary>
    /// 机器人生成延时
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator BeginCreateRobot()
    {
        List<string> robotIDList = LaunchManager.instance.RobotIDs;

        // The first robot waits 0.2 seconds and each one after it waits 1 second more. Example:
        // with 3 robots they spawn at about 0.2, 1.2 and 2.2 seconds.
        bool _isStart = true;
        float _waitFreeTime = 0;
        for (int i = 0; i < robotIDList.Count; i++)
        {
            if (_isStart)
            {
                _waitFreeTime = 0.2f;
                _isStart = false;
            }
            else
            {
                _waitFreeTime = 1f;
            }

            yield return new WaitForSeconds(_waitFreeTime);
            CreateOneRobot(robotIDList[i], false, false);
        }
        yield break;
    }
    //提供给Tower的，添加旗帜函数。
    public void AddFlag(CaptureFlagSystem cfs)
    {
        // Flags are keyed by flagNum. For a duplicate number only an error is logged and the first
        // registered flag is kept.
        if (!flagSysDict.ContainsKey(cfs.flagNum))
        {
            flagSysDict.Add(cfs.flagNum, cfs);
        }
        else
        {
            DebugGame.LogError("旗帜添加出错，标识号码重复请检查！GO.name =" + cfs.name);
        }
    }

    #endregion

    #region 创建各种豆豆

    public void CreateBeans(int count, int beanType, Vector3 deathPos, bool isDeath)//1豆豆类型1_0
    {
        // Lava modes have no beans, so no request is sent for them.
        RoomType gameType = GameDataManager.RoomType;
        switch(gameType)
        {
            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.LavaGuide:
                return;
            default:
                break;
        }

        // During the tutorial (stored level below 2) beans are only created once the local guide
        // step is exactly 2.
        if (GameDataManager.GuideLevel < 2 && this.GuideLevel != 2)
        {
            return;
        }
        string[] beansIdArray = new string[count];
        Vector2[] addBeansArray = new Vector2[count];
        for (int i = 0; i < count; i++)
        {
            if (isDeath)
            {
                // Death bean IDs take the form OwnerID_gameTimeInt_n. The running n keeps IDs from
                // one owner unique, even within the same second.
                beansIdArray[i] = PlayerCtrl.LocalPlayerInstance.OwnerID + "_" + LaunchManager.instance.gameTimeInt + "_" + deathBeanCreateCount;
                deathBeanCreateCount++;
                addBeansArray[i] = GetOnePisitionSafeAroundDeathPos(deathPos);
            }
            else
            {
                // Normal beans are numbered after the current counter. Example: with beanCreateID
                // 40 and count 8, the IDs are "41" to "48", and the counter value 40 is sent as
                // lastLength.
                beansIdArray[i] = (beanCreateID + i + 1).ToString();//豆子ID
                addBeansArray[i] = GetOnePisitionSafe();
            }
        }
        // Sent to all clients, this client included, and MyManagerAddBeans then adds the beans on
        // every client.
        photonView.RPC(Method_RPC_MyManagerAddBeans, RpcTarget.All, beansIdArray, addBeansArray, PlayerCtrl.LocalPlayerInstance.OwnerID, beanCreateID, beanType, isDeath, deathPos);
    }

    /// <summary>
    /// 被动技能产出的豆子作用函数
    /// </summary>
    public void CreatePassiveSKBean(int beanType, Vector3 deathPos, bool isDeath)//1豆豆类型1-2
    {
        // The order of checks differs from CreateBeans: here any stored guide level below 2 blocks
        // creation, whatever the local guide step is.
        if (GameDataManager.GuideLevel < 2)
        {
            return;
        }
        RoomType gameType = GameDataManager.RoomType;
        switch(gameType)
        {
            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.LavaGuide:
                return;
            default:
                break;
        }

        string beansId;

        // Every passive skill bean, death drop or not, gets an owner-prefixed ID, so it never
        // moves the global counter.
        beansId = PlayerCtrl.LocalPlayerInstance.OwnerID + "_" + LaunchManager.instance.gameTimeInt + "_" + deathBeanCreateCount;
        deathBeanCreateCount++;
        Vector2 addBeanPos;
        if (isDeath)
        {
            addBeanPos = GetOnePisitionSafeAroundDeathPos(deathPos);
        }
        else
        {
            addBeanPos = GetOnePisitionSafe();

        }
        // The last argument is always false, so AddPassiveSkillBeanObj receives needDelay false
        // for these beans.
        photonView.RPC(Method_RPC_AddPassiveSkillBeans, RpcTarget.All, beansId, addBeanPos, beanType, false);
    }

    public void CreatePassiveSKBeanForBox(Vector3 targetPos)
    {
        string beansId;
        beansId = PlayerCtrl.LocalPlayerInstance.OwnerID + "_" + LaunchManager.instance.gameTimeInt + "_" + deathBeanCreateCount;
        deathBeanCreateCount++;
        Vector2 addBeanPos = new Vector2(targetPos.x, targetPos.z);
        RefSkill refSkill = BaseRefDataSingleton<RefSkillList>.Instance.GetRandomSkillForBean(MySkillType.PASSIVE);
    }
    //在指定位置生成水晶
    public void CreateBeanForPosition(Vector3 targetPos, BuildingPoolType bType, bool needRandomPos = false)
    {
        // The ID follows the same owner-prefixed scheme as passive skill beans.
        string beansId;
        beansId = PlayerCtrl.LocalPlayerInstance.OwnerID + "_" + LaunchManager.instance.gameTimeInt + "_" + deathBeanCreateCount;
        deathBeanCreateCount++;
        if (needRandomPos)
        {
            // The int overload of Random.Range gives a whole-number offset from -2 to 1 on each
            // axis.
            targetPos.x += UnityEngine.Random.Range(-2, 2);
            targetPos.z += UnityEngine.Random.Range(-2, 2);
        }
        Vector2 addBeanPos = new Vector2(targetPos.x, targetPos.z);
        // Sent with true, so AddCrystalKeyObj places the key with needDelay set.
        photonView.RPC(Method_RPC_AddCrystalKey, RpcTarget.All, beansId, addBeanPos, (int)bType, true);
    }
    /// <summary>
    /// Spawns a pooled object for each ID that is in the position set and has no object yet. The 2D
    /// position becomes world x and z at a fixed height of 0.6.
    /// </summary>
    void AddBeansObj(string[] beansIdArray, Vector2[] addBeansArray, int beanType, bool isDeath, Vector3 deathPos)
    {
        for (int i = 0; i < beansIdArray.Length; i++)
        {
            if (AllBeansPosDic.ContainsKey(beansIdArray[i]))
            {
                //AllBeansObjDic中不该包含beansIdArray[i]，应当前置删除
                if (AllBeansObjDic.ContainsKey(beansIdArray[i]))
                {
                    DebugGame.LogWarning("AllBeansObjDicbu不该包含ID = " + beansIdArray[i], DebugColor.Null);
                    continue;
                }

                // The int bean type from the RPC is cast back to the pool enum to pick which
                // pooled prefab to take.
                BuildingPoolType t_beanType = (BuildingPoolType)beanType;
                GameObject gameObject = BuildingPool.instance.GetBuildingGO(t_beanType);
                gameObject.transform.localScale = Vector3.one * 1f;

                Vector3 curBeanPos = new Vector3(addBeansArray[i].x, 0.6f, addBeansArray[i].y);
                // The death position and flag go to BeanSystem.UpdatePosition together with the
                // bean position.
                gameObject.GetComponent<BeanSystem>().UpdatePosition(curBeanPos, deathPos, isDeath);
                gameObject.GetComponent<BeanSystem>().beanID = beansIdArray[i];
                gameObject.GetComponent<BeanSystem>().beanType = beanType;
                AllBeansObjDic.Add(beansIdArray[i], gameObject);
            }
        }
    }
    /// <summary>
    /// Spawns one pooled object for a single ID under the same rules as AddBeansObj. The bean
    /// position is passed as both positions and needDelay as the flag.
    /// </summary>
    public void AddPassiveSkillBeanObj(string beansId, Vector2 addBeanPos, int beanType, bool needDelay = false)
    {
        if (AllBeansPosDic.ContainsKey(beansId))
        {
            //AllBeansObjDic中不该包含beansIdArray[i]，应当前置删除
            if (AllBeansObjDic.ContainsKey(beansId))
            {
                DebugGame.LogWarning("AllBeansObjDicbu不该包含ID = " + beansId, DebugColor.Null);
                return;
            }

            GameObject gameObject = BuildingPool.instance.GetBuildingGO((BuildingPoolType)beanType);
            gameObject.transform.localScale = Vector3.one * 1f;

            Vector3 curBeanPos = new Vector3(addBeanPos.x, 0.6f, addBeanPos.y);
            gameObject.GetComponent<BeanSystem>().UpdatePosition(curBeanPos, curBeanPos, needDelay);
            gameObject.GetComponent<BeanSystem>().beanID = beansId;
            gameObject.GetComponent<BeanSystem>().beanType = beanType;
            AllBeansObjDic.Add(beansId, gameObject);
        }
    }
    /// <summary>
    /// Works like AddPassiveSkillBeanObj, but is only reached through the RPC_AddCrystalKey path.
    /// </summary>
    private void AddCrystalKeyObj(string beansId, Vector2 addBeanPos, int beanType, bool needDelay = false)
    {
        if (AllBeansPosDic.ContainsKey(beansId))
        {
            //AllBeansObjDic中不该包含beansIdArray[i]，应当前置删除
            if (AllBeansObjDic.ContainsKey(beansId))
            {
                DebugGame.LogWarning("AllBeansObjDicbu不该包含ID = " + beansId, DebugColor.Null);
                return;
            }

            BuildingPoolType t_beanType = (BuildingPoolType)beanType;
            GameObject gameObject = BuildingPool.instance.GetBuildingGO(t_beanType);
            gameObject.transform.localScale = Vector3.one * (1f);

            Vector3 curBeanPos = new Vector3(addBeanPos.x, 0.6f, addBeanPos.y);
            gameObject.GetComponent<BeanSystem>().UpdatePosition(curBeanPos, curBeanPos, needDelay);
            gameObject.GetComponent<BeanSystem>().beanID = beansId;
            gameObject.GetComponent<BeanSystem>().beanType = beanType;
            AllBeansObjDic.Add(beansId, gameObject);
        }
    }



    #endregion

    #region 创建经验球
    public void CreateExpsObj(int _exp)
    {
        // The pooled text is parented to the local player at its origin, so it follows the player.
        // Example: 25 shows "+25".
        GameObject gameObject = BuildingPool.instance.GetBuildingGO(BuildingPoolType.EXPAdd);
        gameObject.transform.SetParent(PlayerCtrl.LocalPlayerInstance.transform);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        gameObject.GetComponent<OnDestory>().text.text = "+" + _exp.ToString();
    }
    #endregion

    #region 进入房间进行豆子的添加
    //进入房间时进行豆子的添加
    public void AddLotBeanOnEnterRoom(string[] bIdArray, Vector2[] beansArray, int bCreateID)
    {
        // The sender's counter is taken as it is, so this client's next normal bean IDs continue
        // from the sender's numbering.
        beanCreateID = bCreateID;
        for (int i = 0; i < bIdArray.Length; i++)
        {
            if (!AllBeansPosDic.ContainsKey(bIdArray[i]))
            {
                AllBeansPosDic.Add(bIdArray[i], beansArray[i]);
            }
        }
        //开始添加豆豆
        StartCoroutine(AddLotBeansObj(bIdArray, beansArray));
    }
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator AddLotBeansObj(string[] beansIdArray, Vector2[] addBeansArray)
    {
        for (int i = 0; i < beansIdArray.Length; i++)
        {
            // The yield at the end of each pass runs even for skipped IDs, so each entry takes one
            // frame.
            if (AllBeansPosDic.ContainsKey(beansIdArray[i]))
            {
                //AllBeansObjDic中不该包含beansIdArray[i]，应当前置删除
                if (AllBeansObjDic.ContainsKey(beansIdArray[i]))
                {
                    DebugGame.LogWarning("AllBeansObjDicbu不该包含ID = " + beansIdArray[i], DebugColor.Null);
                }
                else
                {
                    // Every synced entry is spawned as a BEAN_1 object, since the sync arrays
                    // carry no bean type.
                    GameObject gameObject = BuildingPool.instance.GetBuildingGO(BuildingPoolType.BEAN_1);
                    gameObject.transform.localScale = Vector3.one * 1f;
                    gameObject.transform.position = new Vector3(addBeansArray[i].x, 0.6f, addBeansArray[i].y);
                    gameObject.GetComponent<BeanSystem>().beanID = beansIdArray[i];
                    AllBeansObjDic.Add(beansIdArray[i], gameObject);
                }
            }
            yield return null;
        }
    }
    #endregion

    #region 工具方法

    /// <summary>
    /// Tries up to 20 random points in a 60 by 60 square around the origin. It drops a 0.4 radius
    /// sphere from 30 units above each one and keeps the first point that hits nothing on layers 10
    /// or 16. If all 20 hit, it returns Vector2.zero.
    /// </summary>
    public Vector2 GetOnePisitionSafe()
    {
        Vector2 r_v2 = Vector2.zero;//随机出来的安全坐标
        bool isSafe = false;
        int breakNum = 0;//计算上线，最多取20个
        do
        {
            breakNum++;

            // The counter rises before the check, so the loop runs at most 20 casts and breaks on
            // the 21st pass.
            if (breakNum > 20)
            {
                break;
            }

            Vector3 pisition1 = new Vector3(UnityEngine.Random.Range(-30f, 30f), 0.6f, UnityEngine.Random.Range(-30f, 30f));
            RaycastHit _hit;
            if (Physics.SphereCast(pisition1 + new Vector3(0, 30, 0), 0.4f, Vector3.down, out _hit, 30, ((1 << 10) + (1 << 16))) == true)
            {
                //碰撞不应该进入这里，继续随机取值
            }
            else
            {
                r_v2 = new Vector2(pisition1.x, pisition1.z);
                isSafe = true;
            }
        } while (isSafe == false);
        return r_v2;
    }
    /// <summary>
    /// Works like the version without parameters, but with a chosen half-width for the square, a
    /// start height raised by two radii, a 40 unit drop and the given sphere radius.
    /// </summary>
    public Vector2 GetOnePisitionSafe(float boundSize, float yHeight, float circleRadius)
    {
        Vector2 r_v2 = Vector2.zero;//随机出来的安全坐标
        bool isSafe = false;
        int breakNum = 0;//计算上线，最多取20个
        do
        {
            breakNum++;
            if (breakNum > 20)
            {
                break;
            }
            Vector3 pisition1 = new Vector3(UnityEngine.Random.Range(-boundSize, boundSize), yHeight + circleRadius * 2, UnityEngine.Random.Range(-boundSize, boundSize));
            RaycastHit _hit;
            if (Physics.SphereCast(pisition1 + new Vector3(0, 40, 0), circleRadius, Vector3.down, out _hit, 40, ((1 << 10) + (1 << 16))) == true)
            {
                //碰撞不应该进入这里，继续随机取值
            }
            else
            {
                r_v2 = new Vector2(pisition1.x, pisition1.z);
                isSafe = true;
            }
        } while (isSafe == false);
        return r_v2;
    }

    /// <summary>
    /// Scatters a point within a square of ±2.5 around the death spot (±1 while the stored guide
    /// level is below 2), using the same 20-try sphere test. If every try hits, it returns
    /// Vector2.zero and not the death spot.
    /// </summary>
    public Vector2 GetOnePisitionSafeAroundDeathPos(Vector3 deathPos)
    {
        Vector2 r_v2 = Vector2.zero;//随机出来的安全坐标
        float _range = 2.5f;
        if (GameDataManager.GuideLevel < 2)
        {
            _range = 1f;
        }
        bool isSafe = false;
        int breakNum = 0;//计算上线，最多取20个
        do
        {
            breakNum++;

            if (breakNum > 20)
            {
                break;
            }

            Vector3 pisition1 = new Vector3(
                deathPos.x + UnityEngine.Random.Range(-_range, _range),
                0.6f,
                deathPos.z + UnityEngine.Random.Range(-_range, _range));
            RaycastHit _hit;
            if (Physics.SphereCast(pisition1 + new Vector3(0, 30, 0), 0.4f, Vector3.down,
                out _hit, 30, ((1 << 10) + (1 << 16))) == true)
            {
                //碰撞不应该进入这里，继续随机取值
            }
            else
            {
                r_v2 = new Vector2(pisition1.x, pisition1.z);
                isSafe = true;
            }
        } while (isSafe == false);
        return r_v2;
    }
    #endregion

    #region 玩家重生/移除和生成
    public void BeanWannaFly(string bID, string playerID)
    {
        // The request goes to all clients, and each one runs BeanFly locally to remove the bean
        // and start its flight.
        this.photonView.RPC(Method_RPC_BeanFly, RpcTarget.All, bID, playerID);
    }
    public void Death(Action reborn)
    {
        // The panel is created once under the top UI layer and hidden and shown again after that.
        // The reborn callback and LeaveRoom are registered again on each death, so the panel
        // always uses the latest reborn action.
        if (deathPanel_T == null)
        {
            this.deathPanel_T = GameObject.Instantiate(this.deathPanelPrefab, this.Canvas_T).transform;
            this.deathPanel_T.SetParent(this.Ins_Layer_Top_3);
            deathPanel_T.localPosition = Vector3.zero;
            deathPanel_T.localScale = Vector3.one;
            deathPanel_T.GetComponent<DeathPanel>().regDeathDelegate(reborn, LeaveRoom);
        }
        else
        {
            this.deathPanel_T.gameObject.SetActive(true);
            deathPanel_T.GetComponent<DeathPanel>().regDeathDelegate(reborn, LeaveRoom);
        }


    }
    void RefreshUpdateTrans()
    {
        // Stopping every coroutine ends the bean spawn loop and any pending spawns before the room
        // is left; OnLeftRoom then handles the scene change.
        this.StopAllCoroutines();
        PhotonNetwork.LeaveRoom();

    }

    public void LeaveRoom()
    {
        // The transition value is reset, and the player input object is disabled so no more input
        // is sent while the room is being left.
        this.transValue = 0;
        PlayerButtonEventReg.instance.gameObject.SetActive(false);
        RefreshUpdateTrans();
    }

    public void OpenSettingWnd()
    {
        CommonFunction.SetObjActive(Obj_SettingPanel, true);
    }
    public void CloseSettingWnd()
    {
        CommonFunction.SetObjActive(Obj_SettingPanel, false);
        // Closing the settings also closes the exit confirmation opened from it.
        ClosePanelExitWnd();
    }
    public void OpenPanelExitWnd()
    {
        CommonFunction.SetObjActive(objPanelExit, true);
    }
    public void ClosePanelExitWnd()
    {
        CommonFunction.SetObjActive(objPanelExit, false);
    }

    void LoadArena()
    {
        // Only logs an error when this client is not the master; a master client does nothing
        // here.
        if (!PhotonNetwork.IsMasterClient)
        {
            DebugGame.LogError("PhotonNetwork : Trying to Load a level but we are not the master Client");
        }
    }

    #region 后处理
    void OnMusicBgValueChanged(bool _isOn)
    {
        // The choice is stored as 1 or 0 under IsPlayBGMKey before MgrMusic.ResetIsOn is called.
        // The battle track is then paused or played to match.
        PlayerPrefs.SetInt("IsPlayBGMKey", _isOn ? 1 : 0);
        MgrMusic.Instance.ResetIsOn();
        if (_isOn == false)
        {
            MgrMusic.Instance.BGMPause();
        }
        else
        {
            MgrMusic.Instance.BGMPlay(eBattleBgm.Index_4);
        }
    }
    void OnMusicValueChanged(bool _isOn)
    {
        //主要考虑初始化问题，会调用两次
        PlayerPrefs.SetInt("IsPlayClipKey", _isOn ? 1 : 0);
        // The clip setting is stored as 1 or 0 under IsPlayClipKey, and MgrMusic.ResetIsOn is then
        // called.
        MgrMusic.Instance.ResetIsOn();
    }

    void OnOpFixChanged(bool _isOn)
    {
        // Fixed mode on stores 0 and sets BattleOpType false; off stores 1 and sets it true.
        // Awake's toggle setup reads it back with the same mapping.
        if (_isOn == true)
        {
            PlayerPrefs.SetInt("BattleOpTypeKey", 0);
            MgrMusic.Instance.BattleOpType = false;
        }
        else
        {
            PlayerPrefs.SetInt("BattleOpTypeKey", 1);
            MgrMusic.Instance.BattleOpType = true;

        }
    }
    void OnTog_FpsValueChanged(bool _isOn)
    {
        // Plays a one-shot click sound; the toggle's listener in Awake has already played a click
        // sound before this runs.
        MgrMusic.Instance.SoundPlayShot(eUiSfxType.Click);
    }
    void OnTog_PingValueChanged(bool _isOn)
    {
        MgrMusic.Instance.SoundPlayShot(eUiSfxType.Click);
    }

    #endregion

    #endregion

    #region 创建机器人

    [Beebyte.Obfuscator.SkipRename]
    IEnumerator CreateOne(bool needRandom = false)
    {
        // Waits until the end of the first frame before reading room properties to spawn the hero.
        yield return new WaitForEndOfFrame();

        Dictionary<int, int> randomPosDic = PhotonNetwork.CurrentRoom.GetTeamPosID_Dic();
        int index = 0;
        PlayerPrivateData ppData_temp = null;

        if (LaunchManager.instance != null)
        {
            // The player's data is stored in the room properties under "ID_" plus the player ID.
            // If it is missing or cannot be parsed, the client leaves the room and does not spawn.
            string jsonString = RoomDataExtensions.GetJson(PhotonNetwork.CurrentRoom, "ID_" + GameDataManager.PlayerID);
            var jsonValue = JsonUtilityPlus.ToObjectFromJS(jsonString);
            if (string.IsNullOrEmpty(jsonString) || jsonValue == null)
            {
                PhotonNetwork.LeaveRoom();
                Debug.LogError("玩家数据未准备！！！");
                //流程不正确了
                yield break;
            }
            ppData_temp = new PlayerPrivateData(jsonValue);
            // The chosen hero ID comes from a numeric string, and int.Parse throws if that string
            // is not a number.
            index = int.Parse(GameDataManager.PlayerBattleHero);
            ppData_temp.HeroID = index;
        }

        if (needRandom == true)
        {
            // With needRandom the hero ID is replaced by a random value from 0 to the list size
            // minus 1. A prefab only spawns if some entry's HeroId equals that value.
            index = UnityEngine.Random.Range(0, playerPrefabList.Count);
        }

        foreach (var go in playerPrefabList)
        {
            if (go.HeroId == index)
            {
                var pf = go.HeroPrefab;

                if (GameDataManager.IsOpenGuide
                    && GameDataManager.GuideLevel < 2)
                {
                    // In the early tutorial the hero always spawns at reborn point 0 and gets a
                    // guide arrow as a child.
                    GameObject localPlayer = PhotonNetwork.Instantiate(pf.name, this.GetRebornPositionList()[0].position, Quaternion.identity, 0);
                    GameObject guideArrow = Instantiate(Resources.Load("Guide/GuideArrow")) as GameObject;
                    guideArrow.transform.SetParent(localPlayer.transform);
                    guideArrow.transform.localPosition = Vector3.zero;
                }
                else
                {
                    int guidPos = 0;
                    DebugGame.Log("创建本地玩家！！！", DebugColor.Custom_PurplePlus);
                    RoomType gameType = GameDataManager.RoomType;
                    switch (gameType)
                    {
                        case RoomType.TeamRank:
                        case RoomType.SelfRoom:
                            {
                                // Team modes look up the team's position group in the room's team
                                // position map and pick a point in that group.
                                guidPos = randomPosDic[LaunchManager.instance.localPlayerTeamID];
                                PlayerCtrl localPlayer_teamRank = PhotonNetwork.Instantiate(pf.name, GetRandomPos(guidPos), Quaternion.identity, 0).GetComponent<PlayerCtrl>();
                                localPlayer_teamRank.OwnerID = GameDataManager.PlayerID;
                                break;
                            }
                        case RoomType.SoloRank:
                        case RoomType.TrainingRoom:
                        case RoomType.LavaRank:
                        case RoomType.LavaRankDeadFight:
                        case RoomType.LavaGuide:
                            {
                                // Solo and lava modes use a fixed slot taken from the team ID:
                                // TeamID % 10000 - 1. Example: 10003 gives slot 2, with both the
                                // position and the rotation of that reborn point.
                                Quaternion rotation_t = this.GetRandomRotation2(ppData_temp.TeamID % 10000 - 1);
                                PlayerCtrl localPlayer_soloRank = PhotonNetwork.Instantiate(pf.name, GetRandomPos2(ppData_temp.TeamID % 10000 - 1), rotation_t, 0).GetComponent<PlayerCtrl>();
                                localPlayer_soloRank.OwnerID = GameDataManager.PlayerID;
                                break;
                            }
                        default:
                            break;
                    }
                }
                break;
            }
        }

        //Initialize Flag Count
            if (this.GetTowerCountTextList().Count >= 3)
            {
            // The flag count Text slots are filled here with the same mapping RefreshTowerCount
            // uses, so the local team is shown in slot 0.
            switch(LaunchManager.instance.localPlayerTeamID)
                {
                case 1:
                    teamFlagCountText_Dict.Add(1,this.GetTowerCountTextList()[0]);
                    teamFlagCountText_Dict.Add(2,this.GetTowerCountTextList()[1]);
                    teamFlagCountText_Dict.Add(3,this.GetTowerCountTextList()[2]);
                    break;
                case 2:
                    teamFlagCountText_Dict.Add(1,this.GetTowerCountTextList()[1]);
                    teamFlagCountText_Dict.Add(2,this.GetTowerCountTextList()[0]);
                    teamFlagCountText_Dict.Add(3,this.GetTowerCountTextList()[2]);
                    break;
                case 3:
                    teamFlagCountText_Dict.Add(1,this.GetTowerCountTextList()[2]);
                    teamFlagCountText_Dict.Add(2,this.GetTowerCountTextList()[1]);
                    teamFlagCountText_Dict.Add(3,this.GetTowerCountTextList()[0]);
                    break;
                default:
                    DebugGame.Log("初始化未获取到localPlayerTeamID="+ LaunchManager.instance.localPlayerTeamID, DebugColor.Red);
                    break;
                }
            }
        yield break;
    }

    public void CreateOneRobot(string id, bool needmove, bool isGuid, int _index = 0)
    {

            //机器人创建，机器人需要主动创建，相关代码迁移至owneer身上
        string json = RoomDataExtensions.GetJson(PhotonNetwork.CurrentRoom, "ID_" + id);
        if (json != null)
        {
            DebugGame.Log("<Color=Cyan>获取到机器人数据：</Color>\n" + json, DebugColor.Null);
        }
        else
        {
            Debug.LogError("机器人数据未初始化，无法生成机器人，请检查");
            return;
        }
        Dictionary<int, int> randomPosDic = PhotonNetwork.CurrentRoom.GetTeamPosID_Dic();
        //各类接口，数据进行对应的修改和维护
        var jsonValue = JsonUtilityPlus.ToObjectFromJS(json);
        PlayerPrivateData ppData_new = new PlayerPrivateData(jsonValue);
        // The robot is marked as created and then turned back into JSON, so the flag is saved in
        // the room data written back below.
        ppData_new.isCreated = true;
        jsonValue = ppData_new.ToJson();

        // The room's remaining robot count drops by one for each robot spawned.
        int robotNum = PhotonNetwork.CurrentRoom.GetRoomRobotNum();
        robotNum--;
        PhotonNetwork.CurrentRoom.SetRoomRobotNum(robotNum);

        // The AI config is a random whole number from 1 to 15, since Random.Range excludes 16.
        jsonValue.Add("AIConfig", UnityEngine.Random.Range(1, 16));

        string jsonString = JsonUtilityPlus.ToStringForJS(jsonValue);
        RoomDataExtensions.SetJson(PhotonNetwork.CurrentRoom, "ID_" + id, jsonString);

        // The spawned controller gets a PlayerPrivateData parsed from the updated JSON, so it
        // includes isCreated and AIConfig.
        PlayerPrivateData ppData = new PlayerPrivateData(jsonValue);

        GameObject prefabs = null;
        foreach (var go in playerPrefabList)
        {
            if (go.HeroId == ppData.HeroID)
            {
                prefabs = go.HeroPrefab;
                break;
            }
        }
        int guidPos = 0;
        Vector3 pos = Vector3.zero;
        Quaternion rotation = Quaternion.identity;
        // In the early tutorial robots use fixed reborn points chosen by the local guide step:
        // step 5 uses point 2 and step 8 uses point 2 plus _index (for example _index 2 gives
        // point 4); any other step uses point 1.
        if (GameDataManager.GuideLevel < 2)
        {
            pos = this.GetRebornPositionList()[1].position;
            switch (GuideLevel)
            {
                //指引小兵创建位置
                case 2:
                    pos = this.GetRebornPositionList()[1].position;
                    break;
                case 5:
                    pos = this.GetRebornPositionList()[2].position;
                    break;
                case 8:
                    pos = this.GetRebornPositionList()[2 + _index].position;
                    break;
                default:
                    break;
            }
        }
        else
        {

            RoomType gameType = GameDataManager.RoomType;
            // Team modes pick a point in the team's position group, while solo and lava modes use
            // the fixed TeamID % 10000 - 1 slot with its rotation.
            if (gameType != RoomType.LavaRank
                && gameType != RoomType.SoloRank
                && gameType != RoomType.LavaRankDeadFight
                && gameType != RoomType.LavaGuide
                )
            {
                guidPos = randomPosDic[ppData.TeamID];
                pos = GetRandomPos(guidPos);
            }
            else
            {
                pos = GetRandomPos2(ppData.TeamID%10000 - 1);
                rotation = GetRandomRotation2(ppData.TeamID % 10000 - 1);
            }
        }



        // Robots are created as scene objects, so they belong to the room and not to the client
        // that spawned them.
        PlayerCtrl localPlayer = PhotonNetwork.InstantiateSceneObject(prefabs.name, pos, rotation, 0).GetComponent<PlayerCtrl>();

        if (GameDataManager.GuideLevel < 2)
        {
            // Tutorial robots get an arrow marker under their character model and a birth effect
            // at ground height 0.12.
            GameObject guideArrow = Instantiate(Resources.Load("ZX_Skill/Effect/Jiantou")) as GameObject;
            guideArrow.transform.SetParent(localPlayer.characterAni.transform);
            guideArrow.transform.localPosition = new Vector3(0, -1.2f, 0);

            GameObject obj = GamePool.instance.GetGO("Char_Birth", true);
            obj.transform.position = new Vector3(localPlayer.transform.position.x, 0.12f, localPlayer.transform.position.z);
        }

        // Marking the robot and linking its data back to the controller lets other code find the
        // controller through ppData.BaseCtrl.
        localPlayer.ppData = ppData;
        localPlayer.OwnerID = ppData.PlayerID;
        localPlayer.isRobot = true;
        localPlayer.ppData.BaseCtrl = localPlayer;
        localPlayer.ppData.isConnected = true;
    }
    /// <summary>
    /// Spawns a robot at a given point facing lookAt. A non-zero configId sets AIConfig directly; 0
    /// picks a random config from 1 to 15. TestAI is switched on.
    /// </summary>
    public void CreateTestRobot(int configId, string id, Vector3 pos, Vector3 lookAt)
    {

        //机器人创建，机器人需要主动创建，相关代码迁移至owneer身上
        string json = RoomDataExtensions.GetJson(PhotonNetwork.CurrentRoom, "ID_" + id);
        if (json != null)
        {
            DebugGame.Log("<Color=Cyan>获取到机器人数据：</Color>\n" + json, DebugColor.Null);
        }
        else
        {
            Debug.LogError("机器人数据未初始化，无法生成机器人，请检查");
            return;
        }
        Dictionary<int, int> randomPosDic = PhotonNetwork.CurrentRoom.GetTeamPosID_Dic();
        //各类接口，数据进行对应的修改和维护
        var jsonValue = JsonUtilityPlus.ToObjectFromJS(json);
        PlayerPrivateData ppData_new = new PlayerPrivateData(jsonValue);
        ppData_new.isCreated = true;
        jsonValue = ppData_new.ToJson();

        int robotNum = PhotonNetwork.CurrentRoom.GetRoomRobotNum();
        robotNum--;
        jsonValue.Add("AIConfig", configId == 0 ? UnityEngine.Random.Range(1, 16) : configId);
        PhotonNetwork.CurrentRoom.SetRoomRobotNum(robotNum);

        string jsonString = JsonUtilityPlus.ToStringForJS(jsonValue);
        RoomDataExtensions.SetJson(PhotonNetwork.CurrentRoom, "ID_" + id, jsonString);

        PlayerPrivateData ppData = new PlayerPrivateData(jsonValue);

        GameObject prefabs = null;
        foreach (var go in playerPrefabList)
        {
            if (go.HeroId == ppData.HeroID)
            {
                prefabs = go.HeroPrefab;
                break;
            }
        }
        PlayerCtrl localPlayer = PhotonNetwork.InstantiateSceneObject(prefabs.name, pos, Quaternion.identity, 0).GetComponent<PlayerCtrl>();
        localPlayer.transform.LookAt(lookAt);
        localPlayer.ppData = ppData;
        localPlayer.OwnerID = ppData.PlayerID;
        localPlayer.isRobot = true;
        localPlayer.ppData.BaseCtrl = localPlayer;
        localPlayer.ppData.isConnected = true;
        localPlayer.TestAI = true;
    }

    /// <summary>
    /// Checks pc.InitDown once per frame, at the end of the frame, and finishes as soon as it is
    /// true.
    /// </summary>
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator waitCreateDown(PlayerCtrl pc)
    {
        while (!pc.InitDown)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    #region /  指导关卡

    public void UpdateLocalGuide(int Step)
    {

        // The local step is stored before the switch, so CreateBeans and CreateOneRobot see the
        // new step while its actions run.
        GuideLevel = Step;
        
        if (GameDataManager.GuideLevel < 3)
        {

            switch (Step)
            {
                case 1:
                    this.GetGuideText().text = "请操作摇杆移动角色去地图中的 <color=#9ACDFFFF>传送门</color>";
                    break;
                case 2:
                    // Step 2 adds a SkillDamagePer of 4 to the local player's totals and spawns
                    // the first tutorial enemy.
                    BufferAddition ba = new BufferAddition();
                    ba.SkillDamagePer = 4f;
                    PlayerCtrl.LocalPlayerInstance.TotalAddition.AddProperty(ba);
                    //生成小怪兽
                    LaunchManager.instance.CreateOneRobot(1, 0, 0);
                    this.GetGuideText().text = "很好！你已经学会了如何使用传送门，现在开始学习如何战斗吧！请使用屏幕右下角的 <color=#9ACDFFFF> 技能 </color> 打败敌人！";
                    break;
                case 3:
                    Instance.SetGuideStep(2, 2);
                    this.GetGuideText().text = "很好！快去获取你的战利品吧！请操作摇杆移动角色去拾取地图中的 <color=#9ACDFFFF>全部蓝色水晶</color>";
                    break;
                case 4:
                    SetGuideStep(2, 1);
                    this.GetGuideText().text = "很好！你已经学会了如何升级，现在选择一个升级奖励的被动技能吧！请在屏幕中心的 <color=#9ACDFFFF> 三个被动技能 </color> 选择一个点击！";
                    break;
                case 5:
                    SetGuideStep(2, 3);
                    // Step 5 asks LaunchManager for another tutorial robot, using 10 as its third
                    // argument.
                    LaunchManager.instance.CreateOneRobot(1, 0, 10);
                    this.GetGuideText().text = "你已经升级了你的被动技能，<color=#9ACDFFFF> 更强大的敌人 </color> 已经锁定了你，击败他！";
                    break;
                case 6:
                    SetGuideStep(3, 2);
                    // Step 6 opens every scene item that is not yet ready, which makes the chest
                    // appear.
                    GameMaster.instance.OpenAllUnReadySceneItem();
                    this.GetGuideText().text = "哇塞！居然出现了宝箱！快 <color=#9ACDFFFF> 移动至宝箱处 </color> 打开它吧！";
                    break;
                case 7:
                    SetGuideStep(3, 1);
                    SetGuideStep(4, 2);
                    this.GetGuideText().text = "你获得了一把水晶钥匙！他可以用来开启 <color=#9ACDFFFF> 地图机关 </color>！快延着脚下的指示器前往开启机关吧~ ";
                    break;
                case 8:
                    SetGuideStep(4, 1);
                    SetGuideStep(5, 2);
                    this.GetGuideText().text = "嗯哼~一个敌人是不是非常轻松？接下来可是要面对5个敌人噢~ 先用走到黄色位置用你的水晶开启暗塔吧！";
                    // Step 8 asks LaunchManager for the group of five enemies after the text is
                    // set.
                    LaunchManager.instance.CreateOneRobot(5, 0, 0);
                    break;
                case 9:
                    SetGuideStep(5, 1);
                    this.GetGuideText().text = "你通过开启暗塔给敌方造成巨额伤害！现在，趁他们虚弱 <color=#9ACDFFFF> 消灭全部敌人 </color>吧~！ ";
                    break;
                case 10:
                    // The last step shows the end object and schedules leaving the room through
                    // TimerSystem with a value of 2000, instead of leaving at once.
                    this.GetGuideEndObj().SetObjActive(true);
                    TimerSystem.Inst.AddTimer(2000, new Callback(() =>
                    {
                        PhotonNetwork.LeaveRoom();
                    }));
                    break;
            }
        }
    }

    public void SetGuideStep(int guideNum, int step)
    {
    }

    #endregion

    #region / positionReborn
    public Vector3 GetRandomPos(int _teamId)
    {
        // The index is drawn from [0, total entries / 3), assuming each of three teams has the
        // same number of points. Example: 9 entries give an index from 0 to 2 within the chosen
        // team's list.
        int randomRebornPos_1 = UnityEngine.Random.Range(0, this.GetTeamRebornPositionList().Count / 3);
        List<Transform> teamPosList_1 = new List<Transform>();
        foreach (var pos in this.GetTeamRebornPositionList())
        {
            if (pos.teamId == _teamId)
            {
                teamPosList_1.Add(pos.transformPos);
            }
        }

        // With no matching points only an error is logged, and indexing the empty list that
        // follows throws ArgumentOutOfRangeException.
        if (teamPosList_1.Count == 0)
        {
            Debug.LogError("没有设置重生点，请检查");
        }
        return teamPosList_1[randomRebornPos_1].position;
    }

    public Vector3 GetRandomPos2(int _index)
    {
        DebugGame.Log("GetRandomPos2 ========按下标获取固定点==========> " + _index, DebugColor.Null);
        // Returns the reborn point at exactly this index; nothing random is picked here.
        return this.GetRebornPositionList()[_index].position;
    }
    public Quaternion GetRandomRotation2(int _index)
    {
        return this.GetRebornPositionList()[_index].rotation;
    }
    public Vector3 GetRandomPos3()
    {
        // Picks any reborn point at random, whatever its team.
        int index1 = UnityEngine.Random.Range(0, this.GetRebornPositionList().Count);
        DebugGame.Log("GetRandomPos3 ========获取随机点==========> " + index1, DebugColor.Null);
        return this.GetRebornPositionList()[index1].position;
    }
    #endregion



    #region /复杂技能

    public void CustomSkill9001(SkillParameterData spdata, PlayerCtrl pc)
    {
        StartCoroutine(delayShotMore(spdata, pc));
    }
    [Beebyte.Obfuscator.SkipRename]
    IEnumerator delayShotMore(SkillParameterData spdata, PlayerCtrl pc)
    {
        // The original cast point is saved first, because spdata.bornV3 is changed on each shot.
        Vector3 pos = spdata.bornV3;
        for (int i = 0; i < 5; i++)
        {
            // Fires 5 shots 0.1 seconds apart. Each shot gets a fresh bullet ID and a random
            // offset of up to ±0.5 on x and z, and the same spdata object is reused and sent as
            // JSON each time.
            spdata.instanceID = pc.GetBulletID();
            spdata.bornV3 = pos + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0, UnityEngine.Random.Range(-0.5f, 0.5f));
            pc.photonView.RPC("RPC_SkillAction", RpcTarget.All, JsonUtilityPlus.ToStringForJS(spdata.ToJson()));
            yield return new WaitForSeconds(0.1f);
        }
    }
    #endregion

    public void ShowRebornCountDown(int num)
    {
        if (rebornCountDownObj == null)
        {
            // On first use the canvas is loaded and its Text children are sorted: texts shorter
            // than 3 characters are taken as the number slot (the last one wins), and longer ones
            // get localized entry 200204.
            rebornCountDownObj = Instantiate(Resources.Load<GameObject>("Canvas_RebornCountDown"));
            var texts = rebornCountDownObj.transform.GetComponentsInChildren<Text>();

            for (int i = 0; i < texts.Length; i++)
            {
                if (texts[i].text.Length < 3)
                {
                    rebornCountDownText = texts[i];
                }
                else
                {
                    texts[i].text = BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200204);
                }
            }
        }
        // A positive value is shown as the number, for example 3 shows "3"; zero or below hides
        // the whole countdown.
        if (num > 0)
        {
            rebornCountDownObj.SetActive(true);
            rebornCountDownText.text = num.ToString();
        }
        else
        {
            rebornCountDownObj.SetActive(false);
        }
    }

    private void OnApplicationPause(bool pause)
    {
        DebugGame.Log("暂停：" + pause + "|" + Time.realtimeSinceStartup, DebugColor.Null);
        // Only resuming is handled; pausing just logs.
        if(pause == false
            )
        {
            // Unless _notLeaveRoom is set, a resumed client leaves the match, and lava modes first
            // force it out of the mode.
            if (this._notLeaveRoom == false)
            {
                var gameType = GameDataManager.RoomType;
                switch (gameType)
                {
                    case RoomType.LavaRank:
                    case RoomType.LavaRankDeadFight:
                    case RoomType.LavaGuide:
                        (GameModeManager.Instance.GameMode as GameMode_WarlockBattle).ForceOutRoom();
                        break;
                    default:
                        break;
                }
                LeaveRoom();
            }
            else
            {
                Debug.LogError("退出了" + System.DateTime.Now);
                // With _notLeaveRoom set, the resumed client ends the match locally through
                // GameOver and does not leave the room.
                GameModeManager.Instance.GameMode.GameOver();
            }
        }
    }
    #endregion
}
