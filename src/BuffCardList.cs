/*
 * Holds buff card entries parsed from JSON and finds one by itemId; InitLogout empties the list
 * before a reload.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefBuffCardList : BaseRefDataSingleton<RefBuffCardList>
{
    public List<RefBuffCard> refList = new List<RefBuffCard>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "BuffCard_List"; }
    }
    protected override void Add(string dt)
    {
        // There is no try/catch here, so a parse error propagates out of Add.
        RefBuffCard[] list = JsonConvert.DeserializeObject<RefBuffCard[]>(dt);
        refList.AddRange(list);
    }
    public RefBuffCard GetRefBuffCardInfoByID(int _id)
    {
        // Returns the first entry whose itemId equals _id, or null.
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].itemId == _id)
            {
                return refList[i];
            }
        }
        return null;
    }
}

/// <summary>
/// Public fields map directly to JSON keys of the same name.
/// </summary>
[System.Serializable]
public class RefBuffCard
{
    public int itemId;
    public string itemType;
    public string displayName;
    public string itemIcon;
    public string description;
    public int exchangePrice;
    public VirtualCurrencyPrices virtualCurrencyPrices;
    public int quality;
}
