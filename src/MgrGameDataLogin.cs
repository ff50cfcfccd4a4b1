/*
 * Runs the local login. Init prepares reference data and music. Login wipes storage once if
 * flagged, creates a new player save on the first run, then calls the caller's action
 * synchronously. OnRefreshLogin counts one login per new calendar day and feeds it into the task
 * list, which OnRefreshTaskData keeps as "id_count_state" strings. Finishing a task can grant a
 * skin or weapon; each grant becomes a RewardNewInfo in _rewardQueue, which DelayShowReward
 * empties one entry at a time into the reward window after a 500 ms timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MgrGameDataLogin
{
    /// <summary>
    /// Static handle; the DelayShowReward timer takes entries from Instance's queue, so Instance
    /// must be the object that fills it.
    /// </summary>
    public static MgrGameDataLogin Instance;
    /// <summary>
    /// Set by Login and cleared by Init.
    /// </summary>
    public System.Action loginSuccess;

    /// <summary>
    /// Pending rewards in the order they were granted; Login empties it.
    /// </summary>
    public Queue<RewardNewInfo> _rewardQueue = new Queue<RewardNewInfo>();

    public enum LoginPlatform
    {
        Tourist,    //游客登录
        WeChat,     //微信登录
        QQ,         //qq登录
    }

    /// <summary>
    /// 当前登录平台
    /// </summary>
    public static LoginPlatform loginPlatform = LoginPlatform.Tourist;

    /// <summary>
    /// 设备唯一Id
    /// </summary>
    public static string DeviceUniqueId
    {
        get
        {
            // Starts from the device identifier. On the Windows editor "editor" is appended so
            // editor saves get a different ID from the device.
            string uniqueIndex = SystemInfo.deviceUniqueIdentifier;

            if (Application.platform == RuntimePlatform.WindowsEditor)
                uniqueIndex += "editor";

            switch (loginPlatform)
            {
                case LoginPlatform.WeChat:
                    string wcOpenId = "NONE";
                    if (wcOpenId != "NONE")
                        uniqueIndex = wcOpenId;
                    else
                        Debug.LogError("选择微信平台却未获取openid，请检查！");
                    break;
                case LoginPlatform.QQ:
                    string qqOpenId = "NONE";
                    if (qqOpenId != "NONE")
                        uniqueIndex = qqOpenId;
                    else
                        Debug.LogError("选择qq平台却未获取openid，请检查！");
                    break;
                default:
                    break;
            }
            return uniqueIndex;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Creates MgrRefData on first use, then initialises it on every call.
        if (MgrRefData.Instance == null)
            MgrRefData.Instance = new MgrRefData();
        MgrRefData.Instance.Init();

        MgrMusic.Instance.Init();

        // Drops any callback stored by an earlier Login.
        loginSuccess = null;
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void Login(System.Action _action)
    {
        // The wipe runs before the PlayerID check, so PlayerID reads empty afterward and
        // OnInitData rebuilds the save in the same call. RetryInitData is written after the wipe
        // so the 0 is kept.
        if (GameDataManager.RetryInitData == 1)
        {
            GameDataManager.CleanAllKey();
            GameDataManager.RetryInitData = 0;
        }

        loginSuccess = _action;

        if (string.IsNullOrEmpty(GameDataManager.PlayerID))
        {
            //第一次进行游戏，初始化用户数据
            OnInitData();
        }

        _rewardQueue.Clear();
        // _action must not be null; it runs before Login returns.
        loginSuccess.Invoke();
    }

    /// <summary>
    /// 1. 刷新登录
    /// </summary>
    public void OnRefreshLogin()
    {
        // 0 means no login counted yet, which is the value OnInitData leaves, so the first refresh
        // after creation always counts.
        if (GameDataManager.SystemLoginDate == 0)
        {
            GameDataManager.SystemLoginDate = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            GameDataManager.SystemLoginNum += 1;
            // Each counted day advances tasks of type 1 and condition 1 by one.
            OnRefreshTaskData(1, 1, 1);
        }
        else
        {
            // A yyyyMMdd integer puts year, month and day in fixed-width digits from most to least
            // significant, so integer order is calendar order. A clock set back leaves the stored
            // date and the count unchanged.
            int tempSystemTime = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            if (tempSystemTime > GameDataManager.SystemLoginDate)
            {
                GameDataManager.SystemLoginDate = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
                GameDataManager.SystemLoginNum += 1;
                OnRefreshTaskData(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// 2. 获取玩家数据
    /// </summary>
    public void Http_GetPlayerData()
    {
        MgrNewMain.instance.OnGetPlayerData();
    }

    /// <summary>
    /// 第3. 数据初始化
    /// </summary>
    private void OnInitData()
    {
        // The device-derived ID becomes PlayerID; a non-empty PlayerID is what makes later Login
        // calls skip this setup.
        GameDataManager.PlayerID = DeviceUniqueId;
        GameDataManager.IsTempData = 1;
        GameDataManager.PlayerCurrencyCT = 0;
        GameDataManager.PlayerCurrencyDT = 0;
        GameDataManager.PlayerRank = 0;

        GameDataManager.MaxRankLevel = 1;

        // The starting hero and weapon match the defaults of PlayerBattleHero and
        // PlayerBattleHeroArms.
        List<string> heroList = new List<string>();
        heroList.Add("30007");
        GameDataManager.PlayerHeros = heroList;

        List<string> armsList = new List<string>();
        armsList.Add("1");
        GameDataManager.PlayerArmss = armsList;

        GameDataManager.PlayerBattleHero = "30007";
        GameDataManager.PlayerBattleHeroArms = "1";
        GameDataManager.PlayerBattleHeroColor = "1";

        GameDataManager.SystemRegisterDate = CommonFunction.GetTime(System.DateTime.Now);
        GameDataManager.SystemLoginDate = 0;
        GameDataManager.SystemLoginNum = 0;

        string nickName = string.Empty;
        // "Player" followed by four characters from CommonFunction.GetRandomString2.
        nickName = "Player" + CommonFunction.GetRandomString2(4);

        // 初始化系统语言.
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
        {
            GameDataManager.SystemLanguage = GameDataParamName.gameDataLanguage_Chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            GameDataManager.SystemLanguage = GameDataParamName.gameDataLanguage_Chinese2;
        }
        else
        {
            GameDataManager.SystemLanguage = GameDataParamName.gameDataLanguage_English;
        }

        GameDataManager.PlayerNickname = nickName;
        // Cleared here and then replaced by OnInitTaskData at the end, so that call must stay
        // last.
        GameDataManager.PlayerTasks = new List<string>();

        // 第一次进入游戏，先不要更新服务器.
        GameDataManager.SystemGiftBuyTime1 = 0;
        GameDataManager.SystemGiftBuyTime2 = 0;
        GameDataManager.SystemGiftBuyTime3 = 0;

        GameDataManager.BattleWinningStreak = 1;

        OnInitTaskData();
    }

    /// <summary>
    /// 第4. 初始化任务数据
    /// </summary>
    private void OnInitTaskData()
    {
        List<string> taskDatalist = new List<string>();
        // Builds one entry per reference task, in list order, each starting in state 0.
        List<RefTask> taskList = BaseRefDataSingleton<RefTaskList>.Instance.refList;
        if (taskList.Count > 0)
        {
            foreach (RefTask tmpData in taskList)
            {
                // Tasks of type 1 and condition 5 start at count 1. The same pair is advanced by
                // one after each skin granted in OnRefreshTaskData.
                if (tmpData.type == 1 && tmpData.condition == 5)
                {
                    taskDatalist.Add(tmpData.itemId.ToString() + "_1_0");
                }
                else
                {
                    taskDatalist.Add(tmpData.itemId.ToString() + "_0_0");
                }
            }
        }
        GameDataManager.PlayerTasks = taskDatalist;
    }

    /// <summary>
    /// 更新任务状态
    /// </summary>
    /// <param name="_taskType"></param>
    /// <param name="_taskParam"></param>
    /// <param name="_count"></param>
    public void OnRefreshTaskData(int _taskType, int _taskParam, int _count)
    {
        // Rebuilds the list. Entries whose type or condition differ, entries already completed and
        // entries with unknown IDs are copied unchanged, while empty entries are dropped.
        List<string> taskDatalist = GameDataManager.PlayerTasks;
        List<string> tempTaskList = new List<string>();

        RewardNewInfo rewardInfo = new RewardNewInfo();
        bool skinGranted = false;

        foreach (string tmpData in taskDatalist)
        {
            if (string.IsNullOrEmpty(tmpData))
                continue;

            // Each entry must be three integers separated by '_'; int.Parse throws otherwise and
            // the refresh stops.
            string[] tmpDataArr = tmpData.Split(new char[] { '_' });
            int indexId = int.Parse(tmpDataArr[0]);
            int indexCount = int.Parse(tmpDataArr[1]);
            int indexState = int.Parse(tmpDataArr[2]);

            RefTask tmpRefData = BaseRefDataSingleton<RefTaskList>.Instance.GetRefTaskInfoByID(indexId);
            if (tmpRefData != null)
            {
                if (tmpRefData.type == _taskType && tmpRefData.condition == _taskParam)
                {
                    if (indexState == 0)
                    {
                        // 未完成任务.
                        if (_taskType == 1)
                        {
                            // Type 1 adds up progress; for example, "12_3_0" with _count 2 becomes
                            // count 5.
                            indexCount = indexCount + _count;
                        }
                        else if (_taskType == 2 && _taskParam == 1)
                        {
                            // 连胜.
                            if (_count > indexCount)
                            {
                                // Streak tasks keep the best value instead of adding. A stored 3
                                // stays 3 for _count 2 and becomes 4 for _count 4.
                                indexCount = _count;
                            }
                        }

                        // Other type and condition pairs keep their count but are still checked
                        // against the target. For example, count 5 against a target of 5 saves
                        // "12_5_1", and entries in state 1 are never changed again.
                        if (indexCount >= tmpRefData.count)
                        {
                            indexState = 1;
                            //额外赠送物品提示
                            if (tmpRefData.rewardType == "Skin")
                            {
                                List<string> oList = GameDataManager.PlayerHeros;
                                // The item is granted only if not already owned; an owned item
                                // still completes the task but queues no reward.
                                if (!oList.Contains(tmpRefData.reward))
                                {
                                    oList.Add(tmpRefData.reward);
                                    GameDataManager.PlayerHeros = oList;
                                    if (!string.IsNullOrEmpty(rewardInfo.RewardItemId))
                                    {
                                        _rewardQueue.Enqueue(rewardInfo);
                                        rewardInfo = new RewardNewInfo();
                                    }
                                    skinGranted = true;
                                    rewardInfo.RewardType = "Skin";
                                    // Every granted reward is kept; an earlier one is queued
                                    // before the next one takes its place.
                                    rewardInfo.RewardItemId = tmpRefData.reward;
                                    rewardInfo.RewardItemCount = 1;
                                }
                            }
                            else if (tmpRefData.rewardType == "Arms")
                            {
                                List<string> oList = GameDataManager.PlayerArmss;
                                if (!oList.Contains(tmpRefData.reward))
                                {
                                    oList.Add(tmpRefData.reward);
                                    GameDataManager.PlayerArmss = oList;
                                    if (!string.IsNullOrEmpty(rewardInfo.RewardItemId))
                                    {
                                        _rewardQueue.Enqueue(rewardInfo);
                                        rewardInfo = new RewardNewInfo();
                                    }
                                    rewardInfo.RewardType = "Arms";
                                    rewardInfo.RewardItemId = tmpRefData.reward;
                                    rewardInfo.RewardItemCount = 1;
                                }
                            }
                        }
                        tempTaskList.Add(indexId + "_" + indexCount + "_" + indexState);
                    }
                    else
                    {
                        tempTaskList.Add(tmpData);
                    }
                }
                else
                {
                    tempTaskList.Add(tmpData);
                }
            }
            else
            {
                tempTaskList.Add(tmpData);
            }
        }

        // tempTaskList is always a new object, so this branch saves the list and calls
        // OnUpdatePlayerData(6) on every call.
        if (taskDatalist != tempTaskList)
        {
            GameDataManager.PlayerTasks = tempTaskList;

            MgrNewMain.instance.OnUpdatePlayerData(6);
        }

        if (!string.IsNullOrEmpty(rewardInfo.RewardItemId))
        {
            _rewardQueue.Enqueue(rewardInfo);

            // 赠送皮肤会导致任务刷新.
            if (skinGranted)
            {
                // Runs after the save, so it sees the states just written. Each task completes
                // only once, and the recursion stops when a pass grants no new skin.
                OnRefreshTaskData(1, 5, 1);
            }

            if (BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance != null)
            {
                DelayShowReward();
            }
        }
        else
        {
            // Even with no new reward, entries queued earlier get a chance to show.
            if (BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance != null)
            {
                DelayShowReward();
            }
        }
    }

    /// <summary>
    /// 延迟显示奖励.
    /// </summary>
    public void DelayShowReward()
    {
        // Schedules only while the main window exists and neither the reward window nor the result
        // window is open.
        if (BaseWndSingleton<WndNewMain, WndNewMainMono>.Instance != null &&
            !BaseWndSingleton<WndNewReward, WndNewRewardMono>.Instance.isOpen &&
            !BaseWndSingleton<WndNewResult, WndNewResultMono>.Instance.isOpen)
        {
            if (_rewardQueue.Count > 0)
            {
                // The reward window opens 500 ms later and takes its entry out then, so a second
                // call in between leaves the next reward queued for the window's close.
                TimerSystem.Inst.AddTimer(500, () =>
                {
                    // Checks again when the timer fires, because the window may have opened or the
                    // queue emptied during the 500 ms.
                    if (BaseWndSingleton<WndNewReward, WndNewRewardMono>.Instance.isOpen || _rewardQueue.Count == 0)
                        return;
                    //弹出新奖励界面
                    RewardNewInfo _info = Instance._rewardQueue.Dequeue();
                    BaseWndSingleton<WndNewReward, WndNewRewardMono>.Instance.OnOpen();
                    BaseWndSingleton<WndNewReward, WndNewRewardMono>.Instance.OnData(_info);
                });

            }
        }
    }
}

/// <summary>
/// An empty or null RewardItemId means no reward is held; OnRefreshTaskData sets RewardType to
/// "Skin" or "Arms".
/// </summary>
public class RewardNewInfo
{
    public string RewardType;
    public string RewardItemId;
    public int RewardItemCount;
}
