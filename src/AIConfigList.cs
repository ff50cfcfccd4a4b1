/*
 * Holds AI configurations parsed from JSON in refList and keeps a second working pool, AIList,
 * from which random picks are drawn without repeats. ResetAIConfig refills the pool from refList,
 * GetConfig removes and returns a random pool entry, and InitLogout empties both lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
public class AIConfigList : BaseRefDataSingleton<AIConfigList>
{

    public List<AIConfig> refList = new List<AIConfig>();

    /// <summary>
    /// Draw pool copied from refList; it shrinks by one on each GetConfig call.
    /// </summary>
    List<AIConfig> AIList = new List<AIConfig>();
    public void InitLogout()
    {
        refList.Clear();
        AIList.Clear();
    }
    protected override string AssetPath
    {
        get { return "AIConfig"; }
    }
    /// <summary>
    /// 重设机器人技能数量
    /// </summary>
    public void ResetAIConfig()
    {
        // Clearing first keeps the pool from holding the same config twice when a reset is
        // repeated.
        AIList.Clear();
        AIList.AddRange(refList);
    }
    /// <summary>
    /// 随机取出一个AI配置
    /// </summary>
    public AIConfig GetConfig()
    {
        // Requires a non-empty pool, so ResetAIConfig must have run; the int overload of
        // Random.Range excludes the upper bound, so with 3 entries index is 0, 1 or 2.
        int index = UnityEngine.Random.Range(0, AIList.Count);
        AIConfig item = AIList[index];
        AIList.RemoveAt(index);
        return item;
    }

    protected override void Add(string dt)
    {
        AIConfig[] list = JsonConvert.DeserializeObject<AIConfig[]>(dt);
        // Appends rather than replaces, so each Add call grows the table.
        refList.AddRange(list);
    }
    /// <summary>
    /// 获取行为数据
    /// </summary>
    /// <param name="id">AI的id</param>
    public AIConfig GetDataByID(int id)
    {
        // Linear scan in load order; the first matching ID wins, and null comes back when none
        // matches.
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].ID == id)
            {
                return refList[i];
            }
        }
        return null;
    }
}

public class AIConfig
{
    public int ID;
    public int Level;
    public string AIIds;
    public string Remark;
}
