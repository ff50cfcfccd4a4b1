/*
 * Loads area rune records from JSON into refList and looks them up by the Id inherited from
 * ActionRuneDataBase. Each AreaRune carries a range type, a contact mode, a start time and small
 * and large size values, all filled by its constructor while parsing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefAreaRuneList : BaseRefDataSingleton<RefAreaRuneList>
{
    /// <summary>
    /// Grows with each Add call; InitLogout empties it so a reload does not duplicate entries.
    /// </summary>
    public List<AreaRune> refList = new List<AreaRune>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "AreaRune"; }
    }
    protected override void Add(string dt)
    {
        try
        {
            // A parse failure is swallowed, so nothing from that payload is added and the caller
            // gets no signal.
            AreaRune[] list = JsonConvert.DeserializeObject<AreaRune[]>(dt);
            refList.AddRange(list);
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// 获取行为数据
    /// </summary>
    /// <param name="id">行为的id</param>
    public AreaRune GetDataByID(int id)
    {
        // Returns the first record with the given Id in load order, or null.
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].Id == id)
            {
                return refList[i];
            }
        }
        return null;
    }
}
[System.Serializable]
public class AreaRune : ActionRuneDataBase
{
    private int type;
    /// <summary>
    /// 范围技能类型
    /// </summary>
    public int Type
    {
        get { return type; }
        set { type = value; }
    }

    private float smallSize;
    /// <summary>
    /// 小范围的数值
    /// </summary>
    public float SmallSize
    {
        get { return smallSize; }
        set { smallSize = value; }
    }

    private float bigSize;
    /// <summary>
    /// 大范围的数值
    /// </summary>
    public float BigSize
    {
        get { return bigSize; }
        set { bigSize = value; }
    }
    private int areaType;
    /// <summary>
    /// 接触技能的方式
    /// </summary>
    public int AreaType
    {
        get { return areaType; }
        set { areaType = value; }
    }
    private float startTime;
    /// <summary>
    /// 开始技能的时间
    /// </summary>
    public float StartTime
    {
        get { return startTime; }
        set { startTime = value; }
    }
    /// <summary>
    /// Json.NET uses this constructor because no parameterless one exists, passing JSON values by
    /// parameter name; the actionType argument ends up in Type, and id is handed to the base
    /// constructor.
    /// </summary>
    public AreaRune(int id, int actionType, int AreaType, float startTime, float smallSize, float bigSize)
        : base(id)
    {
        type = actionType;
        this.areaType = AreaType;
        this.startTime = startTime;
        this.smallSize = smallSize;
        this.bigSize = bigSize;
    }
}
