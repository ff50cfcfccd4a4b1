/*
 * Lottery table from the "Lottery_List" asset. Add parses RefLottery rows and appends them inside
 * a try block; if parsing throws, refList keeps its previous rows. InitLogout clears the list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefLotteryList : BaseRefDataSingleton<RefLotteryList>
{
    public List<RefLottery> refList = new List<RefLottery>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Lottery_List";
        }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefLottery[] refLotteryArray = JsonConvert.DeserializeObject<RefLottery[]>(dt);
            this.refList.AddRange(refLotteryArray);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Returns the first row whose itemId matches, or null.
    /// </summary>
    public RefLottery GetRefLotteryById(int _id)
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
/// Lottery row: display text, a reward string and an icon name.
/// </summary>
[System.Serializable]
public class RefLottery
{
    public int itemId;
    public string displayName;
    public string description;
    public string reward;
    public string iconName;
}
