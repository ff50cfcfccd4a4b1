/*
 * Uses Unity's PlayerPrefs as the game's local save. Each property reads or writes one key named
 * in GameDataParamName and returns a fixed default when that key is absent. The generic helpers at
 * the bottom make the actual PlayerPrefs calls. Lists are stored by the array helpers as one count
 * key plus one key per element, both derived from the base key. GameDataParamName holds the key
 * strings, the language names and two numeric constants. Changing a key string leaves saves made
 * under the old name unread, because the getters would then return their defaults.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game data manager.   key 识别符
/// </summary>
public class GameDataManager
{
    /// <summary>
    /// 是否为临时数据.
    /// </summary>
    public static int IsTempData
    {
        // Defaults to 1 when never written, so a fresh install reads as temporary data.
        get
        {
            return GetInt(GameDataParamName.gameDataIsTempData, 1);
        }
        set
        {
            SetInt(GameDataParamName.gameDataIsTempData, value);
        }
    }

    /// <summary>
    /// 指引等级
    /// </summary>
    public static int HandGuideLevel
    {
        get
        {
            // Reads 0 until something stores a level.
            return GetInt(GameDataParamName.gameDataHandGuideLevel, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataHandGuideLevel, value);
        }
    }

    /// <summary>
    /// 指引等级
    /// </summary>
    public static int GuideLevel
    {
        // Defaults to 10, unlike HandGuideLevel, which defaults to 0.
        get { return GetInt(GameDataParamName.gameDataPlayerGuideLevel, 10); }
        set { SetInt(GameDataParamName.gameDataPlayerGuideLevel, value); }
    }

    /// <summary>
    /// 指引状态.
    /// </summary>
    public static bool IsOpenGuide
    {
        // Read-only here. Any positive stored value counts as open, and the key is never written
        // in this class.
        get { return GetInt(GameDataParamName.gameDataPlayerGuideOpen, 0) > 0; }
    }

    
    /// <summary>
    /// 是否移除广告
    /// </summary>
    public static int IsRemoveAds
    {
        // Int flag that reads 0 when absent.
        get { return GetInt(GameDataParamName.gameDataRemoveAds, 0); }
        set { SetInt(GameDataParamName.gameDataRemoveAds, value); }
    }

    /// <summary>
    /// 是否VIP玩家
    /// </summary>
    public static int GameDataIsVIP
    {
        // Any int can be stored here; the VIP enum below names only 0 and 1.
        get { return GetInt(GameDataParamName.gameDataVIP, 0); }
        set { SetInt(GameDataParamName.gameDataVIP, value); }
    }
    /// <summary>
    /// _FALSE is 0 and _TRUE is 1, matching the ints GameDataIsVIP stores when cast.
    /// </summary>
    public enum VIP
    {
        _FALSE,
        _TRUE
    }

    /// <summary>
    /// VIP开始日期.
    /// </summary>
    public static string GameDataVipStartDate
    {
        // Stored as plain text with no format check; it reads as empty when unset.
        get { return GetString(GameDataParamName.gameDataVipStartDate, string.Empty); }
        set { SetString(GameDataParamName.gameDataVipStartDate, value); }
    }

    /// <summary>
    /// VIP结束日期.
    /// </summary>
    public static string GameDataVipEndDate
    {
        get { return GetString(GameDataParamName.gameDataVipEndDate, string.Empty); }
        set { SetString(GameDataParamName.gameDataVipEndDate, value); }
    }

    /// <summary>
    /// 排位赛进度
    /// </summary>
    public static int RankLevel
    {
        // Defaults to 1000 when nothing is stored.
        get { return GetInt(GameDataParamName.gameDataPlayerRankLevel, 1000); }
        set { SetInt(GameDataParamName.gameDataPlayerRankLevel, value); }
    }

    /// <summary>
    /// 玩家ID.
    /// </summary>
    public static string PlayerID
    {
        get
        {
            // Empty until a player is created; MgrGameDataLogin.Login treats empty as a first run
            // and builds a new save.
            return GetString(GameDataParamName.gameDataPlayerId, string.Empty);
        }
        set
        {
            SetString(GameDataParamName.gameDataPlayerId, value);
        }
    }

    /// <summary>
    /// 玩家的昵称.
    /// </summary>
    public static string PlayerNickname
    {
        get
        {
            // Placeholder nickname returned until one is stored.
            return GetString(GameDataParamName.gameDataPlayerName, "未设置昵称");
        }
        set
        {
            SetString(GameDataParamName.gameDataPlayerName, value);
        }
    }

    /// <summary>
    /// 玩家金币.
    /// </summary>
    public static int PlayerCurrencyCT
    {
        get
        {
            return GetInt(GameDataParamName.gameDataPlayerCT, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataPlayerCT, value);
        }
    }

    /// <summary>
    /// 玩家钻石.
    /// </summary>
    public static int PlayerCurrencyDT
    {
        get
        {
            return GetInt(GameDataParamName.gameDataPlayerDT, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataPlayerDT, value);
        }
    }

    /// <summary>
    /// 玩家排名.
    /// </summary>
    public static int PlayerRank
    {
        get
        {
            return GetInt(GameDataParamName.gameDataPlayerRank, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataPlayerRank, value);
        }
    }

    /// <summary>
    /// 玩家菜单选中英雄.
    /// </summary>
    public static string PlayerBattleHero
    {
        get
        {
            // The default "30007" is the same hero ID that MgrGameDataLogin.OnInitData puts in the
            // owned hero list.
            return GetString(GameDataParamName.gameDataBattleHero, "30007");
        }
        set
        {
            SetString(GameDataParamName.gameDataBattleHero, value);
        }
    }

    /// <summary>
    /// 玩家菜单选中兵器.
    /// </summary>
    public static string PlayerBattleHeroArms
    {
        get
        {
            // Defaults to "1", the weapon ID OnInitData grants.
            return GetString(GameDataParamName.gameDataBattleHeroArms, "1");
        }
        set
        {
            SetString(GameDataParamName.gameDataBattleHeroArms, value);
        }
    }

    /// <summary>
    /// 玩家菜单选中皮肤.
    /// </summary>
    public static string PlayerBattleHeroColor
    {
        get
        {
            // Defaults to "1" when no skin has been chosen.
            return GetString(GameDataParamName.gameDataBattleHeroColor, "1");
        }
        set
        {
            SetString(GameDataParamName.gameDataBattleHeroColor, value);
        }
    }

    /// <summary>
    /// 玩家拥有的英雄IDList
    /// </summary>
    public static List<string> PlayerHeros
    {
        get
        {
            // An empty or missing list comes back as an empty list, because GetStringArray returns
            // an empty array when the stored length is 0.
            string[] s = GetStringArray(GameDataParamName.gameDataPlayerHeros);
            // Each get builds a fresh list, so changes to the returned list are kept only after it
            // is assigned back, as OnRefreshTaskData does with PlayerHeros.
            List<string> t = new List<string>(s);
            return t;
        }
        set
        {
            // The value must not be null, because ToArray is called on it directly.
            string[] s = value.ToArray();
            SetStringArray(GameDataParamName.gameDataPlayerHeros, s);
        }
    }

    /// <summary>
    /// 玩家拥有的兵器IDList
    /// </summary>
    public static List<string> PlayerArmss
    {
        get
        {
            // Same layout as PlayerHeros, under the weapon base key.
            string[] s = GetStringArray(GameDataParamName.gameDataPlayerArmss);
            List<string> t = new List<string>(s);
            return t;
        }
        set
        {
            string[] s = value.ToArray();
            SetStringArray(GameDataParamName.gameDataPlayerArmss, s);
        }
    }

    /// <summary>
    /// 玩家拥有的任务IDList
    /// </summary>
    public static List<string> PlayerTasks
    {
        get
        {
            // Each entry has the form "id_count_state" written by MgrGameDataLogin.
            string[] s = GetStringArray(GameDataParamName.gameDataPlayerTasks);
            List<string> t = new List<string>(s);
            return t;
        }
        set
        {
            string[] s = value.ToArray();
            SetStringArray(GameDataParamName.gameDataPlayerTasks, s);
        }
    }

    /// <summary>
    /// 开启的系统语言.
    /// </summary>
    public static string SystemLanguage
    {
        get
        {
            // Defaults to the "Chinese" language name from GameDataParamName.
            return GetString(GameDataParamName.gameDataSystemLanguage, GameDataParamName.gameDataLanguage_Chinese);
        }
        set
        {
            SetString(GameDataParamName.gameDataSystemLanguage, value);
        }
    }
    /// <summary>
    /// 系统Music.
    /// </summary>
    public static string SystemMusic
    {
        get
        {
            // Stored as text; both music settings default to "1".
            return GetString(GameDataParamName.gameDataSystemMusic, "1");
        }
        set
        {
            SetString(GameDataParamName.gameDataSystemMusic, value);
        }
    }

    /// <summary>
    /// 系统背景Music.
    /// </summary>
    public static string SystemMusicBg
    {
        get
        {
            return GetString(GameDataParamName.gameDataSystemMusicBg, "1");
        }
        set
        {
            SetString(GameDataParamName.gameDataSystemMusicBg, value);
        }
    }

    /// <summary>
    /// 最近游玩的房间类型.
    /// </summary>
    public static RoomType RoomType
    {
        get
        {
            // Stored as the enum's int value, defaulting to SoloRank. A stored int is cast back
            // without a check, even if no member has that value.
            return (RoomType)GetInt(GameDataParamName.gameDataRoomType, (int)RoomType.SoloRank);
        }
        set
        {
            SetInt(GameDataParamName.gameDataRoomType, (int)value);
        }
    }

    /// <summary>
    /// 服务器的时间.
    /// </summary>
    public static int LocalServerTime
    {
        get
        {
            // Not persisted. It is the whole seconds since the app started, truncated, and it
            // starts again near 0 on every launch.
            return (int)Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// 系统的注册时间.
    /// </summary>
    public static int SystemRegisterDate
    {
        get
        {
            // 0 means unset; OnInitData stores CommonFunction.GetTime of the creation moment here.
            return GetInt(GameDataParamName.gameDataSystemRegisterDate, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataSystemRegisterDate, value);
        }
    }

    /// <summary>
    /// 系统第一个礼包的购买时间.
    /// </summary>
    public static int SystemGiftBuyTime1
    {
        get
        {
            // 0 means the gift has not been bought; OnInitData writes 0 to all three purchase
            // times.
            return GetInt(GameDataParamName.gameDataGiftBuyTime_1, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataGiftBuyTime_1, value);
        }
    }

    /// <summary>
    /// 系统第二个礼包的购买时间.
    /// </summary>
    public static int SystemGiftBuyTime2
    {
        get
        {
            return GetInt(GameDataParamName.gameDataGiftBuyTime_2, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataGiftBuyTime_2, value);
        }
    }
    /// <summary>
    /// 系统第三个礼包的购买时间.
    /// </summary>
    public static int SystemGiftBuyTime3
    {
        get
        {
            return GetInt(GameDataParamName.gameDataGiftBuyTime_3, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataGiftBuyTime_3, value);
        }
    }

    /// <summary>
    /// 系统的登录的日期.
    /// </summary>
    public static int SystemLoginDate
    {
        get
        {
            // Holds a yyyyMMdd integer written by OnRefreshLogin; 0 means no login has been
            // counted yet.
            return GetInt(GameDataParamName.gameDataSystemLoginDate, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataSystemLoginDate, value);
        }
    }

    /// <summary>
    /// 系统的登录的次数.
    /// </summary>
    public static int SystemLoginNum
    {
        get
        {
            // Raised by one for each new calendar day in OnRefreshLogin.
            return GetInt(GameDataParamName.gameDataSystemLoginNum, 0);
        }
        set
        {
            SetInt(GameDataParamName.gameDataSystemLoginNum, value);
        }
    }
    /// <summary>
    /// 玩家最大的排位等级.
    /// </summary>
    public static int MaxRankLevel
    {
        get
        {
            // Defaults to 1, the same value OnInitData writes.
            return GetInt(GameDataParamName.gameDataMaxRankLevel, 1);
        }
        set
        {
            SetInt(GameDataParamName.gameDataMaxRankLevel, value);
        }
    }

    /// <summary>
    /// 是否重置数据.
    /// </summary>
    public static int RetryInitData
    {
        get
        {
            // The default 1 makes Login wipe all prefs the first time it runs; Login then stores 0
            // so later logins keep the data.
            return GetInt(GameDataParamName.gameDataRetryInitData, 1);
        }
        set
        {
            SetInt(GameDataParamName.gameDataRetryInitData, value);
        }
    }

    /// <summary>
    /// 战斗连胜
    /// </summary>
    public static int BattleWinningStreak
    {
        // Defaults to 1, the same value OnInitData writes.
        get { return GetInt(GameDataParamName.gameDataBattleWinningStreak, 1); }
        set { SetInt(GameDataParamName.gameDataBattleWinningStreak, value); }
    }

    /// <summary>
    /// 获取商品的本地价格.
    /// </summary>
    /// <returns>The purchase item price string.</returns>
    /// <param name="payItemType">Pay item type.</param>
    public static string GetPurchaseItemPriceString(PayItemType payItemType)
    {
        string price = string.Empty;
        return price;
    }

    /// <summary>
    /// 设置商品的价格.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void SetPayItemPriceString(string key, string value)
    {
        // Appends "_Price_ID" to the key; GetPayItemPriceString adds the same suffix, so prices
        // are only found through this pair.
        PlayerPrefs.SetString((key + "_Price_ID"), value);
    }

    /// <summary>
    /// 获取商品的价格.
    /// </summary>
    /// <returns>The pay item price string.</returns>
    public static string GetPayItemPriceString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString((key + "_Price_ID"), defaultValue);
    }

    // -----------------------  生成键值对数据  ---------------------- //
    public static void SetBool(string key, bool value)
    {
        // Stored as the text "True" or "False" under key plus "Bool", so GetString(key) alone will
        // not find it.
        PlayerPrefs.SetString((key + "Bool"), value.ToString());
    }

    public static bool GetBool(string key)
    {
        // A missing key reads as an empty string, which bool.Parse rejects. The catch then logs
        // and returns false, so a missing value and false look the same to callers.
        try
        {
            return bool.Parse(PlayerPrefs.GetString((key + "Bool")));
        }
        catch (System.Exception ex)
        {
            DebugGame.LogError(ex.ToString());
            return false;
        }

    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string GetString(string key, string defaultStr = "")
    {
        return PlayerPrefs.GetString(key, defaultStr);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static float GetFloat(string key, float defaultFloat = 0f)
    {
        return PlayerPrefs.GetFloat(key, defaultFloat);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetInt(string key, int defaultInt = 0)
    {
        return PlayerPrefs.GetInt(key, defaultInt);
    }

    // -----------------------  生成List数据  ---------------------- //
    /// <summary>
    /// 生成键值存储数组.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void SetIntArray(string key, int[] value)
    {
        // Each element goes under key plus "IntArray" plus its index, and the count is written
        // last. A shorter array leaves old element keys stored, but reads stop at the new count.
        for (int i = 0; i < value.Length; i++)
        {
            PlayerPrefs.SetInt(key + "IntArray" + i, value [i]);
        }
        PlayerPrefs.SetInt(key + "IntArray", value.Length);
    }

    /// <summary>
    /// 读取指定Key的键值对应的字符串.
    /// </summary>
    /// <returns>The int array.</returns>
    /// <param name="key">Key.</param>
    public static int[] GetIntArray(string key)
    {
        // With a count of 0 or no count, the result is a one-element array holding 0, not an empty
        // one. For example, after SetIntArray(k, new int[0]), GetIntArray(k) returns {0}.
        int[] intArr = new int[1];
        int arrayLength = PlayerPrefs.GetInt(key + "IntArray");
        if (arrayLength != 0)
        {
            intArr = new int[PlayerPrefs.GetInt(key + "IntArray")];
            for (int i = 0; i < intArr.Length; i++)
            {
                intArr [i] = PlayerPrefs.GetInt(key + "IntArray" + i);
            }
        }
        return intArr;
    }

    /* ----------------------------- 键值生成数组 --------------------------------- */
    /// <summary>
    /// 生成键值存储数组.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void SetFloatArray(string key, float[] value)
    {
        // Same layout as SetIntArray, with the "FloatArray" suffix.
        for (int i = 0; i < value.Length; i++)
        {
            PlayerPrefs.SetFloat(key + "FloatArray" + i, value [i]);
        }
        PlayerPrefs.SetInt(key + "FloatArray", value.Length);
    }

    /// <summary>
    /// 读取指定Key的键值对应的字符串.
    /// </summary>
    /// <returns>The int array.</returns>
    /// <param name="key">Key.</param>
    public static float[] GetFloatArray(string key)
    {
        // As with ints, a missing or zero count returns a one-element array holding 0f.
        float[] intArr = new float[1];
        if (PlayerPrefs.GetInt(key + "FloatArray") != 0)
        {
            intArr = new float[PlayerPrefs.GetInt(key + "FloatArray")];
            for (int i = 0; i < intArr.Length; i++)
            {
                intArr [i] = PlayerPrefs.GetFloat(key + "FloatArray" + i);
            }
        }
        return intArr;
    }

    /* ----------------------------- 键值生成Array --------------------------------- */
    /// <summary>
    /// 生成链表字符串.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    public static void SetStringArray(string key, string[] value)
    {
        // The value must not be null. Old element keys beyond a new, shorter length stay stored
        // but are never read.
        int length = value.Length;
        for (int i = 0; i < length; i++)
        {
            PlayerPrefs.SetString(key + "StringArray" + i, value[i]);
        }
        PlayerPrefs.SetInt(key + "StringArray", length);
    }

    /// <summary>
    /// 读取指定Key的键值对应的字符串.
    /// </summary>
    /// <returns>The int array.</returns>
    /// <param name="key">Key.</param>
    public static string[] GetStringArray(string key)
    {
        // With nothing stored this returns an empty array.
        string[] strValue = new string[0];
        int arrayLength = PlayerPrefs.GetInt(key + "StringArray");
        if (arrayLength != 0)
        {
            strValue = new string[PlayerPrefs.GetInt(key + "StringArray")];
            for (int i = 0; i < strValue.Length; i++)
            {
                // Element keys that are missing read as empty strings, so a partly written list
                // still has the stored length.
                strValue [i] = PlayerPrefs.GetString(key + "StringArray" + i);
            }
        }
        return strValue;
    }

    // -----------------------  键值判断和封装  ---------------------- //
    /// <summary>
    /// 判断是否存在该Kye.
    /// </summary>
    /// <returns><c>true</c>, if get key was hased, <c>false</c> otherwise.</returns>
    /// <param name="key">Key.</param>
    public static bool HasGetKey(string key)
    {
        // Checks only the exact key. Arrays and bools are stored under suffixed keys, so pass key
        // plus "StringArray", "Bool" and so on to test them.
        bool hasKey = false;
        hasKey = PlayerPrefs.HasKey(key);
        return hasKey;
    }

    /// <summary>
    /// 清理所有的存储键值.
    /// </summary>
    public static void CleanAllKey()
    {
        // Removes every PlayerPrefs key, including price entries and keys written outside this
        // class.
        PlayerPrefs.DeleteAll();
    }
}

