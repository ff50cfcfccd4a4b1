/*
 * Names the keys of a Photon room's custom properties and wraps each in typed extension methods on
 * Room. Getters read CustomProperties and cast straight to the expected type, so a key stored with
 * another type makes the cast throw. Setters send a one-entry Hashtable through
 * SetCustomProperties, which leaves the other keys untouched. A getter and its setter must agree
 * on the same key and value type.
 */
using ExitGames.Client.Photon;
using Newtonsoft.Json.Linq;
using Photon.Realtime;
using System.Collections.Generic;

public static class RoomDataExtensions
{
    public const byte TeamMax = (byte)5;
    public const byte TeamRoomMaxPlayer = (byte)15;// 组队房 房间上限

    /// <summary>
    /// The text of each constant matches its name and is used as the property key, so changing the
    /// text changes which entry every caller reads and writes.
    /// </summary>
    public const string RoomType = @"RoomType"; //房间类型
    public const string RoomLevel = @"RoomLevel"; //房间难度等级
    public const string RoomMap = @"RoomMap";                   //房间等级(对应地图名)
    public const string BossCreatedTimes = @"BossCreatedTimes"; // boss已经触发的次数。每次增加1。
    public const string NeedCreateRoomRobotNum = @"NeedCreateRoomRobotNum";
    public const string RoomLavaPlan = @"RoomLavaPlan";                 // 岩浆地图的计划。
    public const string StartCountDown = @"StartCountDown";             // 开始倒计时
    public const string WaitingTimeCount = @"WaitingTimeCount";
    public const string DeadCount = @"DeadCount";
    public const string CurAreaIndex = @"CurAreaIndex";
    public const string RoomStartTime = @"RoomStartTime";               // 成功进入开始房间的时间。
    public const string RoomMasterStep = @"RoomMasterStep";             // 房主目前的加载进度。

    public const string TeamID_Dic = @"TeamID_Dic";// 玩家的队ID
    public const string TeamPosID_Dic = @"TeamPosID_Dic";// 玩家的队内位置

    /// <summary>
    /// The three capture-time keys match the pattern used by GetCaptureFlagTime_Dic and
    /// SetCaptureFlagTime, which append the team id to "CaptureFlagTime_Dic_". Team ids 1 to 3 land
    /// on these names; other ids land on keys that have no constant.
    /// </summary>
    public const string CaptureFlagTime_Dic_1 = @"CaptureFlagTime_Dic_1";      //战旗占领时间

    public const string CaptureFlagTime_Dic_2 = @"CaptureFlagTime_Dic_2";      //战旗占领时间

    public const string CaptureFlagTime_Dic_3 = @"CaptureFlagTime_Dic_3";      //战旗占领时间

    public const string CaptureFlagBelongTo_Dic = @"CaptureFlagBelongTo_Dic";  //战旗所属队伍
    public const string TeamPassive_Dic = @"TeamPassive_Dic"; //队伍的临时被动
    public const string TeamFlagTimesCount_Dic = @"TeamFlagTimesCount_Dic"; //战旗每支队伍占领了多少次

    public const string VacantSeatTwo = @"VacantSeatTwo";       //两人组队的空缺座位
    public const string VacantSeatThree = @"VacantSeatThree";   //三人组队的空缺座位



    /// <summary>
    /// 获取房间的队伍的ID数组
    /// </summary>
    public static Dictionary<string, int> GetTeamID_Dic(this Room room)
    { return (Dictionary<string, int>)(room.CustomProperties[TeamID_Dic]); }

    public static Dictionary<int, int> GetTeamPosID_Dic(this Room room)
    { return (Dictionary<int, int>)(room.CustomProperties[TeamPosID_Dic]); }

    /// <summary>
    /// Builds the key from the team id, so team 2 reads CaptureFlagTime_Dic_2. The returned
    /// dictionary is the object held in the room properties, and edits to it are shared only by
    /// passing it to SetCaptureFlagTime.
    /// </summary>
    public static Dictionary<int, int> GetCaptureFlagTime_Dic(this Room room, int teamid)
    { return (Dictionary<int, int>)(room.CustomProperties["CaptureFlagTime_Dic_" + teamid]); }

    public static Dictionary<int, int> GetCaptureFlagBelongTo_Dic(this Room room)
    { return (Dictionary<int, int>)(room.CustomProperties[CaptureFlagBelongTo_Dic]); }

    public static Dictionary<int, int> GetTeamFlagTimesCount_Dic(this Room room)
    { return (Dictionary<int, int>)(room.CustomProperties[TeamFlagTimesCount_Dic]); }

    public static Dictionary<int, string> GetTeamPassive_Dic(this Room room)
    { return (Dictionary<int, string>)(room.CustomProperties[TeamPassive_Dic]); }

