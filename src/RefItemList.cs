/*
 * Item table from the "Item_List" asset. Add deserializes RefItem rows and appends them to
 * refList, InitLogout clears the list, and GetRefItemByID searches it by itemId.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefItemList : BaseRefDataSingleton<RefItemList>
{
    public List<RefItem> refList = new List<RefItem>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Item_List";
        }
    }

    protected override void Add(string dt)
    {
        RefItem[] refItemArray = JsonConvert.DeserializeObject<RefItem[]>(dt);
        this.refList.AddRange(refItemArray);
    }

    /// <summary>
    /// Returns the first row whose itemId equals the argument, or null. The list count is re-read
    /// on each pass.
    /// </summary>
    public RefItem GetRefItemByID(int _id)
    {
        for (int index = 0; index < this.refList.Count; ++index)
        {
            if (this.refList[index].itemId == _id)
                return this.refList[index];
        }
        return null;
    }
}

/// <summary>
/// Item row: type string, display text, icon, exchange price, currency prices and quality.
/// </summary>
[System.Serializable]
public class RefItem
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