/// <summary>
/// Key strings for GameDataManager; the text of each string is what identifies saved data across
/// launches.
/// </summary>
public class GameDataParamName
{
    /// <summary>
    /// 游戏数据.
    /// </summary>
    public const string gameDataPlayerId = "GameData_PlayerId";       // 玩家ID.    
    public const string gameDataPlayerName = "GameData_PlayerName";       // 玩家昵称.  
    public const string gameDataPlayerCT = "GameData_PlayerCT"; // 玩家物质货币.
    public const string gameDataPlayerDT = "GameData_PlayerDT"; // 玩家钻石货币.

    public const string gameDataPlayerRank = "GameData_PlayerRank"; // 玩家积分.
    /// <summary>
    /// Base key only. The list itself lives under this key plus "StringArray", followed by a count
    /// key or an element index.
    /// </summary>
    public const string gameDataPlayerHeros = "GameData_PlayerHeros";       //玩家拥有的角色Id列表.
    public const string gameDataPlayerArmss = "GameData_PlayerArmss";       // 玩家拥有的兵器Id列表.

    public const string gameDataBattleHero = "GameData_BattleHero";       // 玩家选中的角色Id.
    public const string gameDataBattleHeroArms = "GameData_BattleHeroArms";       // 玩家选中的兵器Id.
    public const string gameDataBattleHeroColor = "GameData_BattleHeroColor";       // 玩家选中的皮肤Id.

