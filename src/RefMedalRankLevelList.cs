/*
 * Rank level table from the "MedalRankLevel_List" asset. Add appends parsed rows to RefList inside
 * a try block; if parsing throws, the list is left as it was. GetDtByLevel finds a row.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefMedalRankLevelList : BaseRefDataSingleton<RefMedalRankLevelList>
{

    public List<RefMedalRankLevel> RefList = new List<RefMedalRankLevel>();

    public void InitLogout()
    {
        this.RefList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "MedalRankLevel_List";
        }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefMedalRankLevel[] refMedalRankLevelArray = JsonConvert.DeserializeObject<RefMedalRankLevel[]>(dt);
            this.RefList.AddRange(refMedalRankLevelArray);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Matches the rank argument against itemId and returns the first hit, or null. The count is
    /// read once before scanning.
    /// </summary>
    public RefMedalRankLevel GetDtByLevel(int rank)
    {
        int count = this.RefList.Count;
        for (int index = 0; index < count; ++index)
        {
            if (this.RefList[index].itemId == rank)
                return this.RefList[index];
        }
        return null;
    }
}

/// <summary>
/// Rank level row carrying battle pass experience, experience and a rewards string.
/// </summary>
public class RefMedalRankLevel {
	public int itemId;
	public string displayName;
	public string description;
	public int battlePassExp;
	public int exp;
    //奖励内容
	public string rewards;
}