    /// <summary>
    /// Reads NeedCreateRoomRobotNum as an int, so it depends on the key already holding an int, as
    /// SetRoomRobotNum writes it.
    /// </summary>
    public static int GetRoomRobotNum(this Room room)
    {
        return (int)room.CustomProperties[NeedCreateRoomRobotNum];
    }
    public static void SetRoomRobotNum(this Room room, int robotNum)
    {
        room.SetCustomProperties(new Hashtable { { NeedCreateRoomRobotNum, robotNum } });
    }

    /// <summary>
    /// The lava plan is an int index stored under RoomLavaPlan. Neither method checks its range, so
    /// any int written is read back unchanged.
    /// </summary>
    public static int GetRoomLavaPlan(this Room room)
    {
        return (int)room.CustomProperties[RoomLavaPlan];
    }
    public static void SetRoomLavaPlan(this Room room, int planIndex)
    {
        room.SetCustomProperties(new Hashtable { { RoomLavaPlan, planIndex } });
    }
    public static int GetCurAreaIndex(this Room room)
    {
        return (int)room.CustomProperties[CurAreaIndex];
    }
    public static void SetCurAreaIndex(this Room room, int index)
    {
        room.SetCustomProperties(new Hashtable { { CurAreaIndex, index } });
    }

    public static void SetStartCountDown(this Room room, int second)
    {
        room.SetCustomProperties(new Hashtable { { StartCountDown, second } });
    }
    public static int GetStartCountDown(this Room room)
    {
        return (int)room.CustomProperties[StartCountDown];
    }

    public static void SetWaitingTime(this Room room, int second)
    {
        room.SetCustomProperties(new Hashtable { { WaitingTimeCount, second } });
    }
    public static int GetWaitingTime(this Room room)
    {
        return (int)room.CustomProperties[WaitingTimeCount];
    }

    /// <summary>
    /// Stores the whole map of dead counts under DeadCount as one property, replacing the previous
    /// map rather than merging entries.
    /// </summary>
    public static void SetModeDeadCount(this Room room, Dictionary<string, int> deadIdList)
    {
        room.SetCustomProperties(new Hashtable { { DeadCount, deadIdList } });
    }
    public static Dictionary<string, int> GetModeDeadCount(this Room room)
    {
        return (Dictionary<string, int>)room.CustomProperties[DeadCount];
    }

    public static string GetRoomMapName(this Room room)
    {
        return (string)room.CustomProperties[RoomMap];
    }
    public static void SetRoomMapName(this Room room, string mapName)
    {
        room.SetCustomProperties(new Hashtable { { RoomMap, mapName } });
    }
    public static int GetRoomStartTime(this Room room)
    {
        return (int)room.CustomProperties[RoomStartTime];
    }
    public static void SetRoomStartTime(this Room room, int _startTime)
    {
        room.SetCustomProperties(new Hashtable { { RoomStartTime, _startTime } });
    }
    public static int GetRoomMasterStep(this Room room)
    {
        return (int)room.CustomProperties[RoomMasterStep];
    }

    public static void SetRoomMasterStep(this Room room, int step)
    {
        room.SetCustomProperties(new Hashtable { { RoomMasterStep, step } });
    }

    /// <summary>
    /// GetJson and SetJson take any key, so they can read or write any property, including the
    /// named ones above. The value is cast to string.
    /// </summary>
    public static string GetJson(this Room room, string v_id)
    {
        return (string)room.CustomProperties[v_id];
    }
    public static void SetJson(this Room room, string v_id, string str)
    {
        room.SetCustomProperties(new Hashtable { { v_id, str } });
    }

    /// <summary>
    /// Uses the same key pattern as GetCaptureFlagTime_Dic, so team 3 writes CaptureFlagTime_Dic_3.
    /// </summary>
    public static void SetCaptureFlagTime(this Room room, int teamid, Dictionary<int, int> dic)
    {
        room.SetCustomProperties(new Hashtable { { "CaptureFlagTime_Dic_" + teamid, dic } });
    }

    public static void SetCaptureFlagBelongTo(this Room room, Dictionary<int, int> dic)
    {
        room.SetCustomProperties(new Hashtable { { CaptureFlagBelongTo_Dic, dic } });
    }

    public static void SetTeamPassiveDic(this Room room, Dictionary<int, string> dic)
    {
        room.SetCustomProperties(new Hashtable { { TeamPassive_Dic, dic } });
    }
    public static void SetTeamFlagTimesCount_Dic(this Room room, Dictionary<int, int> dic)
    {
        room.SetCustomProperties(new Hashtable { { TeamFlagTimesCount_Dic, dic } });
    }
    public static int GetRoomBossCreatedTimes(this Room room)
    {
        return (int)room.CustomProperties[BossCreatedTimes];
    }

    /// <summary>
    /// Writes the stored BossCreatedTimes plus one, so a stored 2 becomes 3 whatever value is
    /// passed in. The key must already hold an int.
    /// </summary>
    public static void SetRoomBossCreatedTimes(this Room room, int times)
    {
        room.SetCustomProperties(new Hashtable { { BossCreatedTimes, (int)room.CustomProperties[BossCreatedTimes] + 1 } });
    }
}
