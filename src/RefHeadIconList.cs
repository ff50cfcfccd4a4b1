/*
 * Player head icon table from the "HeadIcon_List" asset. Add appends parsed RefHeadIcon rows,
 * InitLogout clears them, and GetRefHeadIconInfoById finds a row by itemId.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefHeadIconList : BaseRefDataSingleton<RefHeadIconList>
{
    public List<RefHeadIcon> refList = new List<RefHeadIcon>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "HeadIcon_List";
        }
    }

    protected override void Add(string dt)
    {
        RefHeadIcon[] refHeadIconArray = JsonConvert.DeserializeObject<RefHeadIcon[]>(dt);
        this.refList.AddRange(refHeadIconArray);
    }

    /// <summary>
    /// Returns the first icon whose itemId matches; duplicates from repeated loads never reach
    /// callers. Returns null if nothing matches.
    /// </summary>
    public RefHeadIcon GetRefHeadIconInfoById(int _id)
    {
        foreach (RefHeadIcon icon in this.refList)
        {
            if (icon.itemId == _id)
                return icon;
        }

        return null;
    }
}

/// <summary>
/// Head icon row. Unlike RefGuildIcon it also carries an iconType string and currency prices.
/// </summary>
public class RefHeadIcon
{
    public int itemId;
    public string displayName;
    public string description;
    public string headIconName;
    public string iconType;
    public VirtualCurrencyPrices virtualCurrencyPrices;
    public int quality;
}
