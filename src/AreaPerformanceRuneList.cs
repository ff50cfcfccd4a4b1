/*
 * Loads area performance rune records from JSON into refList and finds one by the Id it inherits
 * from PerformanceRuneDataBase.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefAreaPerformanceRuneList : BaseRefDataSingleton<RefAreaPerformanceRuneList>
{
    public List<AreaPerformanceRune> refList = new List<AreaPerformanceRune>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "AreaPerformance"; }
    }
    protected override void Add(string dt)
    {
        try
        {
            // If parsing throws, the exception is dropped and refList keeps its earlier contents.
            AreaPerformanceRune[] list = JsonConvert.DeserializeObject<AreaPerformanceRune[]>(dt);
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
    public AreaPerformanceRune GetDataByID(int id)
    {
        // Returns the first record in load order with the given Id, or null.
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
public class AreaPerformanceRune : PerformanceRuneDataBase
{

    public int Type;
    public float Duration;
    public int Count;

    /// <summary>
    /// With no parameterless constructor, Json.NET builds each record through this one, matching
    /// JSON keys to parameter names.
    /// </summary>
    public AreaPerformanceRune(int type, float duration, int count)
    {
        Type = type;
        Duration = duration;
        Count = count;
    }
}
