/*
 * Keeps one persistent Photon PUN callback object that runs the match flow: it creates rooms of
 * several room types with custom properties, reacts to join, create and master-switch callbacks,
 * and has the master client fill the room properties with player and robot records before a
 * buffered RPC_StartGame makes every client load the map. Update drains a queue of kill messages
 * and calls GameStateUpdate, which moves gameRoomState from WaitingPlayer to PrepareData on a
 * per-second timer. Shared state lives mostly in the room's custom properties (keys starting "ID_"
 * and "Partner_", "TeamID_Dic", flag dictionaries), read back on entry and after a master switch.
 * In-match timing, flag capture, scores and result reports arrive through PunRPC methods on a
 * PhotonView with ViewID 999.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Beebyte.Obfuscator;
using CodeStage.AntiCheat.ObscuredTypes;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Only the first instance survives Awake; any later copy destroys its own GameObject, so the
/// static instance always refers to the object created first.
/// </summary>
public class LaunchManager : MonoBehaviourPunCallbacks {
    public GameMapName ClampMap;

    // Constants
    public const int FlagScoreRate = 10;

    // static
    public static LaunchManager instance = null;
    /// <summary>
    /// Build index of the most recently loaded scene, set by CalledOnLevelWasLoaded; index 0 is
    /// where the game-over delegate runs and is the state OnMasterClientSwitched and
    /// IE_ChangeMaster treat as not yet in a match.
    /// </summary>
    public static int nowLevel;
    /// <summary>
    /// Server time at match start, read from the room in EnterGameRoom; BeginGameTimeCountDown adds
    /// GameTimeSet to it and subtracts the current server time to get the seconds left.
    /// </summary>
    public static int _gameStartTime;

    // Max players per room.
    public const byte maxPlayersPerRoom = 9;

    #region Public Members

    /// <summary>
    /// Loaded from Resources on the first LavaGuide entry and reused afterwards; that room type
    /// shows this plane instead of loading a scene.
    /// </summary>
    public GameObject GuidePlane;

    /// <summary>
    /// Local phase of the room flow; None means idle, and GameStartButton refuses to start anything
    /// while it has another value. It is also published with SetRoomMasterStep so a new master
    /// client can resume from it.
    /// </summary>
    [HideInInspector]
    public GameRoomState gameRoomState;

    /// <summary>
    /// Score target of RPC_AddScoreToPlayer whenever the score is not for a robot.
    /// </summary>
    [HideInInspector]
    public PlayerCtrl LocalPlayerCtrl;

    /// <summary>
    /// Assigned in BeginGameTimeCountDown; ShowTime writes to it and to countDownText, so both must
    /// be set before ShowTime is called.
    /// </summary>
    [HideInInspector]
    public Text timeText;

    [HideInInspector]
    public Text countDownText;

    [HideInInspector]
    public int heroIndex;

    public bool inAniTestMode; //动画测试模式

    public float testModeAniDelayTime;

    public int WarlockModePlan;

    /// <summary>
    /// Server time sampled by the previous CheckTime call; 0 means no sample yet, and
    /// BeginGameTimeCountDown resets it to 0 so the next check starts a fresh baseline.
    /// </summary>
    public int GameSpan;

    /// <summary>
    /// Server seconds that passed between the two latest CheckTime samples.
    /// </summary>
    public int TimeOffset;

    #endregion Public Members

    #region Private Members

    /// <summary>
    /// Seconds; used both as the limit that TimeOffset + 1 is compared with and as the real-time
    /// pause after CheckTime reaches its count limit.
    /// </summary>
    private const int _checkInteral = 5;

    /// <summary>
    /// Set and cleared by the lobby callbacks; WaittingForJoinRoom polls it every frame.
    /// </summary>
    private bool inLobby;

    // This client's version number. Users are separated from each other by gameVersion (which allows you to make breaking changes).
    public const string _gameVersion = "1";

    /// <summary>
    /// PlayerPrefs key holding a RoomType as an int; OnConnectedToMaster writes GuideRoom to it and
    /// OnJoinRoomFailed reads it with LavaRank as the fallback.
    /// </summary>
    public const string PrefKey_GameRoomType_Int = "PrefKey_GameStartTime_Int";

    // 玩家 创建的信息列表
    [HideInInspector]
    public List<int> ChosenSkillTypeList;

    /// <summary>
    /// Armed by SetGameOverDelegate and run once the next time scene index 0 finishes loading, then
    /// cleared so later loads of that scene do not run it again.
    /// </summary>
    private System.Action GameOverDelegate;

    [HideInInspector]
    public GameObject Map_GO;

    public bool _isReadOnly;

    /// <summary>
    /// While true, OnJoinedRoom only runs joinTargetSuccessedAction and RPC_StartGame does not
    /// enter the game room; OnJoinRoomFailed clears it when the room no longer exists.
    /// </summary>
    [HideInInspector]
    public bool onReconnect;

    private bool TryReconnecting;

    /// <summary>
    /// Countdown in seconds that spaces kill messages taken from KillMsgQueue at least half a
    /// second apart.
    /// </summary>
    private float updateCounter;

    private float lastPauseUnityRealtime;

    /// <summary>
    /// Seconds spent in the current non-None gameRoomState; reset to 0 on leaving the room or when
    /// the network is unreachable, and restored from the room's waiting time when this client
    /// becomes master.
    /// </summary>
    private float gameStateTimeCounter;

    /// <summary>
    /// Run once and cleared by OnJoinRandomFailed; OnJoinedRoom clears it for lava and solo rooms
    /// so a later failure does not run a stale action.
    /// </summary>
    private System.Action joinRandomFailedAction;

    public System.Action joinTargetFailedAction;

    /// <summary>
    /// Run once and cleared by OnJoinedRoom when onReconnect is set, in place of the normal room
    /// setup.
    /// </summary>
    public System.Action joinTargetSuccessedAction;

    #endregion Private Members

    #region MonoBehaviour Messages

    /// <summary>
    /// Singleton setup, scene-load hook, offline mode and the 0.1 s timer tick all happen here,
    /// before any room is created.
    /// </summary>
    private void Awake() {
        //设置帧上限
        Application.targetFrameRate = 60;
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // #Critical
        // we make this instance persistent as we are going to load levels
        // we are keeping the gameObject instance alive across levels.
        // this is recommended for Photon Cloud based games where we don't care about a server restart
        // and want to keep the game flow event the host quits the game for instance
        if (instance == null) {
            instance = this;
            // The object persists across scene loads, so room state and the RPC target survive
            // PhotonNetwork.LoadLevel.
            DontDestroyOnLoad(gameObject);
        } else if (instance != this) {
            Destroy(gameObject);
            // Returning here keeps a duplicate from adding a second PhotonView or a second
            // sceneLoaded subscription.
            return;
        }
        // RPCs sent through photonView are routed by ViewID, so this fixed ID must be the same on
        // every client for the RPC methods below to receive calls.
        var pv = gameObject.AddComponent<PhotonView>();
        pv.ViewID = 999;
        // Paired with the unsubscribe in OnDisable.
        SceneManager.sceneLoaded += OnSceneLoaded;
        // In PUN offline mode room calls are handled locally without a server connection.
        PhotonNetwork.OfflineMode = true;
        // Starts the 0.1 s repeating tick that drives MgrTimeDelegate, which OnGuidOverGame and
        // RefreshUpdateTrans use for their delays.
        InvokeRepeating("TimeDelegateRepeating", 0.1f, 0.1f);
    }

    // MgrTimeDelegate's clock moves by 0.1 a call.
    private void TimeDelegateRepeating() {
        MgrTimeDelegate.Instance.OnInvokeRepeating();
    }

    private void Update() {
        // A kill message is taken only outside LavaGuide, while the match timer is above 0 and the
        // half-second gap has run out; otherwise the queue waits and the gap keeps counting down.
        if (GameDataManager.RoomType != RoomType.LavaGuide && KillMsgQueue.Count > 0 && gameTimeInt > 0 && updateCounter <= 0) {
            updateCounter = 0.5f;
            List<string> msg = KillMsgQueue.Dequeue();
            // Entries are built by RPC_AddDyingMsg as killer, victim and count, so the third field
            // is an int's text and parses back cleanly.
            if (msg.Count >= 3) {
                // Only kills made by the local player, matched by nickname, reach the combo
                // window; other entries are dropped after dequeuing.
                if (msg[0] == GameDataManager.PlayerNickname) {
                    BaseWndSingleton<WndCombo, WndComboMono>.Instance.AddRecord(msg[0], msg[1], int.Parse(msg[2]));
                }
            } else {
                Debug.Log("击杀信息有误请检查！msg.Count=" + msg.Count);
            }
        } else if (updateCounter > 0) {
            updateCounter -= Time.deltaTime;
        }
        // Runs every frame whether or not a kill message was handled.
        GameStateUpdate();
    }

    [HideInInspector]
    public int CaptureFlagCount = 4;

    public int WaittingEnterRoomTime = 20;

    // 游戏持续时间
    public int GameTimeSet = 30;
    //倒计时
    [HideInInspector]
    public int gameTimeInt = 30;
    /// <summary>
    /// Fractional match countdown; gameTimeInt is its floor and is rewritten only when the floor
    /// changes.
    /// </summary>
    [HideInInspector]
    public float gameTimeFloat = 30;
    public int IgnoreReconnectTime = 10;
    /// <summary>
    /// Team 1 to 3 read from TeamID_Dic in InitGameRoom; falls back to 1 when the local player has
    /// no entry.
    /// </summary>
    public int localPlayerTeamID = 1;
    /// <summary>
    /// Cleared together with masterPlayerNickName_Dic in OnGuidOverGame.
    /// </summary>
    private Dictionary<int, int> masterPlayerIDs_Dic = new Dictionary<int, int>();
    private Dictionary<int, string> masterPlayerNickName_Dic = new Dictionary<int, string>();
    [HideInInspector]
    public Dictionary<string, string> masterSkillAndHeroID_Dic = new Dictionary<string, string>();
    /// <summary>
    /// Player ID to team number, copied from the room's TeamID_Dic in InitGameRoom for team rooms.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, int> LocalTeamDic = new Dictionary<string, int>();
    /// <summary>
    /// Team number to a hex color string; InitGameRoom always gives the local team the same first
    /// color.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, string> teamColor_Dic = new Dictionary<int, string>();
    /// <summary>
    /// Restored from the room's TeamFlagTimesCount_Dic when this client becomes master during a
    /// match; cleared on entering a game room.
    /// </summary>
    private Dictionary<int, int> teamFlagAddCount = new Dictionary<int, int>();
    /// <summary>
    /// Match results; gameTimeCountDown clears it, the result RPCs fill it only while empty, and
    /// WaitingForMainInitCallBack hands it to the result window.
    /// </summary>
    [HideInInspector]
    public List<PlayerPrivateData> allPlayerDataList = new List<PlayerPrivateData>();
    /// <summary>
    /// Destroyed and emptied by IE_ClearObjs.
    /// </summary>
    [HideInInspector]
    public List<GameObject> allPlayerObjs = new List<GameObject>();
    /// <summary>
    /// Reported tasks grouped by TaskType; CalculateFightTask merges new reports into existing
    /// entries.
    /// </summary>
    public Dictionary<TaskType, List<FightTaskInfoBase>> _fightTaskManager = new Dictionary<TaskType, List<FightTaskInfoBase>>();
    /// <summary>
    /// Emptied in OnLeftRoom.
    /// </summary>
    public List<string> RobotIDs = new List<string>(); //机器人ID队列
    /// <summary>
    /// Reset to a fresh three-element array in OnLeftRoom.
    /// </summary>
    private int[] teamSize = new int[3];
    private string TargetMapName = string.Empty;
    /// <summary>
    /// Filled by RPC_AddDyingMsg and drained by Update at most one entry per half second.
    /// </summary>
    private Queue<List<string>> KillMsgQueue = new Queue<List<string>>();
    /// <summary>
    /// Name of the joined room, saved in OnJoinedRoom so OnJoinRoomFailed can rejoin the same room.
    /// </summary>
    [HideInInspector]
    public string LocalRoomName = string.Empty;
    [HideInInspector]
    public string LocalTeamTalkRoomName = string.Empty;
    private List<string> disconnectPlayerList = new List<string>();
    /// <summary>
    /// Flags held by teams 1, 2 and 3 at indexes 0, 1 and 2, as built by GetTeamFlagCountArray.
    /// </summary>
    public byte[] teamFlagCountArray = new byte[3];
    /// <summary>
    /// 游戏无相应，或者卡住，进行计数
    /// </summary>
    private float _curCheatCount;

    /// <summary>
    /// Number of consecutive short CheckTime intervals that triggers CheatSpeedCallBack.
    /// </summary>
    private float _cheatCount = 3;
    /// <summary>
    /// Real time before which CheckTime skips its comparison; set 5 s ahead after the count limit
    /// is reached.
    /// </summary>
    private float _nextCheckTime;

    /// <summary>
    /// Coroutine started and stopped by this name; Unity's StopCoroutine with a string only stops
    /// coroutines that were started with the same string.
    /// </summary>
    public const string Method_GameTimeCountDown = "gameTimeCountDown";

    /// <summary>
    /// Raised by 0.1 per RefreshUpdateTrans step until it reaches 1.
    /// </summary>
    private float transValue;


    /// <summary>
    /// 等待组队时间
    /// </summary>
    private float _waitTime;

    private bool _openWaitTime;
    /// <summary>
    /// Removed from TimerSystem by EnterGameRoomRemoveTimer.
    /// </summary>
    public TimerSystem.Timer _waitTimer;
    private bool _isParse;
    /// <summary>
    /// Name used to restart IE_FullRoomCheck so only one check runs at a time.
    /// </summary>
    public const string Method_FullRoomCheck = "IE_FullRoomCheck";

    public const string Method_WaitingForMainInitCallBack = "WaitingForMainInitCallBack";

    public float GameTime;
    public bool HadBattleBuffFormAds;

    public string TestName = string.Empty;

    #endregion MonoBehaviour Messages

    #region Photon RPC

    /// <summary>
    /// These strings must match the PunRPC method names exactly, because PUN looks up the target
    /// method by name on each receiving client.
    /// </summary>
    public const string Method_RPC_AddScoreToPlayer = "RPC_AddScoreToPlayer";

    public const string Method_RPC_StartGame = "RPC_StartGame";
    public const string Method_RPC_AddDyingMsg = "RPC_AddDyingMsg";
    public const string Method_RPC_LeaveRoomAndReJoin = "RPC_LeaveRoomAndReJoin";
    /// <summary>
    /// The four underscores match the method name RPC____UpdateTime below.
    /// </summary>
    public const string Method_RPC_UpdateTime = "RPC____UpdateTime";
    public const string Method_RPC_ShowWarning = "RPC_ShowWarning";
    public const string Method_RPC_CountDownOver = "RPC_CountDownOver";
    /// <summary>
    /// Maps to the PunRPC method PlayerControllerUpdate, which starts UpdatePlayController.
    /// </summary>
    public const string Method_RPC_PlayerController = "PlayerControllerUpdate";
    public const string Method_RPC_FlagTimeAdd = "RPC_FlagTimeAdd";
    public const string Method_RPC_TeamFlagCount = "RPC_TeamFlagCount";
    public const string Method_RPC_TeamFlagAddScoreCount = "RPC_TeamFlagAddScoreCount";
    public const string Method_RPC_ResultReport = "RPC_ResultReport";
    public const string Method_RPC_SingleResultReport = "RPC_SingleResultReport";
    /// <summary>
    /// IE_ClearObjs is public, so other code can start it through this name.
    /// </summary>
    public const string Method_IE_ClearObjs = "IE_ClearObjs";

    #endregion Photon RPC
    public override void OnDisable() {
        // Always call the base to remove callbacks
        base.OnDisable();
        // Matches the subscription made in Awake, so a disabled manager no longer reacts to scene
        // loads.
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }
    #region Methods For Game

    /// <summary>
    /// Resets the time-check state and the flag counts, computes the remaining seconds and
    /// (re)starts the per-frame countdown. Example: start time 1000, GameTimeSet 30, server time
    /// 1012 gives 18 seconds left.
    /// </summary>
    public void BeginGameTimeCountDown(Text tText, Text cdText) {
        _nextCheckTime = 0;
        _curCheatCount = 0;
        GameSpan = 0;
        teamFlagCountArray = new byte[3];
        gameTimeInt = _gameStartTime + GameTimeSet - GameDataManager.LocalServerTime;
        // Lava room types run without a time limit; 9999 keeps the countdown from reaching 0
        // during a match.
        if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight || GameDataManager.RoomType == RoomType.LavaGuide) {
            gameTimeInt = 9999;
        }
        DebugGame.Log("游戏开始时间：" + _gameStartTime + "，当前时间：" + GameDataManager.LocalServerTime + "，剩余时间：" + gameTimeInt, DebugColor.Blue);
        timeText = tText;
        countDownText = cdText;
        // The guide also gets the 9999 value, checked after the room-type override.
        if (GameDataManager.IsOpenGuide) {
            gameTimeInt = 9999;
        }
        // Stopping by name first keeps two countdown loops from running at once and both
        // subtracting deltaTime.
        StopCoroutine(Method_GameTimeCountDown);
        StartCoroutine(Method_GameTimeCountDown);
    }
    private void CheatSpeedCallBack() {
        if (PlayerCtrl.LocalPlayerInstance != null) {
            string ip = Network.player.ipAddress;
            JsonValue log = new JsonValue();
            log.Add("IpAddress", ip);
            log.Add("Reason", (int)MyGameOverReason.SpeedFalseCount);
        }
    }
    /// <summary>
    /// Samples server time and counts how often the gap between samples is short; the caller
    /// decides how often this runs.
    /// </summary>
    public void CheckTime() {
        //还没从断线中恢复的情况不算作\
        if (PlayerCtrl.LocalPlayerInstance != null && PlayerCtrl.LocalPlayerInstance.PlayerPing > 1000) {
            GameSpan = GameDataManager.LocalServerTime;
            return;
        }
        if (Time.realtimeSinceStartup > _nextCheckTime) {
            // The first call after a reset only records a baseline and returns.
            if (GameSpan == 0) {
                GameSpan = GameDataManager.LocalServerTime;
                TimeOffset = 0;

                return;
            }
            TimeOffset = GameDataManager.LocalServerTime - GameSpan;
            GameSpan = GameDataManager.LocalServerTime;
            // TimeOffset + 1 at most 5 means 4 server seconds or fewer since the last call, which
            // adds one count; a longer gap removes one, never going below 0. Example: three calls
            // in a row 2 s apart reach the limit of 3.
            if (_checkInteral >= (TimeOffset + 1)) {
                _curCheatCount++;
            } else {
                _curCheatCount = Mathf.Max(0, _curCheatCount - 1);
            }
            // At the limit CheatSpeedCallBack runs, the count resets and comparisons pause for 5
            // real seconds.
            if (_curCheatCount >= _cheatCount) {
                CheatSpeedCallBack();
                _nextCheckTime = Time.realtimeSinceStartup + _checkInteral;
                _curCheatCount = 0;
            }
        }

    }

    /// <summary>
    /// 游戏倒计时
    /// </summary>
    /// <returns></returns>
    [SkipRename]
    private IEnumerator gameTimeCountDown() {
        // Clearing here lets the result RPCs, which only fill an empty list, accept this match's
        // report.
        allPlayerDataList.Clear();
        // Starting one above gameTimeInt keeps the floor equal to it at first; e.g. 18 becomes
        // 19.0, the floor stays 18 for about a second, and GameModeCountDownEverySec first
        // receives 17.
        gameTimeFloat = gameTimeInt + 1;

        do {
            // One step per rendered frame, using that frame's deltaTime.
            yield return new WaitForEndOfFrame();
            gameTimeFloat -= Time.deltaTime;
            int tempInt = Mathf.FloorToInt(gameTimeFloat);
            if (gameTimeInt != tempInt) {
                gameTimeInt = tempInt;
                // Called once per whole-second change, ending with 0, after which the loop
                // condition stops the coroutine.
                GameModeManager.Instance.GameModeCountDownEverySec(gameTimeInt);
            }
        } while (gameTimeInt > 0);

    }

    /// <summary>
    /// Ends the guide: spawns the GameGuide prefab, hides the player buttons, clears the master ID
    /// and nickname maps, refreshes skill IDs and shows the guide-end object, then leaves the room
    /// after 2 s of MgrTimeDelegate time and registers a second delegate 1 s after that.
    /// </summary>
    public void OnGuidOverGame() {
        GameObject sceneObj = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("GameGuide"));
        PlayerButtonEventReg.instance.gameObject.SetActive(false);
        masterPlayerIDs_Dic.Clear();
        masterPlayerNickName_Dic.Clear();
        RoomDataManager.instance.RefreshPPDataSkillID();
        MyGameManager.Instance.GetGuideEndObj().SetObjActive(true);
        MgrTimeDelegate.Instance.OnReginTimeDelegate(TimeDelegateType.UIChangeScenceRefreshPlayInfo, () => {
            MyGameManager.Instance.LeaveRoom();
            MgrTimeDelegate.Instance.OnReginTimeDelegate(TimeDelegateType.UIGuidChangeScenceDelay, () => {
                List<RewardInfo> _list = new List<RewardInfo>();
            }, 1.0f, false);
        }, 2.0f, false);
    }

    /// <summary>
    /// Formats the remaining seconds as mm:ss, e.g. 75 gives "01:15"; from 5 seconds down it also
    /// shows the bare number in countDownText.
    /// </summary>
    public void ShowTime() {
        int min = gameTimeInt / 60;
        int sec = gameTimeInt % 60;
        string str = min.ToString("D2") + ":" + sec.ToString("D2");
        timeText.text = str;
        if (gameTimeInt <= 5) {
            // This method only activates countDownText; it never deactivates it.
            if (!countDownText.gameObject.activeSelf) {
                countDownText.gameObject.SetActive(true);
            }
            countDownText.text = gameTimeInt.ToString();
        }
    }

    #endregion Methods For Game

    #region Photon Connection

    /// <summary>
    /// Connect to Photon cloud server to join or create game
    /// </summary>
    public void Connect() {
        if (PhotonNetwork.IsConnected) {
            DebugGame.Log("战斗服务器处于连接状态，无需重连", DebugColor.Null);
        }
    }

    #endregion Photon Connection

    #region Photon.PunBehaviour CallBacks

    /// <summary>
    /// 加入指定房间失败时调用
    /// </summary>
    /// <param name="returnCode"></param>
    /// <param name="message"></param>
    public override void OnJoinRoomFailed(short returnCode, string message) {
        DebugGame.Log("<Color=Red>加入指定房间失败</Color>\nreturnCode = " + returnCode + ": " + message, DebugColor.Null);
        // GameDoesNotExist clears onReconnect so the next join goes through the normal
        // OnJoinedRoom setup. JoinFailedFoundInactiveJoiner means this user still holds an
        // inactive slot in the room (rooms keep players for PlayerTtl), so it rejoins the room
        // saved in LocalRoomName.
        switch (returnCode) {
            case ErrorCode.GameDoesNotExist:
                instance.onReconnect = false;
                DebugGame.Log("清空缓存上次开房间时间！", DebugColor.White);
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add(PlayfabUserDataName.LastBattleTime.ToString(), "0");
                int roomType = PlayerPrefs.GetInt(PrefKey_GameRoomType_Int, (int)RoomType.LavaRank);
                break;

            case ErrorCode.JoinFailedFoundInactiveJoiner:
                string roomName = LocalRoomName;
                PhotonNetwork.RejoinRoom(roomName);
                break;

            default:

                break;
        }
    }

    /// <summary>
    /// 随机加入房间失败时调用
    /// </summary>
    public override void OnJoinRandomFailed(short returnCode, string message) {
        DebugGame.Log("<Color=Red>随机加入房间失败</Color>\nreturnCode = " + returnCode + "\n" + message, DebugColor.Null);

        // The action runs at most once per assignment because it is cleared right after.
        if (joinRandomFailedAction != null) {
            joinRandomFailedAction();
            joinRandomFailedAction = null;
        }
    }
    /// <summary>
    /// 开始游戏个人模式
    /// </summary>
    public void GameStartButton(RoomType type) {
        // No room flow starts while rewards are still queued or a previous flow is in any state
        // other than None.
        if (MgrGameDataLogin.Instance._rewardQueue.Count > 0) {
            return;
        }
        if(gameRoomState != GameRoomState.None) {
            return;
        }
        // RoomType is set before the room is created because GameStateUpdate, SetModeConfig and
        // InitGameRoom read it later.
        GameDataManager.RoomType = type;
        BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance.OnShowAds(false);
        // Moving out of None here makes GameStateUpdate start counting and keeps a second press
        // from creating another room.
        gameRoomState = GameRoomState.WaitingPlayer;
        DebugGame.Log("进入无匹配玩家模式！", DebugColor.Green);
        CreateRoomWithMyOptions(type);
    }

    /// <summary>
    /// Creates a visible room named from the current time; seat count and vacancy flags depend on
    /// the room type.
    /// </summary>
    public void CreateRoomWithMyOptions(RoomType roomType) {
        string _roomName = CommonFunction.GetTime(System.DateTime.Now).ToString();
        // Only these keys are shown to the lobby for matchmaking; VacantSeatTwo and
        // VacantSeatThree say whether a party of two or three still fits, and GetTeamFillIndex
        // turns them off as teams fill.
        string[] lobbyProperty = new string[] { "RoomType", "RoomLevel", "VacantSeatTwo", "VacantSeatThree", };
        ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
        properties.Add("RoomType", (int)roomType);
        properties.Add("RoomLevel", 1);
        properties.Add("RoomStartTime", "0");
        // Unhandled room types keep 9 seats and no vacancy flags after the error log.
        byte _maxPlayers = 9;
        bool _isVisable = true;
        switch (roomType) {
            case RoomType.TeamRank:
                // Three teams of at most five, the limit GetTeamFillIndex enforces.
                _maxPlayers = 15;
                properties.Add("VacantSeatTwo", true);
                properties.Add("VacantSeatThree", true);
                break;
            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.SoloRank:
                // Ten seats; the lava preparation hands out the ten team IDs 10001 to 10010.
                _maxPlayers = 10;
                properties.Add("VacantSeatTwo", false);
                properties.Add("VacantSeatThree", false);
                break;
            case RoomType.LavaGuide:
                _maxPlayers = 2;
                properties.Add("VacantSeatTwo", false);
                properties.Add("VacantSeatThree", false);
                break;
            default:
                Debug.LogError("调用了未处理的房间类型！" + roomType.ToString());
                break;
        }
        // CleanupCacheOnLeave false keeps a leaving player's buffered events and networked
        // objects; PlayerTtl 300000 ms holds a dropped player's slot for five minutes so they can
        // rejoin; EmptyRoomTtl 1000 ms keeps an empty room for one second.
        PhotonNetwork.CreateRoom(_roomName, new RoomOptions() {
            CustomRoomProperties = properties,
            CleanupCacheOnLeave = false,
            CustomRoomPropertiesForLobby = lobbyProperty,
            MaxPlayers = _maxPlayers,
            PlayerTtl = 300000,
            EmptyRoomTtl = 1000,
            IsVisible = _isVisable
        });

    }

    /// <summary>
    /// 创建自己的房间
    /// </summary>
    public void CreateRoomForSelf() {
        ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
        // Prefixing the player ID to the time value keeps rooms created by different players at
        // the same moment apart.
        string _roomName = GameDataManager.PlayerID + CommonFunction.GetTime(System.DateTime.Now).ToString();
        string[] lobbyProperty = new string[] { "RoomType", "RoomLevel", "VacantSeatTwo", "VacantSeatThree", };
        Dictionary<string, int> _teamID_Dic = new Dictionary<string, int>();
        // Starts with an empty team map, the same shape PrepareRoomData later fills and
        // InitGameRoom reads.
        properties.Add("TeamID_Dic", _teamID_Dic);
        properties.Add("RoomType", (int)RoomType.SelfRoom);
        properties.Add("RoomLevel", 1);
        properties.Add("RoomStartTime", (int)GameDataManager.LocalServerTime);
        properties.Add("VacantSeatTwo", false);
        properties.Add("VacantSeatThree", false);

        // Hidden from the lobby, so it can only be joined by name; 15 seats like the team room.
        PhotonNetwork.CreateRoom(_roomName, new RoomOptions() {
            IsVisible = false,//设定不对大厅公开
            CleanupCacheOnLeave = false,
            CustomRoomProperties = properties,
            CustomRoomPropertiesForLobby = lobbyProperty,
            MaxPlayers = 15,
            PlayerTtl = 300000
            ,
            EmptyRoomTtl = 1000
        });
    }

    /// <summary>
    /// 创建训练模式房间
    /// </summary>
    public void CreateRoomForTraining() {
        // Same layout as the self room but marked TrainingRoom and without a team map;
        // OnJoinedRoom enters it after 1 s.
        ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
        string _roomName = GameDataManager.PlayerID + CommonFunction.GetTime(System.DateTime.Now).ToString();
        string[] lobbyProperty = new string[] { "RoomType", "RoomLevel", "VacantSeatTwo", "VacantSeatThree", };
        properties.Add("RoomType", (int)RoomType.TrainingRoom);
        properties.Add("RoomLevel", 1);
        properties.Add("RoomStartTime", (int)GameDataManager.LocalServerTime);
        properties.Add("VacantSeatTwo", false);
        properties.Add("VacantSeatThree", false);

        PhotonNetwork.CreateRoom(_roomName, new RoomOptions() {
            IsVisible = false,//设定不对大厅公开
            CleanupCacheOnLeave = false,
            CustomRoomProperties = properties,
            CustomRoomPropertiesForLobby = lobbyProperty,
            MaxPlayers = 15,
            PlayerTtl = 300000,
            EmptyRoomTtl = 1000
        });
    }


    /// <summary>
    /// 创建指导模式房间
    /// </summary>
    public void CreateRoomForGuide() {
        // Guide rooms are created from OnConnectedToMaster; OnCreatedRoom leaves gameRoomState at
        // None for them, so GameStateUpdate stays idle.
        ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
        string _roomName = GameDataManager.PlayerID + CommonFunction.GetTime(System.DateTime.Now).ToString();
        string[] lobbyProperty = new string[] { "RoomType", "RoomLevel", "VacantSeatTwo", "VacantSeatThree", };
        properties.Add("RoomType", (int)RoomType.GuideRoom);
        properties.Add("RoomLevel", 1);
        properties.Add("RoomStartTime", (int)GameDataManager.LocalServerTime);
        properties.Add("VacantSeatTwo", false);
        properties.Add("VacantSeatThree", false);

        PhotonNetwork.CreateRoom(_roomName, new RoomOptions() {
            IsVisible = false,//设定不对大厅公开
            CleanupCacheOnLeave = false,
            CustomRoomProperties = properties,
            CustomRoomPropertiesForLobby = lobbyProperty,
            MaxPlayers = 15,
            PlayerTtl = 300000,
            EmptyRoomTtl = 1000
        });
    }

    /// <summary>
    /// On a reconnect the normal setup is skipped and only the pending success action runs.
    /// </summary>
    public override void OnJoinedRoom() {
        if (instance.onReconnect) { //跳过掉线重进程序
            if (joinTargetSuccessedAction != null) {
                joinTargetSuccessedAction();
                joinTargetSuccessedAction = null;
            }
            return;
        }
        // Joining puts this client in WaitingPlayer, which GameStateUpdate times.
        gameRoomState = GameRoomState.WaitingPlayer;

        DebugGame.Log("加入房间成功！", DebugColor.Cyan);
        LocalRoomName = PhotonNetwork.CurrentRoom.Name;
        // The RoomType property was stored as an int by the room creators and is cast back here.
        switch ((RoomType)PhotonNetwork.CurrentRoom.CustomProperties["RoomType"]) {
            case RoomType.TeamRank:
                break;

            case RoomType.TrainingRoom:
                // Training rooms need no preparation, so the game is entered after a 1000 ms
                // timer.
                TimerSystem.Inst.AddTimer(1000, EnterGameRoom);
                break;

            case RoomType.SelfRoom:
                // Self rooms wait 3000 ms before entering the game.
                TimerSystem.Inst.AddTimer(3000, EnterGameRoom);
                break;

            case RoomType.SoloRank:
            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.LavaGuide:
                joinRandomFailedAction = null;
                RefHero _getHero_l = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
                // Posts this player's record with a random hero, rank level as score, team 1 and
                // no skills under "ID_" plus PlayerID, where the Prepare methods collect it.
                SendPPDataToRoomData(GameDataManager.PlayerID, GameDataManager.PlayerNickname, GameDataManager.RankLevel, false,
                    _getHero_l.itemId, 0, string.Empty, string.Empty, string.Empty, 0, 1);
                // "0" is long enough to end IE_FullRoomCheck's wait, but PrepareRoomData ignores
                // values of three characters or fewer, so it marks a player without a party.
                PhotonNetwork.CurrentRoom.SetJson("Partner_" + GameDataManager.PlayerID, "0");
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Only the client that created the room gets this; it sets up room properties per type and
    /// publishes the resulting phase.
    /// </summary>
    public override void OnCreatedRoom() {
        DebugGame.Log("<Color=Blue>---------------创建房间回调，房主才能看到！---------------</Color>", DebugColor.Null);
        switch ((RoomType)PhotonNetwork.CurrentRoom.CustomProperties["RoomType"]) {
            case RoomType.TeamRank:
                // Team rooms start with both vacancy flags on and an empty team map.
                Dictionary<string, int> _teamID_Dic = new Dictionary<string, int>();
                ExitGames.Client.Photon.Hashtable h = new ExitGames.Client.Photon.Hashtable();
                h.Add("VacantSeatTwo", true);
                h.Add("VacantSeatThree", true);
                h.Add("TeamID_Dic", _teamID_Dic);
                PhotonNetwork.CurrentRoom.SetCustomProperties(h);
                gameRoomState = GameRoomState.WaitingPlayer;
                break;

            case RoomType.SelfRoom:
                PrepareRoomDataForSelfRoom();
                gameRoomState = GameRoomState.WaitingPlayer;
                break;

            case RoomType.TrainingRoom:
                PrepareRoomDataForTrainingRoom();
                gameRoomState = GameRoomState.WaitingPlayer;
                break;

            case RoomType.GuideRoom:
                PrepareRoomDataForGuideRoom();
                // Guide rooms stay at None, so GameStateUpdate neither opens the wait window nor
                // starts preparation.
                gameRoomState = GameRoomState.None;
                break;

            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.LavaGuide:
                gameRoomState = GameRoomState.WaitingPlayer;
                break;
        }
        // Room types without a case keep the current gameRoomState, which is still published so a
        // later master can read it back.
        PhotonNetwork.CurrentRoom.SetRoomMasterStep((int)gameRoomState);
    }

    /// <summary>
    /// 房主切换时回调
    /// </summary>
    public override void OnMasterClientSwitched(Player newMasterClient) {
        DebugGame.Log("<Color=Cyan>更换房主为" + newMasterClient.NickName + "</Color>", DebugColor.Null);
        // Nicknames are the player IDs set in OnConnected; a name shorter than three characters
        // ends the handler.
        if (newMasterClient.NickName.Length < 3) {
            return;
        }
        // Only the client that became master restores state.
        if (PhotonNetwork.IsMasterClient) {
            // In scene 0 the match has not started, so the waiting time and phase are restored
            // from the room, and a team room still waiting restarts the full-room check using this
            // player's own ID.
            if (nowLevel == 0) {
                gameStateTimeCounter = PhotonNetwork.CurrentRoom.GetWaitingTime();
                gameRoomState = (GameRoomState)PhotonNetwork.CurrentRoom.GetRoomMasterStep();
                if (gameRoomState == GameRoomState.WaitingPlayer) {
                    switch ((RoomType)PhotonNetwork.CurrentRoom.CustomProperties["RoomType"]) {
                        case RoomType.TeamRank:
                            StopCoroutine(Method_FullRoomCheck);
                            StartCoroutine(Method_FullRoomCheck, GameDataManager.PlayerID);
                            break;

                        default:
                            break;
                    }
                }
            } else {
                // During a match the new master rebuilds the per-team flag counts and the flag
                // progress counts from the room properties, which RPC_FlagTimeAdd keeps current.
                teamFlagCountArray = GetTeamFlagCountArray(PhotonNetwork.CurrentRoom.GetCaptureFlagBelongTo_Dic());
                teamFlagAddCount.Clear();
                teamFlagAddCount = PhotonNetwork.CurrentRoom.GetTeamFlagTimesCount_Dic();
            }
        }
    }

    /// <summary>
    /// 离开房间
    /// </summary>
    public override void OnLeftRoom() {
        DebugGame.Log("离开房间了", DebugColor.Blue);
        // Resets the room phase, wait timer, team sizes, robot list and match countdown so the
        // next room starts from idle.
        gameRoomState = GameRoomState.None;
        gameStateTimeCounter = 0;
        teamSize = new int[3];
        RobotIDs.Clear();
        StopCoroutine(Method_GameTimeCountDown);
        TargetMapName = string.Empty;
        instance.ClearPlayerObjs();
    }

    public override void OnPlayerLeftRoom(Player otherPlayer) {
        DebugGame.Log(otherPlayer.NickName + "玩家离开房间：IsInactive=" + otherPlayer.IsInactive, DebugColor.Null);
    }

    /// <summary>
    /// 有新玩家加入
    /// </summary>
    /// <param name="otherPlayer"></param>
    public override void OnPlayerEnteredRoom(Player otherPlayer) {
        DebugGame.Log(otherPlayer.NickName + "玩家进入房间：IsInactive=" + otherPlayer.IsInactive, DebugColor.Null);
        // Only the master, while waiting for players in a team room, checks whether the room is
        // full; restarting by name leaves only the newest arrival's check running.
        if (PhotonNetwork.IsMasterClient && gameRoomState == GameRoomState.WaitingPlayer) {
            switch ((RoomType)PhotonNetwork.CurrentRoom.CustomProperties["RoomType"]) {
                case RoomType.TeamRank:
                    StopCoroutine(Method_FullRoomCheck);
                    StartCoroutine(Method_FullRoomCheck, otherPlayer.NickName);
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 满员条件检查
    /// </summary>
    /// <returns></returns>
    [SkipRename]
    private IEnumerator IE_FullRoomCheck(string playerName) {
        // Waits frame by frame until the arriving player's "Partner_" entry exists, then counts
        // every listed party member and assigns each party to a team through GetTeamFillIndex with
        // setRoomState true. That call updates the vacancy flags and, once all three teams are
        // full, locks the room and runs PrepareRoomData.
        string partnerStr = null;
        while (partnerStr == null || partnerStr.Length < 1) {
            partnerStr = PhotonNetwork.CurrentRoom.GetJson("Partner_" + playerName);
            yield return new WaitForEndOfFrame();
            DebugGame.Log("等待玩家" + playerName + "的数据同步中。。", DebugColor.Orange);
        }
        ExitGames.Client.Photon.Hashtable hTable = PhotonNetwork.CurrentRoom.CustomProperties;
        DebugGame.Log("房间数据哈希表个数=" + hTable.Count, DebugColor.Orange);
        List<string[]> partnerList = new List<string[]>();
        foreach (DictionaryEntry item in hTable) {
            string key = item.Key.ToString();
            // Partner values list party member IDs joined by '|', e.g. "a|b|c" is a party of
            // three.
            if (key.Substring(0, 8) == "Partner_") {
                string _json = item.Value.ToString();
                // Values of three characters or fewer, such as the "0" posted in OnJoinedRoom, are
                // skipped.
                if (_json != null && _json.Length > 3) {
                    DebugGame.Log("获取到一条组队信息：" + _json, DebugColor.White);
                    string[] _str = _json.Split(new char[] { '|' });
                    partnerList.Add(_str);
                }
            }
        }
        int playerCount = 0;
        for (int i = 0; i < partnerList.Count; i++) {
            // Total players across all parties, compared with MaxPlayers; e.g. parties of 5, 5 and
            // 3 give 13 of 15.
            playerCount += partnerList[i].Length;
        }
        // Too many members stops the check after logging every party, leaving the room in
        // WaitingPlayer.
        if (playerCount > PhotonNetwork.CurrentRoom.MaxPlayers) {
            Debug.LogError("房间成员超过最大上限请踢出多余成员！！");
            for (int i = 0; i < partnerList.Count; i++) {
                for (int j = 0; j < partnerList[i].Length; j++) {
                    Debug.LogError(i + "组：" + partnerList[i][j]);
                }
            }
            yield break;
        }
        // This local map only tracks team sizes for GetTeamFillIndex; the published TeamID_Dic is
        // written later by PrepareRoomData.
        Dictionary<string, int> teamID_Dic = new Dictionary<string, int>();
        for (int i = 0; i < partnerList.Count; i++) {
            if (partnerList[i].Length >= 1) {
                int temp = GetTeamFillIndex(partnerList[i].Length, teamID_Dic, true);
                for (int j = 0; j < partnerList[i].Length; j++) {
                    teamID_Dic.Add(partnerList[i][j], temp);
                }
            } else {
                Debug.LogError("上传的队友信息有误！");
            }
        }
    }

    public override void OnCreateRoomFailed(short returnCode, string message) {
        DebugGame.Log("创建房间失败！" + message, DebugColor.Blue);
    }
    #endregion Photon.PunBehaviour CallBacks

    #region Custom
    /// <summary>
    /// 游戏状态更新
    /// </summary>
    private void GameStateUpdate() {
        // Per-frame phase timer; it does nothing while the phase is None.
        if (gameRoomState != GameRoomState.None) {
            // The whole-second values before and after adding deltaTime differ only on the frame a
            // second boundary is crossed, e.g. 0.98 to 1.01 gives 0 and 1; the master acts only on
            // those frames.
            int gameStateTimeCounterIndex1 = (int)gameStateTimeCounter;
            gameStateTimeCounter += Time.deltaTime;
            int gameStateTimeCounterIndex2 = (int)gameStateTimeCounter;

            if (GameDataManager.RoomType != RoomType.LavaGuide) {
                // Outside LavaGuide the wait window is kept open and shows the elapsed whole
                // seconds.
                if (!BaseWndSingleton<WndNewWait, WndNewWaitMono>.Instance.isOpen) {
                    BaseWndSingleton<WndNewWait, WndNewWaitMono>.Instance.OnOpen();
                }
                BaseWndSingleton<WndNewWait, WndNewWaitMono>.Instance.SetTextInfo(gameStateTimeCounterIndex2.ToString());
            }
            if (gameRoomState == GameRoomState.WaitingPlayer && PhotonNetwork.IsMasterClient) {
                if (gameStateTimeCounterIndex1 != gameStateTimeCounterIndex2) {
                    DebugGame.Log("房主等待玩家加入" + gameStateTimeCounterIndex2 + "秒", DebugColor.Green);

                    switch (GameDataManager.RoomType) {
                        case RoomType.LavaGuide:
                            // LavaGuide moves on at any second boundary; the lava rank types need
                            // at least one full second.
                            if (gameStateTimeCounterIndex2 >= 0) {
                                // Without network reachability the flow returns to idle with the
                                // timer reset instead of preparing data.
                                if (Application.internetReachability == NetworkReachability.NotReachable) {
                                    gameRoomState = GameRoomState.None;
                                    gameStateTimeCounter = 0;
                                } else {
                                    // Switching to PrepareData before preparing keeps this branch
                                    // from running again on the next second boundary.
                                    gameRoomState = GameRoomState.PrepareData;
                                    PrepareRoomDataForLavaRank();
                                }
                            }
                            break;
                        case RoomType.LavaRank:
                        case RoomType.LavaRankDeadFight:
                            if (gameStateTimeCounterIndex2 >= 1) {
                                if (Application.internetReachability == NetworkReachability.NotReachable) {
                                    gameRoomState = GameRoomState.None;
                                    gameStateTimeCounter = 0;
                                } else {
                                    gameRoomState = GameRoomState.PrepareData;
                                    PrepareRoomDataForLavaRank();
                                }
                            }
                            break;
                        default:

                            break;
                    }
                }
                // A master still waiting after 30 seconds leaves the room and returns to idle.
                if (gameStateTimeCounter > 30) { //未知的超时
                    if (PhotonNetwork.InRoom) {
                        // LeaveRoom(true) leaves as an inactive player, so the slot stays
                        // available for a rejoin within PlayerTtl.
                        PhotonNetwork.LeaveRoom(true);
                    }
                    gameRoomState = GameRoomState.None;
                }
            }
        }
    }
    #region PrepareRoomData

    /// <summary>
    /// Team-room preparation on the master: reads every "ID_" record and "Partner_" party, assigns
    /// parties to teams 1 to 3 without changing room state, writes each record back with its team,
    /// fills the remaining of 15 seats with robots, publishes the team map, spawn map, empty flag
    /// maps and start time, applies the mode config and sends the buffered start RPC.
    /// </summary>
    private void PrepareRoomData() {
        DebugGame.Log("开始准备排位赛数据...", DebugColor.Orange);
        TargetMapName = GameMapName.PunBasics_Room_TeamRank.ToString();
        Dictionary<string, int> teamID_DicTemp = new Dictionary<string, int>();
        // Random team-to-spawn mapping, stored below as TeamPosID_Dic.
        Dictionary<int, int> teamPosID_Dic = GetRandomPosID_Dic();
        var hTableforRoom = PhotonNetwork.CurrentRoom.CustomProperties;
        DebugGame.Log("房间数据哈希表个数=" + hTableforRoom.Count, DebugColor.Orange);
        List<PlayerPrivateData> getPListtemp = new List<PlayerPrivateData>();
        List<string[]> partnerList = new List<string[]>();
        foreach (DictionaryEntry item in hTableforRoom) {
            string key = item.Key.ToString();
            // Records live under "ID_" plus the player ID, as written by SendPPDataToRoomData.
            if (key.Substring(0, 3) == "ID_" && item.Value != null) {
                string _json = item.Value.ToString();
                JsonValue getjv = JsonUtilityPlus.ToObjectFromJS(_json);
                PlayerPrivateData getPP = new PlayerPrivateData(getjv);
                getPListtemp.Add(getPP);
            }
            if (key.Substring(0, 8) == "Partner_") {
                string _json = item.Value.ToString();
                if (_json != null && _json.Length > 3) {
                    DebugGame.Log("获取到一条组队信息：" + _json, DebugColor.White);
                    string[] _str = _json.Split(new char[] { '|' });
                    partnerList.Add(_str);
                }
            }
        }
        DebugGame.Log("当前房间真实玩家个数=" + getPListtemp.Count, DebugColor.Orange);
        for (int i = 0; i < partnerList.Count; i++) {
            if (partnerList[i].Length >= 1) {
                // False keeps GetTeamFillIndex from touching room state while it is used only to
                // pick teams.
                int temp = GetTeamFillIndex(partnerList[i].Length, teamID_DicTemp, false);
                for (int j = 0; j < partnerList[i].Length; j++) {
                    teamID_DicTemp.Add(partnerList[i][j], temp);
                }
            } else {
                Debug.LogError("上传的队友信息有误！");
            }
        }
        int rankScoreTemp = 1000;
        int totalRankScoreTemp = 0;
        for (int i = 0; i < getPListtemp.Count; i++) {
            totalRankScoreTemp += getPListtemp[i].WorldRankScore;
            getPListtemp[i].TeamID = teamID_DicTemp[getPListtemp[i].PlayerID];
            string playerdatafortest = JsonUtilityPlus.ToStringForJS(getPListtemp[i].ToJson());
            PhotonNetwork.CurrentRoom.SetJson("ID_" + getPListtemp[i].PlayerID, playerdatafortest);
        }
        // Robots get the average score of the real players, e.g. 1200 and 800 give 1000.
        rankScoreTemp = totalRankScoreTemp / getPListtemp.Count;



        DebugGame.Log("当前房间机器人平均rank分：" + rankScoreTemp, DebugColor.Blue);
        // Robots fill the room up to 15, e.g. 6 real players give 9 robots.
        int _needCreateRoomRobotNum = 15 - getPListtemp.Count;
        for (int i = 0; i < _needCreateRoomRobotNum; i++) {
            // Robot IDs count up from 999999990.
            int tempid = 999999990 + i;
            string tempRobotName = CommonFunction.GetRandomString(10);
            RefHero _getHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
            // Each robot goes into the first team with a free seat, one at a time.
            int tempTeam = GetTeamFillIndex(1, teamID_DicTemp, false);
            teamID_DicTemp.Add(tempid.ToString(), tempTeam);
            SendPPDataToRoomData(tempid.ToString(), tempRobotName, rankScoreTemp, true, _getHero.itemId, 1001, string.Empty, string.Empty, string.Empty, 0, tempTeam);
        }

        // Publishes the final player-to-team map that InitGameRoom reads on every client.
        PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "TeamID_Dic", teamID_DicTemp } });

        Dictionary<int, int> tempDic1 = new Dictionary<int, int>();
        Dictionary<int, int> tempDic2 = new Dictionary<int, int>();
        Dictionary<int, int> tempDic3 = new Dictionary<int, int>();
        Dictionary<int, int> CaptureFlagBelongTo_Dic = new Dictionary<int, int>();
        Dictionary<int, string> TeamPassive_Dic = new Dictionary<int, string>();
        Dictionary<int, int> TeamFlagTimesCount_Dic = new Dictionary<int, int>();
        ExitGames.Client.Photon.Hashtable tempRoomH = new ExitGames.Client.Photon.Hashtable();

        tempRoomH.Add("RoomMap", TargetMapName);
        tempRoomH.Add("RoomStartTime", (int)GameDataManager.LocalServerTime);
        tempRoomH.Add("NeedCreateRoomRobotNum", _needCreateRoomRobotNum);
        //采用随机地点方式
        tempRoomH.Add("TeamPosID_Dic", teamPosID_Dic);
        tempRoomH.Add("CaptureFlagTime_Dic_1", tempDic1);
        tempRoomH.Add("CaptureFlagTime_Dic_2", tempDic2);
        tempRoomH.Add("CaptureFlagTime_Dic_3", tempDic3);
        tempRoomH.Add("CaptureFlagBelongTo_Dic", CaptureFlagBelongTo_Dic);
        tempRoomH.Add("TeamPassive_Dic", TeamPassive_Dic);
        tempRoomH.Add("TeamFlagTimesCount_Dic", TeamFlagTimesCount_Dic);
        PhotonNetwork.CurrentRoom.SetCustomProperties(tempRoomH);
        SetModeConfig();
        // AllBuffered keeps the call in the room's buffer so clients that join later also receive
        // it; each receiver skips it while onReconnect is set.
        photonView.RPC(Method_RPC_StartGame, RpcTarget.AllBuffered);
    }

    private void PrepareRoomDataForSelfRoom() {
    }
    private void PrepareRoomDataForTrainingRoom() {
    }

    private void PrepareRoomDataForGuideRoom() {
    }

    /// <summary>
    /// Lava preparation on the master: each real player record gets a team ID from 10001 to 10010
    /// and is written back, robots fill the room to MaxPlayers with names from the random-name
    /// table, then the map, start time and empty flag maps are published, the lava mode config is
    /// set and the buffered start RPC is sent.
    /// </summary>
    public void PrepareRoomDataForLavaRank() {
        #region PrepareData
        DebugGame.Log("开始准备熔岩乱斗数据...", DebugColor.Orange);
        TargetMapName = "PunBasics_Room_30001";
        var hTableforRoom = PhotonNetwork.CurrentRoom.CustomProperties;
        DebugGame.Log("熔岩乱斗房间数据哈希表个数=" + hTableforRoom.Count, DebugColor.Orange);
        List<PlayerPrivateData> getPListtemp = new List<PlayerPrivateData>();

        foreach (DictionaryEntry item in hTableforRoom) {
            string key = item.Key.ToString();
            if (key.Substring(0, 3) == "ID_" && item.Value != null) {
                string _json = item.Value.ToString();
                JsonValue getjv = JsonUtilityPlus.ToObjectFromJS(_json);
                PlayerPrivateData getPP = new PlayerPrivateData(getjv);
                getPListtemp.Add(getPP);
            }
        }
        int teamIDTemp = 10001;
        int deletePeopleNum = 0;
        int rankScoreTemp = 1000;
        int totalRankScoreTemp = 0;
        Dictionary<int, Player> players = PhotonNetwork.CurrentRoom.Players;
        List<int> numIDList = new List<int>();
        // Pool of the ten team IDs 10001 to 10010, one per seat.
        for (int i = 0; i < 10; i++) {
            numIDList.Add(teamIDTemp + i);
        }
        for (int i = 0; i < getPListtemp.Count; i++) {
            bool _judge = true;

            if (!_judge) {
                deletePeopleNum++;
                DebugGame.Log("发现并删除玩家遗留数据！" + getPListtemp[i].PlayerID, DebugColor.Null);
                PhotonNetwork.CurrentRoom.CustomProperties.Remove("ID_" + getPListtemp[i].PlayerID);
            } else {
                totalRankScoreTemp += getPListtemp[i].WorldRankScore;
                // LavaGuide hands IDs out in order; other lava types draw a random unused ID and
                // remove it from the pool so no two players share one.
                if (GameDataManager.RoomType == RoomType.LavaGuide) {
                    getPListtemp[i].TeamID = teamIDTemp++;
                } else {
                    int index = UnityEngine.Random.Range(0, numIDList.Count);
                    getPListtemp[i].TeamID = numIDList[index];
                    numIDList.RemoveAt(index);
                }
                DebugGame.Log("给" + getPListtemp[i].NickName + "分配ID：" + getPListtemp[i].TeamID, DebugColor.Null);
                string playerdatafortest = JsonUtilityPlus.ToStringForJS(getPListtemp[i].ToJson());
                PhotonNetwork.CurrentRoom.SetJson("ID_" + getPListtemp[i].PlayerID, playerdatafortest);
            }
        }

        // Robots get the average score over the room's players, e.g. 1100 and 900 in a room of two
        // give 1000.
        rankScoreTemp = totalRankScoreTemp / PhotonNetwork.CurrentRoom.Players.Count;
        DebugGame.Log("当前房间机器人平均rank分：" + rankScoreTemp, DebugColor.Blue);
        // Robots fill the remaining seats, e.g. MaxPlayers 10 and 3 records give 7 robots.
        int _needCreateRoomRobotNum = PhotonNetwork.CurrentRoom.MaxPlayers - getPListtemp.Count + deletePeopleNum;
        // A copy of the name table, so removing used names leaves the shared table untouched.
        List<RefRandomName> refRandomName = new List<RefRandomName>(BaseRefDataSingleton<RefRandomNameList>.Instance.refList);
        for (int i = 0; i < _needCreateRoomRobotNum; i++) {
            int tempid = 999999990 + i;
            string tempRobotName = string.Empty;
            // Each drawn name is removed from the copy, so no two robots get the same entry; empty
            // names and the local player's nickname are drawn again.
            do {
                int _index = UnityEngine.Random.Range(0, refRandomName.Count - 1);
                RefRandomName item = refRandomName[_index];
                tempRobotName = item.displayName;
                refRandomName.Remove(item);
            } while (string.IsNullOrEmpty(tempRobotName) || tempRobotName == GameDataManager.PlayerNickname);
            RefHero _getHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
            int index = UnityEngine.Random.Range(0, numIDList.Count);
            // LavaGuide continues the ordered sequence after the players, e.g. one player at 10001
            // puts the robot at 10002; other types take a random ID left in the pool.
            if (GameDataManager.RoomType == RoomType.LavaGuide) {
                SendPPDataToRoomData(tempid.ToString(), tempRobotName, rankScoreTemp, true, _getHero.itemId,
                    1001, string.Empty, string.Empty, string.Empty, 0, teamIDTemp++);
            } else {
                SendPPDataToRoomData(tempid.ToString(), tempRobotName, rankScoreTemp, true, _getHero.itemId,
                    1001, string.Empty, string.Empty, string.Empty, 0, numIDList[index]);
                numIDList.RemoveAt(index);
            }


        }

        Dictionary<int, int> tempDic1 = new Dictionary<int, int>();
        Dictionary<int, int> tempDic2 = new Dictionary<int, int>();
        Dictionary<int, int> tempDic3 = new Dictionary<int, int>();
        Dictionary<int, int> CaptureFlagBelongTo_Dic = new Dictionary<int, int>();
        Dictionary<int, string> TeamPassive_Dic = new Dictionary<int, string>();
        Dictionary<int, int> TeamFlagTimesCount_Dic = new Dictionary<int, int>();
        ExitGames.Client.Photon.Hashtable tempRoomH = new ExitGames.Client.Photon.Hashtable();

        tempRoomH.Add("RoomMap", TargetMapName);
        tempRoomH.Add("RoomStartTime", (int)GameDataManager.LocalServerTime);
        tempRoomH.Add("NeedCreateRoomRobotNum", _needCreateRoomRobotNum);
        tempRoomH.Add("CaptureFlagTime_Dic_1", tempDic1);
        tempRoomH.Add("CaptureFlagTime_Dic_2", tempDic2);
        tempRoomH.Add("CaptureFlagTime_Dic_3", tempDic3);
        tempRoomH.Add("CaptureFlagBelongTo_Dic", CaptureFlagBelongTo_Dic);
        tempRoomH.Add("TeamPassive_Dic", TeamPassive_Dic);
        tempRoomH.Add("TeamFlagTimesCount_Dic", TeamFlagTimesCount_Dic);
        PhotonNetwork.CurrentRoom.SetCustomProperties(tempRoomH);
        SetModeConfig();
        photonView.RPC(Method_RPC_StartGame, RpcTarget.AllBuffered);
        #endregion
    }

    /// <summary>
    /// Solo preparation: every stored record is matched against the room's current players by
    /// PlayerID and Photon nickname; records with no matching player are removed and counted, the
    /// rest get sequential team IDs and are written back, and robots fill the room with a fixed
    /// score of 1000.
    /// </summary>
    private void PrepareRoomDataForSoloRank() {
        #region PrepareData
        DebugGame.Log("开始准备乱斗数据...", DebugColor.Orange);
        TargetMapName = GameMapName.PunBasics_Room_SoloRank.ToString();
        var hTableforRoom = PhotonNetwork.CurrentRoom.CustomProperties;
        DebugGame.Log("乱斗房间数据哈希表个数=" + hTableforRoom.Count, DebugColor.Orange);
        List<PlayerPrivateData> getPListtemp = new List<PlayerPrivateData>();

        foreach (DictionaryEntry item in hTableforRoom) {
            string key = item.Key.ToString();
            if (key.Substring(0, 3) == "ID_" && item.Value != null) {
                string _json = item.Value.ToString();
                JsonValue getjv = JsonUtilityPlus.ToObjectFromJS(_json);
                PlayerPrivateData getPP = new PlayerPrivateData(getjv);
                getPListtemp.Add(getPP);
            }
        }
        // Despite its name this holds the next team ID, starting at 10001 and shared with the
        // robots below.
        int rankScoreTemp = 10001;
        int deletePeopleNum = 0;
        Dictionary<int, Player> players = PhotonNetwork.CurrentRoom.Players;
        for (int i = 0; i < getPListtemp.Count; i++) {
            bool _judge = false;
            foreach (Player pItem in players.Values) {
                if (getPListtemp[i].PlayerID == pItem.NickName) {
                    _judge = true;
                    break;
                }
            }

            if (!_judge) {
                deletePeopleNum++;
                DebugGame.Log("发现并删除玩家遗留数据！" + getPListtemp[i].PlayerID, DebugColor.Null);
                PhotonNetwork.CurrentRoom.CustomProperties.Remove("ID_" + getPListtemp[i].PlayerID);
            } else {
                getPListtemp[i].TeamID = rankScoreTemp++;
                DebugGame.Log("给" + getPListtemp[i].NickName + "分配ID：" + getPListtemp[i].TeamID, DebugColor.Null);
                string playerdatafortest = JsonUtilityPlus.ToStringForJS(getPListtemp[i].ToJson());
                PhotonNetwork.CurrentRoom.SetJson("ID_" + getPListtemp[i].PlayerID, playerdatafortest);
            }
        }

        int _needCreateRoomRobotNum = 0;
        // Adding back the removed records fills every seat, e.g. MaxPlayers 10 with 4 records of
        // which 1 is stale gives 7 robots beside 3 players.
        _needCreateRoomRobotNum = Photon.Pun.PhotonNetwork.CurrentRoom.MaxPlayers - getPListtemp.Count + deletePeopleNum;
        for (int i = 0; i < _needCreateRoomRobotNum; i++) {
            int tempid = 999999990 + i;
            string tempRobotName = CommonFunction.GetRandomString(10);
            RefHero _getHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
            SendPPDataToRoomData(tempid.ToString(), tempRobotName, 1000, true, _getHero.itemId,
                1001, string.Empty, string.Empty, string.Empty, 0, rankScoreTemp++);

        }

        Dictionary<int, string> TeamPassive_Dic = new Dictionary<int, string>();
        Dictionary<int, int> TeamFlagTimesCount_Dic = new Dictionary<int, int>();
        ExitGames.Client.Photon.Hashtable tempRoomH = new ExitGames.Client.Photon.Hashtable();

        tempRoomH.Add("RoomMap", TargetMapName);
        tempRoomH.Add("RoomStartTime", (int)GameDataManager.LocalServerTime);
        tempRoomH.Add("NeedCreateRoomRobotNum", _needCreateRoomRobotNum);
        // Solo rooms publish a boss counter instead of the capture-flag maps.
        tempRoomH.Add("BossCreatedTimes", 0);
        tempRoomH.Add("TeamPassive_Dic", TeamPassive_Dic);
        tempRoomH.Add("TeamFlagTimesCount_Dic", TeamFlagTimesCount_Dic);
        PhotonNetwork.CurrentRoom.SetCustomProperties(tempRoomH);
        SetModeConfig();
        photonView.RPC(Method_RPC_StartGame, RpcTarget.AllBuffered);
        #endregion
    }

    #endregion PrepareRoomData

    /// <summary>
    /// 初始化房间内数据
    /// </summary>
    private void InitGameRoom() {
        // Per-room-type setup before the scene loads; only team and self rooms read team data
        // here.
        DebugGame.Log("准备进入游戏初始化数据！！", DebugColor.Red);
        switch (GameDataManager.RoomType) {
            case RoomType.TeamRank:
            case RoomType.SelfRoom:
                // Reads the published team map; a player missing from it is put on team 1.
                LocalTeamDic = PhotonNetwork.CurrentRoom.GetTeamID_Dic();
                if (LocalTeamDic.ContainsKey(GameDataManager.PlayerID)) {
                    localPlayerTeamID = LocalTeamDic[GameDataManager.PlayerID];
                } else {
                    localPlayerTeamID = 1;
                    DebugGame.Log("未获取到分配队伍数据请检查！！", DebugColor.Red);
                }
                teamColor_Dic.Clear();
                DebugGame.Log("初始化血条颜色localPlayerTeamID:" + localPlayerTeamID, DebugColor.Null);
                // The local team always gets the first color and the other two teams get the
                // remaining ones; a team number outside 1 to 3 leaves the color map empty.
                switch (localPlayerTeamID) {
                    case 1:
                        teamColor_Dic.Add(1, "5EEE3CFF");
                        teamColor_Dic.Add(2, "FF8400FF");
                        teamColor_Dic.Add(3, "FF00E3FF");
                        break;

                    case 2:
                        teamColor_Dic.Add(2, "5EEE3CFF");
                        teamColor_Dic.Add(1, "FF8400FF");
                        teamColor_Dic.Add(3, "FF00E3FF");
                        break;

                    case 3:
                        teamColor_Dic.Add(3, "5EEE3CFF");
                        teamColor_Dic.Add(2, "FF8400FF");
                        teamColor_Dic.Add(1, "FF00E3FF");
                        break;

                    default:
                        break;
                }
                break;

            case RoomType.TrainingRoom:
                break;

            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight: //测试匹配
            case RoomType.LavaGuide:
                break;
            case RoomType.SoloRank:
                break;
        }
    }

    /// <summary>
    /// Called by RPC_StartGame on every client and by the Training and Self room timers. Reads
    /// start time and map name from the room, so for match types the Prepare methods must have
    /// published them first, then loads the scene for the room type with PhotonNetwork.LoadLevel.
    /// </summary>
    public void EnterGameRoom() {
        InitGameRoom();
        gameRoomState = GameRoomState.EnterGame;
        DebugGame.Log("准备进入游戏场景！！", DebugColor.Red);
        // Flag progress counts from any earlier match are dropped before the new one starts.
        teamFlagAddCount.Clear();
        _gameStartTime = PhotonNetwork.CurrentRoom.GetRoomStartTime();
        TargetMapName = PhotonNetwork.CurrentRoom.GetRoomMapName();
        switch ((RoomType)PhotonNetwork.CurrentRoom.CustomProperties["RoomType"]) {
            case RoomType.TeamRank:
            case RoomType.SelfRoom:
                PhotonNetwork.LoadLevel(GameMapName.PunBasics_Room_TeamRank.ToString());
                break;

            case RoomType.LavaRank:
                PhotonNetwork.LoadLevel("PunBasics_Room_30001");
                break;

            case RoomType.LavaRankDeadFight: //测试匹配
                PhotonNetwork.LoadLevel("PunBasics_Room_30002");
                break;
            case RoomType.LavaGuide:
                // LavaGuide loads no scene; it creates the guide plane once and shows it in the
                // current scene.
                if (instance.GuidePlane == null) {
                    instance.GuidePlane = Instantiate(Resources.Load("GuidePlane")) as GameObject;
                }
                instance.GuidePlane.SetActive(true);
                break;
            case RoomType.SoloRank:
                PhotonNetwork.LoadLevel("TestRune");
                break;

            case RoomType.TrainingRoom:
                PhotonNetwork.LoadLevel(GameMapName.PunBasics_Room_Training.ToString());
                break;

            case RoomType.GuideRoom:
                // Guide rooms return to idle so GameStateUpdate stops while the guide scene runs.
                gameRoomState = GameRoomState.None;
                PhotonNetwork.LoadLevel(GameMapName.PunBasics_Room_Guide.ToString());
                break;
            default:
                Debug.LogError("加载房间类型出错！");
                break;
        }
    }

    /// <summary>
    /// 获取最优队伍分配编号
    /// </summary>
    /// <param name="playerNum"></param>
    /// <param name="teamDic"></param>
    /// <returns></returns>
    public int GetTeamFillIndex(int playerNum, Dictionary<string, int> teamDic, bool setRoomState = false) {
        int i = 0;
        if (teamDic.Count > 0) {
            int[] teamNumS = new int[3];
            foreach (string item in teamDic.Keys) {
                teamNumS[teamDic[item] - 1]++;
            }
            bool _canFill = false;
            for (int j = 0; j < 3; j++) {
                if (teamNumS[j] + playerNum <= 5) {
                    i = j;
                    _canFill = true;
                    break;
                }
            }
            if (_canFill) {
                teamNumS[i] += playerNum;
                // Largest free space left in any team after placing the party, e.g. sizes 5, 5, 3
                // leave 2.
                int _maxSeat = 0;
                for (int j = 0; j < 3; j++) {
                    if ((5 - teamNumS[j]) > _maxSeat) {
                        _maxSeat = 5 - teamNumS[j];
                    }
                }
                if (setRoomState) {
                    // With setRoomState set, 0 free seats means all teams are full and the room is
                    // locked and prepared; 1 means neither a pair nor a trio fits; 2 means a trio
                    // no longer fits; larger values change nothing.
                    switch (_maxSeat) {
                        case 0:
                            if (gameRoomState == GameRoomState.WaitingPlayer) {
                                DebugGame.Log("房主在满人后主动锁定房间，开始准备数据", DebugColor.Blue);
                                // Hiding the room takes it out of lobby matchmaking before
                                // preparation starts.
                                PhotonNetwork.CurrentRoom.IsVisible = false;
                                gameRoomState = GameRoomState.PrepareData;
                                // The phase is published before PrepareRoomData so a master switch
                                // during preparation reads PrepareData.
                                PhotonNetwork.CurrentRoom.SetRoomMasterStep((int)gameRoomState);
                                PrepareRoomData(); //自动准备场景
                            }
                            break;
                        case 1:
                            PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "VacantSeatTwo", false } });
                            PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "VacantSeatThree", false } });
                            break;
                        case 2:
                            PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "VacantSeatThree", false } });
                            break;
                        default:
                            break;
                    }
                }
            } else {
                Debug.LogError("匹配出错，因为延迟进来过多的人，需要特殊处理");
            }
        }
        return i + 1;
    }

    /// <summary>
    /// 检查玩家数据是否准备完毕
    /// </summary>
    /// <returns></returns>
    private bool PlayerDataSendCompletedCheck() {
        // Counts room property entries whose key parses as an integer and whose value is set, and
        // reports whether that count equals the room's player count.
        byte dataSendedPlayerCount = 0;
        var hTableForRoom = PhotonNetwork.CurrentRoom.CustomProperties;
        foreach (DictionaryEntry item in hTableForRoom) {
            int key = 0;
            if (int.TryParse(item.Key.ToString(), out key)) {
                if (item.Value != null) {
                    dataSendedPlayerCount++;
                }
            }
        }

        return PhotonNetwork.CurrentRoom.PlayerCount == dataSendedPlayerCount;
    }

    #endregion Custom
    #region 上下线类
    public void SetGameOverDelegate() {
        // Arms GameOverCallBack to run on the next load of scene index 0.
        GameOverDelegate = GameOverCallBack;
    }

    public void ClearGameOverDelegate() {
        GameOverDelegate = null;
    }

    #endregion
    #region 机器人测试代码
    /// <summary>
    /// Creates _EnemyCount robots on team 2 and then ParterCount robots on team 1; each record is
    /// posted to the room at once and the robot itself is created 0.5 s later by
    /// DelayCreateOneRobot. IDs are the server time text followed by the index, e.g. time 5000 and
    /// startIndex 0 give "500010001" and "500010002" for two enemies, and a partner continues at
    /// 10003.
    /// </summary>
    public void CreateOneRobot(int _EnemyCount, int ParterCount = 0, int startIndex = 0) {
        int _index = 10000 + startIndex;
        // Guide level 8 fixes the base at 10001, so its first robot index is 10002.
        if (MyGameManager.Instance.GuideLevel == 8) {
            _index = 10001;
        }
        for (int i = 1; i <= _EnemyCount; i++) {
            RefHero _getHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
            int newIndex = _index + i;
            SendPPDataToRoomData(GameDataManager.LocalServerTime.ToString() + newIndex.ToString(), "新手试炼NPC", 1000, true, _getHero.itemId, 0, string.Empty, string.Empty, string.Empty, 0, 2);
            StartCoroutine(DelayCreateOneRobot(GameDataManager.LocalServerTime.ToString() + newIndex.ToString(), i));
        }
        for (int i = 1; i <= ParterCount; i++) {
            RefHero _getHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
            int newIndex = _index + i + _EnemyCount;
            SendPPDataToRoomData(GameDataManager.LocalServerTime.ToString() + newIndex.ToString(), "强力队友", 1000, true, _getHero.itemId, 0, string.Empty, string.Empty, string.Empty, 0, 1);
            StartCoroutine(DelayCreateOneRobot(GameDataManager.LocalServerTime.ToString() + newIndex.ToString(), i + _EnemyCount));
        }
    }

    /// <summary>
    /// Posts a team-2 record under a random ID and asks MyGameManager to create the robot at pos
    /// facing lookAt with the given config.
    /// </summary>
    public void CreateTestRobot(int configID, Vector3 pos, Vector3 lookAt) {
        RefHero _getHero = BaseRefDataSingleton<RefHeroList>.Instance.GetRandomHero();
        string robotid = UUID.RandomID("1", "2");
        SendPPDataToRoomData(robotid.ToString(), "新手试炼NPC", 1000, true, _getHero.itemId, 0, string.Empty, string.Empty, string.Empty, 0, 2);
        MyGameManager.Instance.CreateTestRobot(configID, robotid, pos, lookAt);
    }

    [SkipRename]
    private IEnumerator DelayCreateOneRobot(string rID, int _index) {
        // The delay gives the posted room record time to be in place before the robot is created.
        yield return new WaitForSeconds(0.5f);
        MyGameManager.Instance.CreateOneRobot(rID, false, true, _index);
    }
    #endregion
    #region 头像等待界面

    /// <summary>
    /// Re-registers itself every 0.1 s of MgrTimeDelegate time, adding 0.1 each step until
    /// transValue reaches 1, about ten steps from 0.
    /// </summary>
    private void RefreshUpdateTrans() {
        MgrTimeDelegate.Instance.OnReginTimeDelegate(TimeDelegateType.UIChangeScenceRefreshPlayInfo, () => {
            transValue += 0.1f;
            if (transValue < 1.0f) {
                RefreshUpdateTrans();
            }

        }, 0.1f, false);
    }

    /// <summary>
    /// Random permutation of spawn IDs 1 to 3 keyed by team 1 to 3, e.g. {1:3, 2:1, 3:2}, built by
    /// drawing from the remaining IDs and removing each one; the last draw needs no random call.
    /// </summary>
    private Dictionary<int, int> GetRandomPosID_Dic() {
        Dictionary<int, int> _tempDic = new Dictionary<int, int>();
        List<int> idList = new List<int>();
        idList.Add(1);
        idList.Add(2);
        idList.Add(3);
        int idCount = idList.Count;
        for (int i = 1; i <= idCount; i++) {
            int indexTemp = 0;
            if (idList.Count > 1) {
                // Unity's integer Random.Range excludes the upper bound, so the index is always
                // inside the list.
                indexTemp = Random.Range(0, idList.Count);
            }
            _tempDic.Add(i, idList[indexTemp]);
            idList.RemoveAt(indexTemp);
        }
        DebugGame.Log("生成随机生成点队列" + _tempDic.Count, DebugColor.Null);
        return _tempDic;
    }

    #endregion 头像等待界面

    /// <summary>
    /// 移除等待计时器
    /// </summary>
    public void EnterGameRoomRemoveTimer() {
        //移除取消队列计时器
        if (_waitTimer != null) {
            DebugGame.Log("移除计时器！！！", DebugColor.Blue);
            // Takes the pending wait timer out of TimerSystem so its callback no longer fires.
            TimerSystem.Inst.Remove(_waitTimer);
        }

    }

    /// <summary>
    /// 取消首页匹配时间检测
    /// </summary>
    public void CancelWaitTime() {
        _openWaitTime = false;
        // Stops any repeating invocation of WaitTimeRepeating started by name.
        CancelInvoke("WaitTimeRepeating");
    }

    /// <summary>
    /// 首页等待时间
    /// </summary>
    [Skip]
    private void WaitTimeRepeating() {

    }

    public void ChangeMasterClientifAvailble() {
        // Moves the master role to the local player once the match scene and the local player
        // exist.
        StartCoroutine(IE_ChangeMaster());
    }

    [SkipRename]
    private IEnumerator IE_ChangeMaster() {
        do {
            // Waits frame by frame until a scene other than index 0 is loaded and the local
            // player's PhotonView has an owner.
            yield return new WaitForEndOfFrame();
        } while (nowLevel == 0 || PlayerCtrl.LocalPlayerInstance == null || PlayerCtrl.LocalPlayerInstance.photonView == null || PlayerCtrl.LocalPlayerInstance.photonView.Owner == null);
        Player _photonPlayer = PlayerCtrl.LocalPlayerInstance.photonView.Owner;
        // A client that is already master makes no request.
        if (_photonPlayer != null && !PhotonNetwork.IsMasterClient) {
            DebugGame.Log("切换房主为：" + PlayerCtrl.LocalPlayerInstance.OwnerID, DebugColor.Green);
            PhotonNetwork.SetMasterClient(_photonPlayer);
        }
    }
    #region 处理暂停
    /// <summary>
    /// 监控暂停
    /// </summary>
    /// <param name="isPause"></param>
    private void OnApplicationPause(bool isPause) {
    }
    /// <summary>
    /// 设置暂停连接服务器时间
    /// </summary>
    public void SetPauseConnectTime() {
    }
    #endregion
    #region 内部处理机制
    [SkipRename]
    private IEnumerator WaittingForJoinRoom(string _roomName, string _rankLevel, int _rankLvl, string[] _friendNames) {
        DebugGame.Log("开始等到加入大厅······", DebugColor.Yellow);
        // Polls once per frame until OnJoinedLobby sets inLobby.
        while (!inLobby) {
            yield return null;
        }
    }
    #endregion
    #region GameDelegate
    private void GameOverCallBack() {
        DebugGame.Log("执行游戏结束回调", DebugColor.Cyan);
        // Restarting by name keeps a single result-window coroutine running.
        StopCoroutine(Method_WaitingForMainInitCallBack);
        StartCoroutine(Method_WaitingForMainInitCallBack);
    }

    /// <summary>
    /// 弹出结算界面
    /// </summary>
    /// <returns></returns>
    [SkipRename]
    private IEnumerator WaitingForMainInitCallBack() {
        // The result window opens only after the UI manager reports it has finished initializing.
        while (!BaseMgrSingleton<MgrNewUI>.Instance.InitDown) {
            yield return new WaitForEndOfFrame();
        }
        BaseWndSingleton<WndNewResult, WndNewResultMono>.Instance.OnOpen();
        // Passes the list filled by the result RPCs.
        BaseWndSingleton<WndNewResult, WndNewResultMono>.Instance.SetDataInit(allPlayerDataList);
    }

    public override void OnConnectedToMaster() {
        DebugGame.Log("成功连接云服务器Region:" + PhotonNetwork.CloudRegion, DebugColor.Null);
        // While the guide is open and below level 2, the guide room type is saved to PlayerPrefs
        // and a guide room is created as soon as the master server connection is ready.
        if (GameDataManager.IsOpenGuide && GameDataManager.GuideLevel < 2) {
            PlayerPrefs.SetInt(PrefKey_GameRoomType_Int, (int)RoomType.GuideRoom);
            CreateRoomForGuide();
        }
    }

    public override void OnConnected() {
        // Other code matches players by NickName as PlayerID: the solo preparation compares them,
        // and IE_FullRoomCheck builds the "Partner_" key from the arriving player's nickname.
        PhotonNetwork.NickName = GameDataManager.PlayerID;
        DebugGame.Log("连接服务器成功！", DebugColor.Null);
    }

    /// <summary>
    /// 加入大厅
    /// </summary>
    public override void OnJoinedLobby() {
        inLobby = true;
        DebugGame.Log("加入大厅成功！", DebugColor.Null);
        base.OnJoinedLobby();

    }

    /// <summary>
    /// 离开大厅
    /// </summary>
    public override void OnLeftLobby() {
        inLobby = false;
        DebugGame.Log("离开大厅成功！", DebugColor.Null);
        base.OnLeftLobby();

    }

    public override void OnDisconnected(DisconnectCause disconnectCause) { //断开连接
    }
    #endregion
    #region Test

    /// <summary>
    /// Builds a player record and, unless needSend is false, stores it as JSON under "ID_" plus the
    /// player ID, where the Prepare methods read it back. The record always holds one skill ID
    /// followed by three rune skill IDs in that order. The record is returned in both cases.
    /// </summary>
    public PlayerPrivateData SendPPDataToRoomData(string _playerID, string _nickName, int worldRankScore, bool isRobot,
     int _heroId, int _skillId, string _runeSkillId1, string _runeSkillId2, string _runeSkillId3, int _ping, int teamId, bool needSend = true) {
        PlayerPrivateData temp = new PlayerPrivateData();
        temp.PlayerID = _playerID;
        temp.NickName = _nickName;
        temp.WorldRankScore = worldRankScore;
        temp.isRobot = isRobot;
        temp.HeroID = _heroId;
        temp.TeamID = teamId;
        temp.Ping = _ping;
        temp.SkillIDList.Add(_skillId);
        temp.RuneSkillIDList.Add(_runeSkillId1);
        temp.RuneSkillIDList.Add(_runeSkillId2);
        temp.RuneSkillIDList.Add(_runeSkillId3);
        if (needSend) {
            string tempStr = JsonUtilityPlus.ToStringForJS(temp.ToJson());
            PhotonNetwork.CurrentRoom.SetJson("ID_" + _playerID, tempStr);
            DebugGame.Log("存储房间Json数据：" + tempStr, DebugColor.Orange);
        }

        return temp;
    }

    /// <summary>
    /// Builds a code of CodeCount letters from the letter list, never repeating the previous
    /// letter; after the first letter each pick reseeds from the previous index, the position and
    /// the clock ticks.
    /// </summary>
    public string GetRandomCode(int CodeCount) {
        string a = "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z";  // 26字母
        string[] s = a.Split(',');
        string Code = string.Empty;
        int Last = -1;
        System.Random rad = new System.Random();
        for (int i = 0; i < CodeCount; i++) {
            if (Last != -1) {
                rad = new System.Random(Last * i * (int)System.DateTime.Now.Ticks);
            }
            int n = rad.Next(s.Length - 1);
            // Redraws until the letter differs from the previous one.
            while (Last == n) {
                n = rad.Next(s.Length - 1);
            }
            Last = n;
            Code += s[n];
        }
        return Code;
    }
    #endregion

    #region PhotonFuntion

    /// <summary>
    /// 根据游戏模式生成配置
    /// </summary>
    private void SetModeConfig() {
        // Called just before the start RPC in each Prepare method; for lava types it stores a
        // random plan index within planList, area 0, a start countdown of 3 and an empty
        // death-count map.
        switch (GameDataManager.RoomType) {
            case RoomType.LavaRank:
            case RoomType.LavaRankDeadFight:
            case RoomType.LavaGuide:
                PhotonNetwork.CurrentRoom.SetRoomLavaPlan(Random.Range(0, GameMode_WarlockBattle.planList.Length));
                PhotonNetwork.CurrentRoom.SetCurAreaIndex(0);
                PhotonNetwork.CurrentRoom.SetStartCountDown(3);
                PhotonNetwork.CurrentRoom.SetModeDeadCount(new Dictionary<string, int>());
                break;

            default:
                break;
        }


    }

    #region RPC

    /// <summary>
    /// 根据玩家id从本地查找玩家并给玩家添加该击杀分数
    /// </summary>
    /// <param name="scoreArray"></param>
    /// <param name="isRobot"></param>
    /// <param name="targetID"></param>
    [PunRPC]
    private void RPC_AddScoreToPlayer(int[] scoreArray, bool isRobot, string targetID) {
        // Finds the target, adds the incoming deltas to its score string and writes it back; a
        // robot is looked up by ID, anyone else means the local player, and a missing target ends
        // the call.
        PlayerCtrl _targetPlayer = LocalPlayerCtrl;
        if (isRobot) {
            _targetPlayer = RoomDataManager.instance.GetPlayerCtrl(targetID) as PlayerCtrl;
        }

        if (_targetPlayer == null) {
            return;
        }

        // The score string is three integers joined by '@', e.g. "3@1@20"; deltas [1, 0, 5] turn
        // it into "4@1@25".
        string scoreStr = _targetPlayer.ppDataScoreStr;
        string[] strTemp = scoreStr.Split('@');
        scoreArray[0] += int.Parse(strTemp[0]);
        scoreArray[1] += int.Parse(strTemp[1]);
        scoreArray[2] += int.Parse(strTemp[2]);
        // A fourth array element, when present, is a kill ID passed to Kill_AddScore.
        if (scoreArray.Length == 4) {
            int killID = scoreArray[3];
            _targetPlayer.Kill_AddScore(killID);
        }
        string hp = scoreArray[0] + "@" + scoreArray[1] + "@" + scoreArray[2];
        _targetPlayer.ppDataScoreStr = hp;
    }

    /// <summary>
    /// 远程调用开始游戏方法
    /// </summary>
    [PunRPC]
    private void RPC_StartGame() {
        DebugGame.Log("收到进房间通知！", DebugColor.Cyan);
        // A reconnecting client already has its scene, so it ignores the start call.
        if (!instance.onReconnect) {
            EnterGameRoom();
        }
    }

    /// <summary>
    /// 远程调用死亡消息方法
    /// </summary>
    /// <param name="killer"></param>
    /// <param name="beKilled"></param>
    [PunRPC]
    private void RPC_AddDyingMsg(string killer, string beKilled, int times) {
        List<string> _msgList = new List<string> {
                                                killer,
                                                beKilled,
                                                times.ToString(),
                                              };
        // Stored as three strings for Update to show later, one entry at a time.
        KillMsgQueue.Enqueue(_msgList);
    }

    [PunRPC]
    private void RPC_LeaveRoomAndReJoin(string[] allPlayerNames, bool isMaster) {
        // Leaves the room as an inactive player at once; fewer than two names stops after a log.
        // The organizer then builds the list of the other players' names and waits for the lobby
        // through WaittingForJoinRoom.
        DebugGame.Log("接收到踢出房间重新加入通知，玩家个数：" + allPlayerNames.Length + "|是否是组织者：" + isMaster, DebugColor.Cyan);
        PhotonNetwork.LeaveRoom(true);
        if (allPlayerNames.Length < 2) {
            Debug.LogError("踢出房间数据出错！!");
            return;
        }
        if (isMaster) {
            // Sized one less than the list, to hold every name except the local nickname.
            string[] tempArray = new string[allPlayerNames.Length - 1];
            int index = 0;
            for (int i = 0; i < allPlayerNames.Length; i++) {
                if (allPlayerNames[i] != PhotonNetwork.LocalPlayer.NickName) {
                    tempArray[index] = allPlayerNames[i];
                    index++;
                }
            }
            RefRank _getRefRank = BaseRefDataSingleton<RefRankList>.Instance.GetCurRank(0);
            string roomName = "room_" + 0;
            StartCoroutine(WaittingForJoinRoom(roomName, "RankLevel", _getRefRank.levelRank, tempArray));
        }
    }

    [PunRPC]
    private void RPC____UpdateTime(int _times) {
        // Negative times show as 0.
        _times = Mathf.Max(0, _times);
        MyGameManager.Instance.GetWarlockTimeText().text = "塌陷:" + _times;
    }

    [PunRPC]
    private void RPC_ShowWarning(int lavaStateInt, int planIndex) {
        // Forwards the lava state and plan index to the current game mode's message broadcaster.
        GameModeManager.Instance.GameMode.Notify.broadcast((ushort)ModeMsg.ShowWarning, lavaStateInt, planIndex);
    }

    [PunRPC]
    private void RPC_CountDownOver() {
        GameModeManager.Instance.GameMode.Notify.broadcast((ushort)ModeMsg.CountDownOver);
    }

    [PunRPC]
    private void PlayerControllerUpdate(int _seconds) {
        // Started by name, so StopCoroutine with the same name can end it.
        StartCoroutine("UpdatePlayController", _seconds);
    }

    /// <summary>
    /// Capture bookkeeping, run only on the master and stored in the room properties. Each team has
    /// its own progress map from flag number to a value between 0 and FlagScoreRate, and
    /// CaptureFlagBelongTo_Dic maps each flag to its owning team or -1.
    /// </summary>
    [PunRPC]
    private void RPC_FlagTimeAdd(int teamid, int flagNum, int addTime) {
        if (!PhotonNetwork.IsMasterClient) {
            return;
        }
        Dictionary<int, int> flagBelongDic = PhotonNetwork.CurrentRoom.GetCaptureFlagBelongTo_Dic();

        // A flag seen for the first time is recorded as unowned.
        if (!flagBelongDic.ContainsKey(flagNum)) {
            flagBelongDic.Add(flagNum, -1);
            PhotonNetwork.CurrentRoom.SetCaptureFlagBelongTo(flagBelongDic);
        }

        // An unowned flag gains progress for the reporting team, clamped to 0 to 10, e.g. 8 plus 3
        // gives 10; a team already at 10 for it gets nothing more.
        if (flagBelongDic[flagNum] == -1) //该旗帜没有被占领
        {
            Dictionary<int, int> flagTimeDic = PhotonNetwork.CurrentRoom.GetCaptureFlagTime_Dic(teamid);
            if (!flagTimeDic.ContainsKey(flagNum)) {
                flagTimeDic.Add(flagNum, 0);
            }

            if (flagTimeDic[flagNum] >= FlagScoreRate)//旗帜已经被占领
            {
                return;
            }

            flagTimeDic[flagNum] = Mathf.Clamp(flagTimeDic[flagNum] + addTime, 0, FlagScoreRate);
            PhotonNetwork.CurrentRoom.SetCaptureFlagTime(teamid, flagTimeDic);
            if (MyGameManager.Instance != null)
                MyGameManager.Instance.photonView.RPC("RefreshFlagShow", RpcTarget.All, flagNum, teamid, flagTimeDic[flagNum], false);
            // Reaching 10 makes the reporting team the owner, broadcasts the new per-team flag
            // counts, and deletes every other team's progress on that flag so they start from 0.
            if (flagTimeDic[flagNum] >= FlagScoreRate) {
                flagBelongDic[flagNum] = teamid;
                PhotonNetwork.CurrentRoom.SetCaptureFlagBelongTo(flagBelongDic);
                photonView.RPC(Method_RPC_TeamFlagCount, RpcTarget.All, GetTeamFlagCountArray(flagBelongDic));
                //找到其他旗杆，进行占领时间清空
                for (int i = 1; i <= 3; i++) {
                    if (i != teamid) {
                        Dictionary<int, int> flagTimeDic_Else = PhotonNetwork.CurrentRoom.GetCaptureFlagTime_Dic(i);
                        flagTimeDic_Else.Remove(flagNum);
                        PhotonNetwork.CurrentRoom.SetCaptureFlagTime(i, flagTimeDic_Else);
                    }
                }
            }
        } else {//旗帜被占领
            // An owned flag keeps progress only in its owner's map: reports from other teams
            // subtract, the owner's own reports add until 10, e.g. owner at 10 and another team
            // reporting 4 leaves 6.
            int _teamidTemp = flagBelongDic[flagNum];
            Dictionary<int, int> flagTimeDic = PhotonNetwork.CurrentRoom.GetCaptureFlagTime_Dic(_teamidTemp);
            if (teamid != _teamidTemp) {
                addTime = -addTime;
            } else if (flagTimeDic[flagNum] >= FlagScoreRate) {
                return;
            }
            flagTimeDic[flagNum] = Mathf.Clamp(flagTimeDic[flagNum] + addTime, 0, FlagScoreRate);
            PhotonNetwork.CurrentRoom.SetCaptureFlagTime(_teamidTemp, flagTimeDic);
            if (MyGameManager.Instance != null)
                MyGameManager.Instance.photonView.RPC("RefreshFlagShow", RpcTarget.All, flagNum, _teamidTemp, flagTimeDic[flagNum], flagTimeDic[flagNum] <= 0);
            // Progress down to 0 makes the flag unowned again and rebroadcasts the flag counts;
            // the last RefreshFlagShow argument is true in that case.
            if (flagTimeDic[flagNum] <= 0) {
                flagBelongDic[flagNum] = -1;
                PhotonNetwork.CurrentRoom.SetCaptureFlagBelongTo(flagBelongDic);
                photonView.RPC(Method_RPC_TeamFlagCount, RpcTarget.All, GetTeamFlagCountArray(flagBelongDic));
            }
        }
    }

    [PunRPC]
    private void RPC_TeamFlagCount(byte[] countArray) {
        // Arrays shorter than three are not stored but are still passed to RefreshTowerCount.
        if (countArray.Length >= 3) {
            teamFlagCountArray = countArray;
        }
        if (MyGameManager.Instance != null)
            MyGameManager.Instance.RefreshTowerCount(countArray);
    }

    [PunRPC]
    private void RPC_TeamFlagAddScoreCount(int[] countArray) {
        // Scores are stored and shown only with at least three entries and a RoomDataManager
        // present.
        if (countArray.Length >= 3 && RoomDataManager.instance != null) {
            RoomDataManager.instance.teamFlagScoreArray = countArray;
            RoomDataManager.instance.RefreshShowData();
        }
    }

    [PunRPC]
    private void RPC_ResultReport(string[] StrArray) {
        DebugGame.Log("收到结算数据：长度=" + StrArray.Length, DebugColor.Green);
        // Each string is one player's JSON record; the list is filled only while empty, so
        // repeated reports are ignored until gameTimeCountDown clears it.
        if (allPlayerDataList.Count <= 0) {
            for (int i = 0; i < StrArray.Length; i++) {
                PlayerPrivateData pp = new PlayerPrivateData(JsonUtilityPlus.ToObjectFromJS(StrArray[i]));
                allPlayerDataList.Add(pp);
            }
        }
    }

    /// <summary>
    /// Merges a reported task into its TaskType bucket: every stored entry whose CheckCondition
    /// accepts info gets info.Count added, so more than one can grow; when none accepts it, info
    /// itself is added. A TaskType seen for the first time gets a new bucket holding info.
    /// </summary>
    public void CalculateFightTask(FightTaskInfoBase info) {
        if (_fightTaskManager.ContainsKey(info.TaskType)) {
            List<FightTaskInfoBase> _fightTaskInfoBaseList = _fightTaskManager[info.TaskType];
            int _fightTaskInfoBaseListCount = _fightTaskInfoBaseList.Count;
            bool arrived = false;
            for (int i = 0; i < _fightTaskInfoBaseListCount; i++) {

                FightTaskInfoBase _fightTaskInfoBase = _fightTaskInfoBaseList[i];
                if (_fightTaskInfoBase.CheckCondition(info)) {
                    arrived = true;
                    _fightTaskInfoBase.Count += info.Count;
                }
            }
            if (!arrived) {
                _fightTaskInfoBaseList.Add(info);
            }
        } else {
            List<FightTaskInfoBase> _fightTaskInfoBaseList = new List<FightTaskInfoBase>();
            _fightTaskInfoBaseList.Add(info);
            _fightTaskManager.Add(info.TaskType, _fightTaskInfoBaseList);
        }
    }

    [PunRPC]
    private void RPC_SingleResultReport(string Str) {
        DebugGame.Log("收到单人结算数据：Str=" + Str, DebugColor.Green);
        // Like RPC_ResultReport, only the first report while the list is empty is kept.
        if (allPlayerDataList.Count <= 0) {
            PlayerPrivateData pp = new PlayerPrivateData(JsonUtilityPlus.ToObjectFromJS(Str));
            allPlayerDataList.Add(pp);
        }
    }

    #endregion RPC

    #endregion PhotonFuntion

    /// <summary>
    /// Counts flags per owning team: a value of 1 to 3 adds to index value minus 1, while -1 for
    /// unowned or any other value is skipped, e.g. {1:2, 2:2, 3:-1} gives [0, 2, 0].
    /// </summary>
    public byte[] GetTeamFlagCountArray(Dictionary<int, int> dict) {
        byte[] _countArray = new byte[3];
        foreach (int item in dict.Keys) {
            if (dict[item] > 0 && dict[item] <= _countArray.Length) {
                _countArray[dict[item] - 1]++;
            }
        }
        return _countArray;
    }

    /// <summary>
    /// 更新控制器
    /// </summary>
    /// <param name="_seconds"></param>
    /// <returns></returns>
    [SkipRename]
    private IEnumerator UpdatePlayController(int _seconds) {
        // Once per real-time second for _seconds rounds, a living local player is moved down by
        // Gravity times that frame's deltaTime; WaitForSecondsRealtime keeps the spacing
        // independent of Time.timeScale, and a value of 0 or less still runs one round.
        do {
            if (!PlayerCtrl.LocalPlayerInstance.HasDead) {
                Vector3 target = Vector3.down * PlayerCtrl.LocalPlayerInstance.Gravity * Time.deltaTime;
                PlayerCtrl.LocalPlayerInstance.characterController.Move(target);
            }
            _seconds -= 1;
            yield return new WaitForSecondsRealtime(1);
        } while (_seconds > 0);
    }

    /// <summary>
    /// 在游戏断开重进时，获取此前的地图名称，用于加载
    /// </summary>
    public void ReconnectLoadRoomMap() {
        // On a rejoin the map name is read back from the room properties written during
        // preparation; an empty name is logged.
        TargetMapName = PhotonNetwork.CurrentRoom.GetRoomMapName();
        if (TargetMapName.Length < 1) {
            DebugGame.LogError("未获取到地图名称");
        }
    }

    private void CalledOnLevelWasLoaded(int level) {
        // Index 0 re-enables the main UI listener and runs the armed game-over delegate once.
        nowLevel = level;
        DebugGame.Log("nowLevel=" + level, DebugColor.Null);
        if (level == 0) {
            MgrNewMain.instance.wndMono.UIListener.enabled = true;
            if (GameOverDelegate != null) {
                GameOverDelegate();
                ClearGameOverDelegate();
            }
        }
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode loadingMode) {
        DebugGame.Log("加载场景完成：" + scene.name, DebugColor.Green);
        // Passes the build index, not the scene name, so scene order in the build settings decides
        // which load counts as index 0.
        CalledOnLevelWasLoaded(scene.buildIndex);
    }

    [SkipRename]
    public IEnumerator IE_ClearObjs() {
        // Twelve objects or fewer are destroyed in the same frame; larger lists wait 0.5 s and
        // then destroy one object every 0.1 s, so 20 objects take about 2.5 s. Null entries are
        // skipped and the list is emptied at the end in both cases.
        if (allPlayerObjs.Count <= 12) {
            for (int i = 0; i < allPlayerObjs.Count; i++) {
                if (allPlayerObjs[i] != null) {
                    DebugGame.Log("删除玩家Obj！" + allPlayerObjs[i].name, DebugColor.Null);
                    Destroy(allPlayerObjs[i]);
                }
            }
            allPlayerObjs.Clear();
            yield break;
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < allPlayerObjs.Count; i++) {
            if (allPlayerObjs[i] != null) {
                DebugGame.Log("删除玩家Obj！" + allPlayerObjs[i].name, DebugColor.Null);
                Destroy(allPlayerObjs[i]);
                yield return new WaitForSeconds(0.1f);
            }
        }
        allPlayerObjs.Clear();
    }
}
