/*
 * Medal table from the "Medal_List" asset with three lookups. One finds a medal by a rank value
 * within its startTK–endTK range, one by itemId, and one builds a flattened reward list over an
 * itemId range. Add appends parsed RefMedal rows, and InitLogout clears them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class RefMedalList : BaseRefDataSingleton<RefMedalList>
{
    public List<RefMedal> refList = new List<RefMedal>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Medal_List";
        }
    }

    protected override void Add(string dt)
    {
        RefMedal[] refMedalArray = JsonConvert.DeserializeObject<RefMedal[]>(dt);
        this.refList.AddRange(refMedalArray);
    }

    /// <summary>
    /// Both bounds are inclusive and the first matching medal wins, so overlapping ranges resolve
    /// to the earlier row. No match returns null.
    /// </summary>
    public RefMedal GetRefMedalByRankLvl(int _rankLvl)
    {
        foreach (RefMedal medal in this.refList)
        {
            if (medal.startTK <= _rankLvl && medal.endTK >= _rankLvl)
                return medal;
        }

        return null;
    }

    /// <summary>
    /// Compares the argument with itemId and returns the first match, or null.
    /// </summary>
    public RefMedal GetRefMedalByLvl(int _lvl)
    {
        foreach(RefMedal medal in this.refList)
        {
            if (medal.itemId == _lvl)
                return medal;
        }

        return null;
    }

    /// <summary>
    /// Includes medals with _minLvl &lt; itemId &lt;= _maxLvl and emits one RefMedalClass per
    /// ';'-separated piece. Normal rewards (isVip 0, runeData) come before VIP ones (isVip 1,
    /// vipRuneData). Example: range 2–4 covers itemIds 3 and 4, and medal 3 with rewards "a;b" and
    /// vipRewards "c" yields (3,a,0), (3,b,0) and (3,c,1).
    /// </summary>
    public List<RefMedalClass> GetRefMedalListByLvl(int _minLvl , int _maxLvl)
    {
        List<RefMedalClass> tempList = new List<RefMedalClass>();
        foreach(RefMedal medal in this.refList)
        {
            if (medal.itemId > _minLvl && medal.itemId <= _maxLvl)
            {
                
                if (!string.IsNullOrEmpty(medal.rewards))
                {
                    // String.Split keeps empty pieces, so a trailing ';' produces an entry with an
                    // empty rewards string.
                    string[] rewardTemp = medal.rewards.Split(';');
                    foreach(string temp in rewardTemp)
                    {
                        RefMedalClass refMedalTemp = new RefMedalClass();
                        refMedalTemp.itemId = medal.itemId;
                        refMedalTemp.rewards = temp;
                        refMedalTemp.isVip = 0;
                        refMedalTemp.runeData = medal.runeData;
                        tempList.Add(refMedalTemp);
                    }
                }
                if (!string.IsNullOrEmpty(medal.vipRewards))
                {
                    string[] vipRewardTemp = medal.vipRewards.Split(';');
                    foreach (string temp in vipRewardTemp)
                    {
                        RefMedalClass refMedalTemp = new RefMedalClass();
                        refMedalTemp.itemId = medal.itemId;
                        refMedalTemp.rewards = temp;
                        refMedalTemp.isVip = 1;
                        refMedalTemp.runeData = medal.vipRuneData;
                        tempList.Add(refMedalTemp);
                    }
                }
            }
        }
        return tempList;
    }
}

[System.Serializable]
public class RefMedal
{
    public int itemId;
    public string displayName;
    public string description;
    public int startTK;
    public int endTK;
    public string rewards;
    public string runeData;
    public string vipRewards;
    public string vipRuneData;
}
