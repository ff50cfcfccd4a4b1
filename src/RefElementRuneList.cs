/*
 * Loads ElementRuneData records from JSON into refList and finds one by Id; InitLogout empties the
 * list before a reload, since Add appends.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefElementRuneList : BaseRefDataSingleton<RefElementRuneList>
{
    public List<ElementRuneData> refList = new List<ElementRuneData>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "ElementRune"; }
    }
    protected override void Add(string dt)
    {
        try
        {
            // A parse error is swallowed, leaving refList as it was.
            ElementRuneData[] list = JsonConvert.DeserializeObject<ElementRuneData[]>(dt);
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
    public ElementRuneData GetDataByID(int id)
    {
        // The first record with the given Id in load order wins; null if none matches.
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
