/*
 * Holds buff trade entries parsed from JSON and finds one by ItemId; InitLogout empties the list
 * before a reload.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefBuffTradeList : BaseRefDataSingleton<RefBuffTradeList>
{

    public List<RefBuffTrade> refList = new List<RefBuffTrade>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "refBuffTradeList"; }
    }

    protected override void Add(string dt)
    {

        // No try/catch here, so a parse error propagates out of Add.
        RefBuffTrade[] list = JsonConvert.DeserializeObject<RefBuffTrade[]>(dt);
        refList.AddRange(list);
    }
    /// <summary>
    /// Matches ItemId, not Id, and returns the first match in load order, or null; the count is
    /// read once before the loop.
    /// </summary>
    public RefBuffTrade GetBuffById(int id)
    {
        RefBuffTrade temp = null;
        for (int i = 0, len = refList.Count; i < len; i++)
        {
            if (refList[i].ItemId == id)
            {
                temp = refList[i];
                break;
            }
        }
        return temp;
    }
}
/// <summary>
/// Public fields, filled by Json.NET from keys of the same name.
/// </summary>
[Serializable]
public class RefBuffTrade
{
    public int Id;
    public int ItemId;
    public string Name;
    public int Type;
    public int Count;
    public string Price;
    public string Desc;
    public string Icon;
}