    public const string gameDataPlayerTasks = "GameData_PlayerTasks";       // 玩家任务列表.

    public const string gameDataPlayerGuideLevel = "GameData_PlayerGuideLevel";   //  玩家通过的指引等级.
    public const string gameDataPlayerGuideOpen = "GameData_PlayerGuideOpen";   //  玩家指引开启.

    public const string gameDataPlayerRankLevel = "GameData_PlayerRankLevel"; // 玩家的排位赛等级.

    public const int gameDataPlayerRankReward = 100;
    public const int gameDataPlayerTaskTimes = 45; // 玩家任务刷新次数.

    public const string gameDataRoomType = "GameData_RoomType"; // 玩家当前游玩的房间类型.

    public const string gameDataSystemLanguage = "GameData_SystemLanguage";  // 系统语言.

    /// <summary>
    /// 游戏音效.
    /// </summary>
    public const string gameDataSystemMusic = "GameData_SystemMusic";  // 系统音效.
    public const string gameDataSystemMusicBg = "GameData_SystemMusicBg";  // 系统背景游戏音效.

    // 游戏语言.
    public const string gameDataLanguage_Chinese = "Chinese";  // 系统语言.
    public const string gameDataLanguage_Chinese2 = "Chinese2";  // 系统语言.
    public const string gameDataLanguage_English = "English";  // 系统语言.

