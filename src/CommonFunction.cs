/*
 * Static helpers shared by UI and gameplay code. They cover placing UI children, null-tolerant
 * setters for UI widgets, and conversions between Unix-second timestamps and local DateTime
 * values. Many countdown formatters measure an absolute timestamp against
 * GameDataManager.LocalServerTime, and GetBuffTime and GetTimeEndTwoTime pass their values on to
 * GetShowStrBetweenTwoTime. GetNextDayCountTime and GetNextDayNewCoungTime write their result into
 * the static dateDiff field before returning it. The text helpers choose a string by
 * GameDataManager.SystemLanguage and fall back to the simplified Chinese text for any value other
 * than "Chinese", "English" or "Chinese2".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public static class CommonFunction
{
    #region 组件操作
    /// <summary>
    /// 根据父节点item实体  返回得到的item在父节点上面的子节点
    /// </summary>
    /// <param name="_parents">父节点</param>
    /// <param name="_itemPrefabs">想添加的预制体</param>
    /// <returns></returns>
    public static GameObject GetItemWnd(GameObject _parents, GameObject _itemPrefabs)
    {
        // Logs which argument is missing, printing "null" in its place, and returns null without
        // creating anything.
        if ((_parents == null) || (_itemPrefabs == null))
        {
            DebugGame.LogError((_parents == null ? "null" : _parents.name) + "  Or    " + (_itemPrefabs == null ? "null" : _itemPrefabs.name) + " Not Found");
            return null;
        }
        // A new copy is created on each call; the prefab itself is not reparented.
        GameObject goj = GameObject.Instantiate(_itemPrefabs) as GameObject;
        // SetParent with one argument keeps the world position, so local x and y follow from where
        // the copy was spawned; only scale is forced to one and local z to zero.
        goj.transform.SetParent(_parents.transform);
        goj.transform.localScale = Vector3.one;
        Vector3 v = goj.transform.localPosition;
        v.z = 0;
        goj.transform.localPosition = v;
        return goj;
    }

    /// <summary>
    /// 根据父节点item实体  返回得到的item在父节点上面的子节点
    /// </summary>
    /// <param name="_parents">父节点</param>
    /// <param name="_itemPrefabs">想添加的预制体</param>
    /// <returns></returns>
    public static GameObject ResetItemWnd(GameObject _parents, GameObject _itemPrefabs)
    {
        if ((_parents == null) || (_itemPrefabs == null))
        {
            DebugGame.LogError((_parents == null ? "null" : _parents.name) + "  Or    " + (_itemPrefabs == null ? "null" : _itemPrefabs.name) + " Not Found");
            return null;
        }
        // Unlike GetItemWnd, this moves and normalizes the passed object itself and returns it, so
        // the same instance can be reused under a new parent.
        _itemPrefabs.transform.SetParent(null);
        _itemPrefabs.transform.SetParent(_parents.transform);
        _itemPrefabs.transform.localScale = Vector3.one;
        Vector3 v = _itemPrefabs.transform.localPosition;
        v.z = 0;
        _itemPrefabs.transform.localPosition = v;
        return _itemPrefabs;
    }
    #endregion
    #region UGUI组件赋值
    /// <summary>
    /// 赋值 Text
    /// </summary>
    /// <param name="_taget">找到的控件</param>
    /// <param name="_content">赋值内容</param>
    public static void SetText(this Text _taget, string _content)
    {
        // Written as an extension method, so it can be called as text.SetText(...); a null Text is
        // ignored.
        if (_taget != null) _taget.text = _content;
    }
    /// <summary>
    /// 赋值UGUI   Button
    /// </summary>
    /// <param name="_obj">UGUI的Button按钮</param>
    /// <param name="_callback">点击事件</param>
    public static void SetButtonClick(GameObject _obj, EventTriggerListener.VoidDelegate _callback)
    {
        // Assignment replaces any earlier onClick delegate on that listener instead of adding to
        // it.
        if (_obj != null) EventTriggerListener.Get(_obj).onClick = _callback;
    }
    /// <summary>
    /// 隐藏或者显示UGUI
    /// </summary>
    /// <param name="_obj">隐藏或者显示物体</param>
    /// <param name="_active">激活状态  默认为真</param>
    public static void SetObjActive(this GameObject _obj, bool _active = true)
    {
        if (_obj != null) _obj.SetActive(_active);
    }
    /// <summary>
    /// 设置UGUI    图片
    /// </summary>
    /// <param name="_image">图片控件</param>
    /// <param name="_imageName">图片路径</param>
    public static void SetIcon(Image _image, string _imageName)
    {
        if (_image != null)
        {
            // A null or empty name yields a null sprite through loadSprite, which clears the
            // image.
            _image.sprite = loadSprite(_imageName);
        }
    }
    public static void SetIcon(SpriteRenderer _image, string _imageName)
    {
        if (_image != null)
        {
            _image.sprite = loadSprite(_imageName);
        }
        else
        {
            // Unlike the Image overload, a missing SpriteRenderer is logged as a warning with the
            // sprite name.
            DebugGame.LogWarning("SpriteRenderer  mono 上没拉控件 无法赋值 " + _imageName);
        }
    }
    #endregion

    #region  倒计时相关
    /// <summary>
    /// Shared output buffer: each countdown formatter that uses it overwrites it and returns its
    /// new value.
    /// </summary>
    static string dateDiff;
    public static int GetTime(DateTime d)
    {
        // Converts to UTC and counts whole seconds since 1970-01-01, truncated by the int cast;
        // for example 1970-01-01 00:01:40 UTC gives 100.
        TimeSpan ts = d.ToUniversalTime() - new DateTime(1970, 1, 1);
        return (int)ts.TotalSeconds;
    }

    /// <summary>
    /// UTC时间转成时
    /// </summary>
    /// <returns>时间</returns>
    /// <param name="_time">很长很长的数</param>
    public static string GetDateTime(long _time, bool isSeconds = true)
    {
        // The epoch is first moved into the local time zone, so the text shows local time; with
        // isSeconds false the value is read as milliseconds.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        DateTime dt;
        if (isSeconds)
            dt = startTime.AddSeconds(_time);
        else
            dt = startTime.AddMilliseconds(_time);
        return dt.ToString("yyyy/MM/dd HH:mm:ss");
    }
    #endregion

    public static Sprite loadSprite(string spriteName)
    {
        // Null or empty names return null without asking MgrSprite.
        if (spriteName == null || spriteName.Equals(string.Empty))
        {
            return null;
        }
        else
        {
            return BaseMgrSingleton<MgrSprite>.Instance.GetSprite(spriteName);
        }
    }
    /// <summary>
    /// 两个时间戳(秒)相差的天数
    /// </summary>
    /// <param name="_nowTime"></param>
    /// <param name="_LastTime"></param>
    /// <returns></returns>
    public static int GetDayBetweenTwoTime(int _nowTime, int _LastTime)
    {
        // Compares calendar days in local time. Within the same year the result is the DayOfYear
        // difference, so day 45 minus day 40 gives 5, and it is negative when _nowTime is earlier.
        // Any change of year gives 1 whatever the real gap.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区

        DateTime dS = startTime.AddSeconds(_nowTime);
        DateTime dE = startTime.AddSeconds(_LastTime);

        if (dS.Year != dE.Year)
        {
            return 1;
        }
        else
        {
            return dS.DayOfYear - dE.DayOfYear;
        }
    }

    public static string GetBuffTime(int buffTime)
    {
        // Remaining seconds are clamped at zero. They are then added back to LocalServerTime
        // because GetShowStrBetweenTwoTime subtracts it again. Example: buffTime = now + 90 gives
        // 90 and then "00小时01分钟30秒"; an expired buff gives "无".
        buffTime = Mathf.Max(0, Mathf.CeilToInt(buffTime - GameDataManager.LocalServerTime));
        if (buffTime > 0)
        {
            return GetShowStrBetweenTwoTime(buffTime + GameDataManager.LocalServerTime);
        }
        else
        {
            return "无";
        }
    }
    /// <summary>
    /// 至多到秒最大数
    /// </summary>
    public static string GetShowStrBetweenTwoTime2(int _LastTime)
    {
        // _LastTime is an absolute timestamp; a past time gives an empty string. Under a day the
        // result is HH:mm:ss, for example 3725 s gives "01:02:05". From one day on the seconds are
        // dropped, for example "1天01小时01分钟".
        _LastTime -= GameDataManager.LocalServerTime;
        if (_LastTime < 0)
        {
            return "";
        }
        // Hours, Minutes and Seconds are the 0–23 and 0–59 components; whole days are reported
        // separately through Days.
        TimeSpan ts = new TimeSpan(0, 0, _LastTime).Duration();
        string hourstr = ts.Hours < 10 ? "0" + ts.Hours.ToString() : ts.Hours.ToString();
        string minsestr = ts.Minutes < 10 ? "0" + ts.Minutes.ToString() : ts.Minutes.ToString();
        string secstr = ts.Seconds < 10 ? "0" + ts.Seconds.ToString() : ts.Seconds.ToString();

        if (ts.Days > 0)
            return (string)(ts.Days.ToString() + "天" + hourstr + "小时" + minsestr + "分钟");
        else
            return hourstr + ":" + minsestr + ":" + secstr;
    }

    /// <summary>
    /// 至多到秒最大数
    /// </summary>
    public static string GetShowStrBetweenTwoTime(int _LastTime)
    {
        // Same calculation as GetShowStrBetweenTwoTime2, but always with Chinese units and
        // seconds. For example 90061 remaining seconds (1 day 1 h 1 min 1 s) gives
        // "1天01小时01分钟01秒".
        _LastTime -= GameDataManager.LocalServerTime;
        if (_LastTime < 0)
        {
            return "";
        }
        TimeSpan ts = new TimeSpan(0, 0, _LastTime).Duration();
        string hourstr = ts.Hours < 10 ? "0" + ts.Hours.ToString() : ts.Hours.ToString();
        string minsestr = ts.Minutes < 10 ? "0" + ts.Minutes.ToString() : ts.Minutes.ToString();
        string secstr = ts.Seconds < 10 ? "0" + ts.Seconds.ToString() : ts.Seconds.ToString();

        if (ts.Days > 0)
            return (string)(ts.Days.ToString() + "天" + hourstr + "小时" + minsestr + "分钟" + secstr + "秒");
        else
            return hourstr + "小时" + minsestr + "分钟" + secstr + "秒";
    }
    /// <summary>
    /// Takes a duration rather than a timestamp and folds days into the hour count, so hours can
    /// pass 24: 90061 gives "25:01:01". Duration() makes negative input positive, so -5 gives
    /// "00:00:05".
    /// </summary>
    public static string GetShopShowStrTime(int _lastTime)
    {
        TimeSpan ts = new TimeSpan(0, 0, _lastTime).Duration();
        string strTime = string.Empty;
        int hour = ts.Days * 24 + ts.Hours;
        if (hour < 10)
        {
            strTime = "0" + hour.ToString() + ":";

        }
        else
        {
            strTime = hour.ToString() + ":";
        }
        if (ts.Minutes < 10)
        {
            strTime = strTime + "0" + ts.Minutes.ToString() + ":";
        }
        else
        {
            strTime = strTime + ts.Minutes.ToString() + ":";
        }
        if (ts.Seconds < 10)
        {
            strTime = strTime + "0" + ts.Seconds.ToString();
        }
        else
        {
            strTime = strTime + ts.Seconds.ToString();
        }
        return strTime;
    }

    /// <summary>
    /// Text containing "%" is always shown as-is. Other text is parsed as a number and shown only
    /// when above zero. Null or empty text hides ShowObj. Non-numeric text without "%" makes
    /// float.Parse throw a FormatException.
    /// </summary>
    public static void SetBuffTimeTxt(GameObject ShowObj, Text buffTxt, string remainTime)
    {
        if (!string.IsNullOrEmpty(remainTime))
        {
            if (remainTime.Contains("%"))
            {
                ShowObj.SetActive(true);
                buffTxt.text = remainTime;
            }
            else
            {
                if (float.Parse(remainTime) <= 0)
                {
                    ShowObj.SetActive(false);
                }
                else
                {
                    ShowObj.SetActive(true);
                    buffTxt.text = remainTime;
                }
            }
        }
        else
        {
            ShowObj.SetActive(false);
        }
    }

    /// <summary>
    /// 获取倒计时额
    /// </summary>
    /// <param name="TimeTyp">1是返回HH:mm:ss格式，其他的是返回中文字符串</param>
    public static string GetNextDayCountTime(int TimeTyp = 0)
    {
        // Rebuilds the current local time from LocalServerTime and takes that day's midnight
        // through ToLocalTime. It moves that midnight back 8 hours and forward one day, then takes
        // the absolute gap from now. Only the hour, minute and second components are printed, so
        // any whole days in the gap are left out.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        DateTime dS = startTime.AddSeconds(GameDataManager.LocalServerTime);
        int year = dS.Year;
        int month = dS.Month;
        int day = dS.Day;
        DateTime startTimeTomorrow = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(year, month, day, 0, 0, 0));
        startTimeTomorrow = startTimeTomorrow.AddHours(-8);
        DateTime now = startTimeTomorrow.AddDays(1);
        TimeSpan tomorrow = new TimeSpan(now.Ticks);
        TimeSpan mornNow = new TimeSpan(dS.Ticks);

        TimeSpan ts1 = tomorrow.Subtract(mornNow).Duration();
        if (TimeTyp == 1)
        {
            dateDiff = ts1.Hours.ToString() + ":"
              + ts1.Minutes.ToString() + ":"
              + ts1.Seconds.ToString();
            // The unpadded "h:m:s" text is parsed as a time of day and reformatted with zero
            // padding, for example "5:3:9" becomes "05:03:09".
            dateDiff = Convert.ToDateTime(dateDiff).ToString("HH:mm:ss");
        }
        else
        {
            // Any TimeTyp other than 1 gives zero-padded parts with Chinese units.
            string hourstr = ts1.Hours < 10 ? "0" + ts1.Hours.ToString() : ts1.Hours.ToString();
            string minsestr = ts1.Minutes < 10 ? "0" + ts1.Minutes.ToString() : ts1.Minutes.ToString();
            string secstr = ts1.Seconds < 10 ? "0" + ts1.Seconds.ToString() : ts1.Seconds.ToString();
            dateDiff = hourstr + "小时" + minsestr + "分钟" + secstr + "秒";
        }
        return dateDiff;
    }
    /// <summary>
    /// Formats a count of seconds as HH:mm:ss with days folded into the hours, like
    /// GetShopShowStrTime but without Duration(); 3661 gives "01:01:01" and 90061 gives "25:01:01".
    /// </summary>
    public static string GetNextDayNewCoungTime(int ticks)
    {
        dateDiff = string.Empty;

        TimeSpan ts = new TimeSpan(0, 0, ticks);
        int hour = 0;
        if (ts.Days > 0)
        {
            hour = ts.Days * 24;
        }
        hour += ts.Hours;
        if (hour >= 10)
        {
            dateDiff = dateDiff + hour.ToString() + ":";
        }
        else
        {
            dateDiff = dateDiff + "0" + hour.ToString() + ":";
        }

        if (ts.Minutes >= 10)
        {
            dateDiff = dateDiff + ts.Minutes.ToString() + ":";
        }
        else
        {
            dateDiff = dateDiff + "0" + ts.Minutes.ToString() + ":";
        }

        if (ts.Seconds >= 10)
        {
            dateDiff = dateDiff + ts.Seconds.ToString();
        }
        else
        {
            dateDiff = dateDiff + "0" + ts.Seconds.ToString();
        }

        return dateDiff;
    }

    /// <summary>
    /// Runs the same midnight calculation as GetNextDayCountTime but returns the whole gap in
    /// seconds, days included, truncated to int.
    /// </summary>
    public static int GetNextDayNewCoungTime2(int TimeTyp)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        DateTime dS = startTime.AddSeconds(GameDataManager.LocalServerTime);
        int year = dS.Year;
        int month = dS.Month;
        int day = dS.Day;
        DateTime startTimeTomorrow = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(year, month, day, 0, 0, 0));
        startTimeTomorrow = startTimeTomorrow.AddHours(-8);
        DateTime now = startTimeTomorrow.AddDays(1);
        TimeSpan tomorrow = new TimeSpan(now.Ticks);
        TimeSpan mornNow = new TimeSpan(dS.Ticks);

        TimeSpan ts1 = tomorrow.Subtract(mornNow).Duration();
        return (int)ts1.TotalSeconds;
    }
    public static string GetTimeEndTwoTime(int _LastTime, out int TimeSecond)
    {

        // TimeSecond receives the raw remaining seconds even when zero or negative, and in that
        // case the text is "0". Otherwise the original timestamp is passed on, because
        // GetShowStrBetweenTwoTime does its own subtraction.
        TimeSecond = _LastTime - GameDataManager.LocalServerTime;
        if (TimeSecond <= 0)
        {
            return "0";
        }
        return GetShowStrBetweenTwoTime(_LastTime);

    }
    #region 字符串

    /// <summary>
    /// 分割字符串
    /// </summary>
    /// <param name="param">被分割的字符</param>
    /// <returns></returns>
    public static string[] ParseString(string param)
    {
        string[] _strParam;
        // Splits on '|' and keeps empty fields: "a||b" gives ["a","","b"] and an empty string
        // gives one empty element. A null param throws.
        _strParam = param.Split('|');
        return _strParam;
    }

    #endregion

    /// <summary>
    /// 得到两者之间的角度
    /// </summary>
    /// <param name="from_"></param>
    /// <param name="to_"></param>
    /// <returns></returns>
    public static float GetAngle_360(Vector2 from_, Vector2 to_)
    {

        // Returns the signed angle in degrees of the vector from to_ to from_, measured from the
        // +x axis, in the range -180..180. Acos gives 0..180 and the sign comes from the y
        // difference. Example: from (0,1) to (0,0) gives cos 0, acos π/2, so 90; from (0,-1) gives
        // -90.
        float x = from_.x - to_.x;
        float z = from_.y - to_.y;

        float x2 = Mathf.Pow(from_.x - to_.x, 2);
        float z2 = Mathf.Pow(from_.y - to_.y, 2);
        float d = Mathf.Sqrt(x2 + z2);
        float cos = x / d;
        float radina = Mathf.Acos(cos);
        // Same as radina * 180 / π, a conversion from radians to degrees.
        float angle = 180 / (Mathf.PI / radina);
        if (z < 0)
        {
            angle = -angle;
        }
        else if (z == 0 && x < 0)
        {
            // A point straight along -x already gives acos(-1) = π; this branch sets 180 directly.
            angle = 180;
        }

        return angle;
    }

    public static Vector3 AreaRandomVec(Vector3 center, float radius)
    {
        // The distance is drawn uniformly from 0..radius. The integer overload of Random.Range
        // gives whole-degree angles 0..359. The point lies on the horizontal x/z plane at the
        // centre's y.
        float ran = UnityEngine.Random.Range(0.0f, radius);//圆心半径
        float angle = UnityEngine.Random.Range(0, 360);

        float randomx = Mathf.Cos(angle * Mathf.Deg2Rad) * ran;
        float randomy = Mathf.Sin(angle * Mathf.Deg2Rad) * ran;
        return new Vector3(center.x + randomx, center.y, center.z + randomy);
    }

    public static void SetGray(Image image)
    {
        // Replaces the whole colour with red 0, green 1, blue 1 and alpha 1.
        image.color = new Color(0, 1, 1);
    }
    /// <summary>
    /// 获取相差时间量
    /// </summary>
    /// <param name="dateStart"></param>
    /// <param name="dateEnd"></param>
    /// <returns></returns>
    public static int DateDiff(DateTime dateStart, DateTime dateEnd)
    {
        // Both dates are cut to their date part through a string round trip, so only calendar days
        // count: 23:59 to 00:01 the next day gives 1, and an earlier end gives a negative number.
        DateTime d1 = Convert.ToDateTime(dateStart.ToString("yyyy-MM-dd"));
        DateTime d2 = Convert.ToDateTime(dateEnd.ToString("yyyy-MM-dd"));
        TimeSpan d3 = d2.Subtract(d1);
        return d3.Days;
    }

    /// <summary>
    /// 世界坐标是否在屏幕内
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="adjust"></param>
    /// <returns></returns>
    public static bool IsWorldPointInScreen(Vector3 worldPos, out Vector2 targetPos, float adjust = 0)
    {
        // Projects with Camera.main; targetPos is always set, even when the method returns false.
        Vector2 pos = Camera.main.WorldToScreenPoint(worldPos);
        targetPos= pos;
        // adjust widens the screen rectangle by that many pixels on every side; for example adjust
        // 50 accepts x from -50 to Screen.width + 50.
        if (pos.x >= -adjust && pos.x <= Screen.width + adjust && pos.y >= -adjust && pos.y <= Screen.height + adjust) 
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获得随机字符串
    /// </summary>
    /// <param name="iLength"></param>
    /// <returns></returns>
    public static string GetRandomString(int iLength)
    {
        // Each character is drawn from 36 uppercase letters and digits using UnityEngine.Random; a
        // length of zero or less returns an empty string.
        string sTemp = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < iLength; i++)
        {
            builder.Append(sTemp.Substring(UnityEngine.Random.Range(0, sTemp.Length), 1));
        }
        return builder.ToString();
    }

    public static string GetRandomString2(int iLength)
    {
        // Same as GetRandomString, but with digits only.
        string sTemp = "0123456789";
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < iLength; i++)
        {
            builder.Append(sTemp.Substring(UnityEngine.Random.Range(0, sTemp.Length), 1));
        }
        return builder.ToString();
    }



    /// <summary>
    /// Takes an int of seconds since 1970-01-01 and returns it as local time, using the same epoch
    /// shift as GetDateTime.
    /// </summary>
    public static DateTime ConvertStringToDateTime(int timeStamp)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        DateTime dt = startTime.AddSeconds(timeStamp);
        return dt;
    }
    #region 常用方法
    /// <summary>
    /// 十六进制字符串(RRGGBBAA，不带#号)转Color
    /// </summary>
    public static Color HexToColor(string hex)
    {
        // Needs at least eight hex characters in RRGGBBAA order; shorter input throws in
        // Substring, and a leading '#' makes byte.Parse throw. Characters after the eighth are
        // ignored. Example: "FF800080" gives (1, 0.502, 0, 0.502), since 0x80 = 128 and 128/255 ≈
        // 0.502.
        string s = hex.Substring(0, 2), a = hex.Substring(2, 2), b = hex.Substring(4, 2), c = hex.Substring(6, 2);
        byte r, g, bb, aa;
        r = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
        g = byte.Parse(a, System.Globalization.NumberStyles.HexNumber);
        bb = byte.Parse(b, System.Globalization.NumberStyles.HexNumber);
        aa = byte.Parse(c, System.Globalization.NumberStyles.HexNumber);
        float red = (float)r / 255.0F, green = (float)g / 255.0F, blue = (float)bb / 255.0f, alpha = (float)aa / 255.0f;
        return new Color(red, green, blue, alpha);
    }


    #endregion

    /// <summary>
    /// 判断UI是否被点击
    /// </summary>
    /// <returns></returns>
    public static bool IsPointerOverUIObject()
    {
        // With no active EventSystem it reports false instead of throwing.
        if (UnityEngine.EventSystems.EventSystem.current == null)
            return false;
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y);
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        // Raycasts the current mouse position through all raycasters; any hit, whether or not it
        // handles clicks, counts as over UI.
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// <summary>
    /// Guide text for steps 1–3; any other step returns an empty string.
    /// </summary>
    public static string GetNewGuideString(int _step)
    {
        string str = string.Empty;
        switch (_step)
        {
            case 1:
                if (GameDataManager.SystemLanguage =="Chinese")
                {
                    str = "滑动屏幕即可移动蓄力，松开释放技能";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Press and hold to move and charge, release to attack";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "滑動荧幕即可移動蓄力，鬆開釋放技能";
                }
                else
                {
                    str = "滑动屏幕即可移动蓄力，松开释放技能";
                }
                break;
            case 2:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "点击屏幕进行攻击";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Press and release to attack";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "點擊荧幕進行攻擊";
                }
                else
                {
                    str = "点击屏幕进行攻击";
                }
                break;
            case 3:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "快速滑动屏幕进行闪躲位移";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Slide to use special ability";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "快速滑動荧幕進行閃躲位移";
                }
                else
                {
                    str = "快速滑动屏幕进行闪躲位移";
                }
                break;
        }
        return str;
    }

    /// <summary>
    /// Same language choice as GetNewGuideString, for steps 1–6, with rich-text colour tags; other
    /// steps return an empty string.
    /// </summary>
    public static string GetMovieGuideString(int _step)
    {
        string str = string.Empty;
        switch (_step)
        {
            case 1:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "滑动屏幕即可<color=#45F7FF>移动蓄力</color>，松开释放<color=#15FF4F>技能</color>";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Press and hold to <color=#45F7FF>move and charge</color>, release to <color=#15FF4F>attack</color>";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "滑動荧幕即可<color=#45F7FF>移動蓄力</color>，鬆開釋放<color=#15FF4F>技能</color>";
                }
                else
                {
                    str = "滑动屏幕即可<color=#45F7FF>移动蓄力</color>，松开释放<color=#15FF4F>技能</color>";
                }
                break;
            case 2:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "击败敌人可<color=#15FF4F>提升等级</color>";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Defeat enemy to <color=#15FF4F>level up</color>";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "擊敗敵人可<color=#15FF4F>提升等級</color>";
                }
                else
                {
                    str = "击败敌人可<color=#15FF4F>提升等级</color>";
                }
                break;
            case 3:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "地面过热，<color=#15FF4F>即将塌陷</color>";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "The ground is about to <color=#15FF4F>collapse</color>";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "地面過熱，<color=#15FF4F>即將塌陷</color>";
                }
                else
                {
                    str = "地面过热，<color=#15FF4F>即将塌陷</color>";
                }
                break;
            case 4:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "<color=#45F7FF>坠入岩浆</color>会造成<color=#15FF4F>大量伤害</color>";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Staying in lava will cause <color=#15FF4F>damage over time</color>";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "<color=#45F7FF>墜入岩浆</color>会造成<color=#15FF4F>大量伤害</color>";
                }
                else
                {
                    str = "<color=#45F7FF>坠入岩浆</color>会造成<color=#15FF4F>大量伤害</color>";
                }
                break;
            case 5:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "快速滑动屏幕进行<color=#15FF4F>闪躲位移</color>";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "Slide to use <color=#15FF4F>movement ability</color>";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "快速滑動荧幕進行<color=#15FF4F>閃躲位移</color>";
                }
                else
                {
                    str = "快速滑动屏幕进行<color=#15FF4F>闪躲位移</color>";
                }
                break;
            case 6:
                if (GameDataManager.SystemLanguage == "Chinese")
                {
                    str = "<color=#45F7FF>闪避位移</color>需要消耗<color=#15FF4F>能量</color>才能使用";
                }
                else if (GameDataManager.SystemLanguage == "English")
                {
                    str = "<color=#45F7FF>Movement ability</color> requires <color=#15FF4F>energy</color> to activate";
                }
                else if (GameDataManager.SystemLanguage == "Chinese2")
                {
                    str = "<color=#45F7FF>閃避位移</color>需要消耗<color=#15FF4F>能量</color>才能使用";
                }
                else
                {
                    str = "<color=#45F7FF>闪避位移</color>需要消耗<color=#15FF4F>能量</color>才能使用";
                }
                break;
        }
        return str;
    }

    /// <summary>
    /// Subscription terms text chosen by language, with simplified Chinese for unknown languages.
    /// </summary>
    public static string GetVIPDescString()
    {
        string str = string.Empty;
        if (GameDataManager.SystemLanguage == "Chinese")
        {
            str = "本次购买为自动更新订阅，确认后从GooglePlay账号支付。订阅后3日免费，之后将自动续费，如果您没有在续订日期至少24小时前取消，订阅会自动更新至下周。退订时请在GooglePlay账号设置中操作。";

        }
        else if (GameDataManager.SystemLanguage == "English")
        {
            str = "This is an Auto-renewable subscription, payment is charged to GooglePlay account at confirmation. We offer to each of its account holder the possibility to select a weekly subscription after a three-day(3) free trial period. Account will be charged for renewal within 24 - hours prior to the end of the current period. Following the Free Trial Period, the Account Holder will continue to have access to the Subscribed Services upon confirmation of purchase and after payment is charged to the Account Holder's personal GooglePlay Account. The Subscribed Service will unlock certain game items for the Account Holder as well as remove all ads. The Account Holder agrees that the Price with respect to the Subscribed Services is final and will not be subject to refund.";
        }
        else if (GameDataManager.SystemLanguage == "Chinese2")
        {
            str = "本次購買為自動更新訂閱，確認後從GooglePlay帳號支付。訂閱後3日免費，之後將自動續費，如果您沒有在續訂日期至少24小時前取消，訂閱會自動更新至下周。退訂時請在GooglePlay帳號設定中操作。";
        }
        else
        {
            str = "本次购买为自动更新订阅，确认后从GooglePlay账号支付。订阅后3日免费，之后将自动续费，如果您没有在续订日期至少24小时前取消，订阅会自动更新至下周。退订时请在GooglePlay账号设置中操作。";
        }
        return str;
    }

    /// <summary>
    /// playerName is inserted into rich text without escaping, so tags inside the name take effect.
    /// </summary>
    public static string GetTipsConfirmation3(string playerName)
    {
        string str = string.Empty;
        if (GameDataManager.SystemLanguage == "Chinese")
        {
            str = "检测到<color=red>" + playerName + "</color>的云端数据，是否进行覆盖？\n" + "<color=yellow>注意：当前记录将会被覆盖。</color>";
        }
        else if (GameDataManager.SystemLanguage == "English")
        {
            str = "Do you want to load <color=red>" + playerName + "</color>'s progress? \n" + "<color=yellow>Warning: progress in the current game will be lost.</color>";
        }
        else if (GameDataManager.SystemLanguage == "Chinese2")
        {
            str = "檢測到<color=red>" + playerName + "</color>的雲端數據，是否進行覆蓋？\n" + "<color=yellow>注意：當前記錄將會被覆蓋。</color>";
        }
        else
        {
            str = "检测到<color=red>" + playerName + "</color>的云端数据，是否进行覆盖？\n" + "<color=yellow>注意：当前记录将会被覆盖。</color>";
        }
        return str;
    }

    /// <summary>
    /// Fixed rich-text tip with a white label, chosen by language.
    /// </summary>
    public static string GetBattleTips_1()
    {
        string str = string.Empty;
        if (GameDataManager.SystemLanguage == "Chinese")
        {
            str = "<color=#FFFFFF>攻略：</color>努力存活到最后一个！";
        }
        else if (GameDataManager.SystemLanguage == "English")
        {
            str = "<color=#FFFFFF>Tips: </color>Survive to the end!";
        }
        else if (GameDataManager.SystemLanguage == "Chinese2")
        {
            str = "<color=#FFFFFF>攻略：</color>努力存活到最後一個！";
        }
        else
        {
            str = "<color=#FFFFFF>攻略：</color>努力存活到最后一个！";
        }
        return str;
    }

    /// <summary>
    /// Fixed rich-text tip about scoring, chosen by language.
    /// </summary>
    public static string GetBattleTips_2()
    {
        string str = string.Empty;
        if (GameDataManager.SystemLanguage == "Chinese")
        {
            str = "<color=#FFFFFF>攻略：</color>击败敌人根据敌人星级获得积分，最多7分，对战结束时积分最高者获胜。";
        }
        else if (GameDataManager.SystemLanguage == "English")
        {
            str = "<color=#FFFFFF>Tips: </color>Slay enemies to gain points according to enemies' stars, max 7 points. The player with most points when the clock runs out wins.";
        }
        else if (GameDataManager.SystemLanguage == "Chinese2")
        {
            str = "<color=#FFFFFF>攻略：</color>擊敗敵人根據敵人星級獲得積分，最多7分，對戰結束時積分最高者獲勝。";
        }
        else
        {
            str = "<color=#FFFFFF>攻略：</color>击败敌人根据敌人星级获得积分，最多7分，对战结束时积分最高者获胜。";
        }
        return str;
    }

    public static string md5Sign = "YOUR_SIGN_KEY";


    /// <summary>
    /// Hashes the UTF-8 bytes with MD5 and returns 32 uppercase hex characters, two per byte
    /// through "X2"; a null str throws.
    /// </summary>
    public static string UserMd5(string str)
    {
        string chartext;
        chartext = str;//这里是要加密的字符串
        StringBuilder sb = new StringBuilder();

        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] tot = md5.ComputeHash(Encoding.UTF8.GetBytes(chartext));

        for (int i = 0; i < tot.Length; i++)
        {
            sb.Append(tot[i].ToString("X2"));
        }
        return sb.ToString();
    }

    /// <summary>
    /// A coroutine that must be started with StartCoroutine. It sends postData with the given
    /// headers, which must not be null, and a 5-second timeout. The callback receives the body only
    /// for HTTP 200 with non-empty text.
    /// </summary>
    public static IEnumerator Post(string url,
   byte[] postData,
  Dictionary<string, string> headers, Action<string> _ac)
    {
        UnityWebRequest _www = new UnityWebRequest(url, "Post");
        _www.timeout = 5;
        _www.uploadHandler = new UploadHandlerRaw(postData);
        _www.downloadHandler = new DownloadHandlerBuffer();
        foreach (var item in headers)
        {
            _www.SetRequestHeader(item.Key, item.Value);
        }

        // Suspends until the request finishes or times out.
        yield return _www.Send();

        // On error it logs and waits one frame, then falls through to the same response-code check
        // below.
        if (_www.isError)
        {
            DebugGame.LogError(_www.error);
            yield return null;
        }

        if (_ac != null)
        {
            DebugGame.LogWarning(_www.responseCode);
            DebugGame.LogWarning(_www.downloadHandler.text);

            if (_www.responseCode == 200 && !string.IsNullOrEmpty(_www.downloadHandler.text))
            {
                _ac(_www.downloadHandler.text);
            }
        }

        yield break;
    }

}
