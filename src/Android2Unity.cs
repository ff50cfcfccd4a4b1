/*
 * Bridges Unity and the hosting Android activity. A persistent singleton caches the activity as a
 * Java object and wraps native calls for ads, sharing, notifications, screen size and quitting.
 * Public methods that take a string receive callbacks from native code and forward ad events to
 * AdsManager. Update also toggles an escape hint and, every 60 frames, watches network
 * reachability, showing an offline banner and leaving the room when the connection drops. Most
 * wrappers check InAndroid first, but some call localJavaObject directly, and that field is only
 * set on Android.
 */
using Beebyte.Obfuscator;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Android2Unity : MonoBehaviour
{
    public static Android2Unity instance;

    /// <summary>
    /// Static so the activity handle survives scene loads and duplicate instances. Every native
    /// call goes through it.
    /// </summary>
    private static AndroidJavaObject localJavaObject;

    public bool OpenReYunGame;

    public ChannelName MyChannel;

    public int defaultApkSize = 96;

    private GameObject escHintObj;

    private GameObject offlineHintObj;

    private GameObject onConnectingObj;

    private bool downloadSuccessed;

    /// <summary>
    /// Starting at LAN means the first check reacts only when the device is offline or on a carrier
    /// network.
    /// </summary>
    private NetworkReachability lastReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

    private int frameCount;

    public const string Method_ScreenOrientation = "IE_ScreenOrientation";

    public static bool InAndroid
    {
        get
        {
            return Application.platform == RuntimePlatform.Android;
        }
    }

    public static bool InIPhone
    {
        get
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }
    }

    public static string TxtWritePath
    {
        get
        {
            return Application.persistentDataPath;
        }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (instance != this)
        {
            // Later copies destroy themselves so that only one bridge persists across scene loads.
            Destroy(this.gameObject);
            return;
        }
        if (InAndroid &&
            localJavaObject == null)
        {
            // Fetches the current activity once, from UnityPlayer's static currentActivity field.
            localJavaObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    private void Start()
    {
        return;
    }

    private void Update()
    {
        // Escape toggles the hint canvas: a press while it exists destroys it, otherwise a new
        // copy is built.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (this.escHintObj != null)
            {
                Destroy(this.escHintObj);
            }
            else
            {
                this.escHintObj = Instantiate<GameObject>(Resources.Load<GameObject>("Canvas_Hint"));
                // The new hint starts at scale zero.
                this.escHintObj.transform.localScale = Vector3.zero;
                Text[] componentsInChildren = this.escHintObj.transform.GetComponentsInChildren<Text>();
                for (int i = 0; i < componentsInChildren.Length; i++)
                {
                    // Texts longer than 4 characters get language entry 200203 and shorter ones
                    // get 100501, so each label's entry depends on the length of the prefab's own
                    // text.
                    if (componentsInChildren[i].text.Length > 4)
                    {
                        componentsInChildren[i].text = BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200203);
                    }
                    else
                    {
                        componentsInChildren[i].text = BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(100501);
                    }
                }
            }
        }

        this.frameCount++;
        // Throttles the network check: once frameCount reaches 60 it resets to 0 and the check
        // runs, so it happens once every 60 frames.
        if (this.frameCount < 60)
        {
            return;
        }
        this.frameCount = 0;
        // Acts only on a change, so the banner and the room exit happen once per transition, not
        // on every check.
        if (this.lastReachability != Application.internetReachability)
        {
            this.lastReachability = Application.internetReachability;
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (this.offlineHintObj != null)
                {
                    this.offlineHintObj.SetActive(true);
                }
                else
                {
                    // Built on the first outage and kept across scenes. Later outages only
                    // reactivate it.
                    this.offlineHintObj = Instantiate<GameObject>(Resources.Load<GameObject>("Canvas_OfflineHint"));
                    this.offlineHintObj.transform.localScale = Vector3.one;
                    this.offlineHintObj.transform.GetComponentInChildren<Text>().text = BaseRefDataSingleton<RefLanguageList>.Instance.GetNewLanguage(200109);
                    DontDestroyOnLoad(this.offlineHintObj);
                }
                if (MyGameManager.Instance != null)
                {
                    // These three room types need ForceOutRoom on the current game mode before the
                    // general LeaveRoom. The cast assumes that mode is GameMode_WarlockBattle.
                    if (GameDataManager.RoomType == RoomType.LavaRank || GameDataManager.RoomType == RoomType.LavaRankDeadFight || GameDataManager.RoomType == RoomType.LavaGuide)
                    {
                        (GameModeManager.Instance.GameMode as GameMode_WarlockBattle).ForceOutRoom();
                    }
                    MyGameManager.Instance.LeaveRoom();
                    return;
                }
            }
            else if (this.offlineHintObj != null && this.offlineHintObj.activeSelf)
            {
                this.offlineHintObj.SetActive(false);
            }
        }
    }

    private void OnGUI()
    {
        return;
    }

    [SkipRename]
    private System.Collections.IEnumerator IE_ScreenOrientation()
    {
        yield return new WaitForSeconds(0.75f);
    }

    public static void AndroidLog(string s, ToastType type = ToastType.SHORT)
    {
        // Sends the text, and the toast type as an int, to the activity's AndroidLog. This needs
        // localJavaObject, so it fails off Android.
        localJavaObject.Call("AndroidLog", new object[]
		{
			s,
			(int)type
		});
    }

    public void LogFromAndroid(string msg)
    {
        DebugGame.Log("安卓Log：" + msg, DebugColor.Custom_PurplePlus);
    }

    public void Init()
    {
        return;
    }

    public bool isWechatAvilible()
    {
        return false;
    }

    public int getDisplayRealHeightPixels()
    {
        return localJavaObject.Call<int>("getDisplayRealHeightPixels", new object[0]);
    }

    public int getDisplayRealWidthPixels()
    {
        return localJavaObject.Call<int>("getDisplayRealWidthPixels", new object[0]);
    }

    public void WeChatLoginCallback(string msg)
    {
        // Expects "code|openid". The first field is parsed as an int, which throws if it is not
        // numeric, and a success code needs a second field.
        string[] array = msg.Split(new char[]
        {
            '|'
        });
        if (array.Length < 1)
        {
            return;
        }
        var Code = int.Parse(array[0]);
        WeChatErrCode errCode = (WeChatErrCode)Code;
        if (errCode == WeChatErrCode.ERR_OK)
        {
            DebugGame.Log("设置Openid=" + array[1], DebugColor.Custom_PurplePlus);
            // An openid of 3 characters or fewer is logged as an error.
            if (array[1].Length <= 3)
            {
                DebugGame.LogError("回传Openid有错，请检查！Openid=" + array[1]);
            }
        }
        else
        {
            DebugGame.Log("异常回调：" + errCode.ToString(), DebugColor.Null);
        }
    }

    public void QQLoginCallback(string msg)
    {
        if (msg.Length <= 3)
        {
            DebugGame.LogError("回传Openid有错，请检查！Openid=" + msg);
        }
    }

    public void ShareCallback(string msg)
    {
        // Expects "code|detail". On failure the detail is logged, so a failure message must also
        // carry a second field.
        string[] array = msg.Split(new char[]
        {
            '|'
        });
        if (array.Length < 1)
        {
            return;
        }
        var Code = int.Parse(array[0]);
        WeChatErrCode errCode = (WeChatErrCode)Code;
        if (errCode == WeChatErrCode.ERR_OK)
        {
            DebugGame.Log("分享成功！", DebugColor.Custom_PurplePlus);
            AndroidLog("分享成功！", ToastType.SHORT);
        }
        else
        {
            DebugGame.Log("分享异常回调：" + errCode.ToString() + array[1], DebugColor.Null);
        }
    }

    [SkipRename]
    private System.Collections.IEnumerator IE_RequestAddMyShareInfo()
    {
        yield return new WaitForEndOfFrame();
    }

    public void WeChatShareUrl(bool isTimeLine = false)
    {
        if (!InAndroid) return;
        if (!this.isWechatAvilible())
        {
            Scene activeScene = SceneManager.GetActiveScene();
            int buildIndex = activeScene.buildIndex;
            return;
        }
        // Builds a '|'-separated payload with these fields in order: timeline flag ("1" or "0"),
        // link, title, random share text.
        string str = "|";
        string str2 = isTimeLine ? "1" : "0";
        str2 = str2 + str + "http://www.gamestudio.example/";
        str2 = str2 + str + "羞羞的魔法师";
        str2 = str2 + str + this.GetRandomShareText();
        DebugGame.Log("发起微信分享", DebugColor.Custom_PurplePlus);
        localJavaObject.Call("ShareLink", new object[]
		{
			str2
		});
    }

    public void QQShare(bool isQZone = false)
    {
        if (!InAndroid) return;
        string str = "|";
        string text = string.Empty;
        // The two targets use different field orders. QZone sends tagline, link, text, title,
        // image; plain QQ sends tagline, text, link, image, title.
        if (isQZone)
        {
            DebugGame.Log("发起QQ空间分享", DebugColor.Custom_PurplePlus);
            text += "这游戏太有魔性啦！！";
            text = text + str + "http://www.gamestudio.example/";
            text = text + str + this.GetRandomShareText();
            text = text + str + "羞羞的魔法师";
            text = text + str + "http://www.gamestudio.example/images/iconShare.png";
            localJavaObject.Call("QQShareToQZone", new object[]
			{
				text
			});
            return;
        }
        DebugGame.Log("发起QQ分享", DebugColor.Custom_PurplePlus);
        text += "这游戏太有魔性啦！！";
        text = text + str + this.GetRandomShareText();
        text = text + str + "http://www.gamestudio.example/";
        text = text + str + "http://www.gamestudio.example/images/iconShare.png";
        text = text + str + "羞羞的魔法师";
        localJavaObject.Call("QQShareToQQ", new object[]
		{
			text
		});
    }

    public void PostNotification()
    {
        var notification = new NotificationDataMsg
        {
            TickerStr = "欢迎来到魔法世界",
            TitleStr = "羞羞的魔法师",
            ContentStr = "正在运行，快点击进入羞羞的世界吧~",
            Time = DateTime.Now,
            MessageType = 999
        };
        // Sent as one JSON string, so Time uses JsonHelperPlus's date format.
        localJavaObject.Call("postNotification", new object[]
		{
			JsonHelperPlus.ToJson<NotificationDataMsg>(notification)
		});
    }

    public void StartPgyUpdateCheck()
    {
    }

    public void StartPgyCrashInit()
    {
        return;
    }

    public void WriteTxtLine(string txtName, System.Collections.Generic.List<string> saveString)
    {
        if (!InAndroid)
        {
            return;
        }
        // Example: txtName "log" writes to persistentDataPath/log.txt. The true argument appends
        // and creates the file if needed.
        string path = System.IO.Path.Combine(TxtWritePath, txtName + ".txt");
        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(path, true);
        for (int i = 0; i < saveString.Count; i++)
        {
            streamWriter.WriteLine(saveString[i]);
        }
        // Close flushes the buffered lines to the file.
        streamWriter.Close();
    }

    public void WriteTxtLine(string txtName, string saveString)
    {
        if (!InAndroid)
        {
            return;
        }
        string path = System.IO.Path.Combine(TxtWritePath, txtName + ".txt");
        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(path, true);
        streamWriter.WriteLine(saveString);
        streamWriter.Close();
    }

    private string GetRandomShareText()
    {
        string text = "一起来玩吧~~~";
        // Integer Range excludes its upper bound, so index is 1, 2 or 3 and the key runs from
        // WeChatShareContent1 to WeChatShareContent3. The lookup result replaces the initial text.
        int index = UnityEngine.Random.Range(1, 4);
        text = BaseRefDataSingleton<RefLanguageList>.Instance.GetLanguage("WeChatShareContent" + index.ToString());
        return text;
    }

    public void BeginUpdate()
    {
    }

    public void PgyInstallAPK()
    {
    }

    public void OpenConnectingWnd()
    {
        if (onConnectingObj == null)
        {
            // Built only when none exists. It starts at scale zero and survives scene loads.
            onConnectingObj = Instantiate<GameObject>(Resources.Load<GameObject>("Canvas_OnConnecting"));
            onConnectingObj.transform.localScale = Vector3.zero;
            DontDestroyOnLoad(onConnectingObj);
        }
    }

    public void CloseConnectingWnd()
    {
        if (this.onConnectingObj != null)
        {
            // Destroy finishes at the end of the frame. After that the field compares equal to
            // null, so the next OpenConnectingWnd builds a fresh window.
            Destroy(this.onConnectingObj);
        }
    }

    public void KillUnityActivity(string s)
    {
        Application.Quit();
    }

    public void Quit()
    {
        if (InAndroid)
        {
            // On Android the activity handles quitting. Elsewhere, Application.Quit is used.
            localJavaObject.Call("Quit", new object[0]);
        }
        else
        {
            this.KillUnityActivity(string.Empty);
        }
    }

    /// <summary> 显示广告回调视频 </summary>
    public void ShowRewardVideo()
    {
        if (InAndroid)
        {
            localJavaObject.Call("ShowAD", new object[0]);
        }
    }

    /// <summary> 加载回调视频 </summary>
    public void LoadRewardVideo()
    {
        if (InAndroid)
        {
            localJavaObject.Call("LoadAD", new object[0]);
        }
    }

    /// <summary> 能否播放回调视频 </summary>
    public bool IsRewardVedioReady()
    {
        if (InAndroid)
        {
            // Off Android this reports false, which keeps AdsManager from showing or polling ads
            // there.
            return localJavaObject.Call<bool>("IsVideoReady", new object[0]);
        }
        return false;
    }

    /// <summary> 识别码 </summary>
    public string GetAndroidIMEI()
    {
        string ime = string.Empty;
        if (InAndroid)
        {
            ime = localJavaObject.Call<string>("GetIMEI", new object[0]);
        }
        return ime;
    }

    /// <summary> 回调视频正常播放结束 </summary>
    public void OnRewardVideoPlayCompleted(string s)
    {
        // Completion and close arrive as separate native calls. AdsManager rewards only after both
        // have arrived.
        AdsManager.instance.OnRewardCompleted();
    }

    /// <summary> 回调视频关闭 </summary>
    public void OnRewardVideoClose(string s)
    {
        AdsManager.instance.OnRewardVideoClose();
    }

    /// <summary> 回调视频出错 </summary>
    public void OnRewardVideoError(string s)
    {                
        // Errors are only logged; no retry starts here.
        DebugGame.Log("广告出错：" + s, DebugColor.Null);
    }

    /// <summary> 加载广告失败 </summary>
    public void OnRewardVideoLoadFailed(string s)
    {
        DebugGame.Log("广告加载失败回调：" + s, DebugColor.Null);
        // Starts AdsManager's retry after a 3 second delay.
        AdsManager.instance.OnLoadFailed();
    }
}