    /// <summary>
    /// 游戏内购数据.
    /// </summary>
    public const string gameDataRemoveAds = "RemoveAds";  // 移除广告.
    public const string gameDataVIP = "VIP";  // VIP.
    public const string gameDataVipStartDate = "VipStartDate"; // VIP的开始日期..
    public const string gameDataVipEndDate = "VipEndDate"; // VIP的结束日期..

    /// <summary>
    /// 系统登录的日期和次数.
    /// </summary>
    public const string gameDataSystemRegisterDate = " GameData_SystemRegisterDate";  // 注册日期.
    public const string gameDataSystemLoginDate = "GameData_SystemLoginDate";  // 登录日期.
    public const string gameDataSystemLoginNum = "GameData_SystemLoginNum";  // 登录次数.

    /// <summary>
    /// 礼包购买时间.
    /// </summary>
    public const string gameDataGiftBuyTime_1 = "GameData_GiftBuyTime_1";  // 礼包购买时间.
    public const string gameDataGiftBuyTime_2 = "GameData_GiftBuyTime_2";  // 礼包购买时间.
    public const string gameDataGiftBuyTime_3 = "GameData_GiftBuyTime_3";  // 礼包购买时间.

    /// <summary>
    /// 玩家排位赛的最大值
    /// </summary>
    public const string gameDataMaxRankLevel = "GameData_MaxRankLevel";

    /// <summary>
    /// 重置积分
    /// </summary>
    public const string gameDataRetryInitData = "GameData_RetryInitData_1";

    /// <summary>
    /// 游戏数据.
    /// </summary>
    public const string gameDataBattleWinningStreak = "gameData_BattleWinningStreak";       // 连胜次数.    

    /// <summary>
    /// 游戏数据.
    /// </summary>
    public const string gameDataHandGuideLevel = "gameDataHandGuideLevel";       // 指引.    
    
    /// <summary>
    /// 游戏数据.
    /// </summary>
    public const string gameDataIsTempData = "gameDataIsTempData";       // 是否为临时数据.    
}
