/*
 * Keeps the hero table from the "Hero_List" asset and answers lookups by itemId, localized name
 * queries and random picks. Add appends parsed rows and may start the login refresh described on
 * it, and InitLogout empties the list. RefHero rows share the VirtualCurrencyPrices type with
 * other tables here.
 */
using IO.Operations;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefHeroList : BaseRefDataSingleton<RefHeroList>
{
    public List<RefHero> refList = new List<RefHero>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Hero_List";
        }
    }

    /// <summary>
    /// After appending, starts the login refresh only once both this table and the weapon table
    /// have entries. Whichever of the two loads last triggers it. Any exception, including one
    /// thrown by the refresh, is caught and logged.
    /// </summary>
    protected override void Add(string dt)
    {
        try
        {
            RefHero[] refHeroArray = JsonConvert.DeserializeObject<RefHero[]>(dt);
            this.refList.AddRange(refHeroArray);

            // Counts are checked instead of a one-time flag, so each later Add to this table
            // repeats the refresh while the weapon table is non-empty.
            if (refList.Count > 0 && BaseRefDataSingleton<RefWeaponList>.Instance.refList.Count > 0)
                MgrGameDataLogin.Instance.OnRefreshLogin();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
        }
    }

    /// <summary>
    /// Linear search that returns the first row with a matching itemId, or null.
    /// </summary>
    public RefHero GetRefHeroByHeroId(int _HeroId)
    {
        for (int index = 0; index < this.refList.Count; ++index)
        {
            if (this.refList[index].itemId == _HeroId)
                return this.refList[index];
        }

        return null;
    }

    /// <summary>
    /// Finds the hero by itemId and returns an empty string if it is absent. Otherwise it picks a
    /// field by GameDataManager.SystemLanguage: "English" reads description, "Chinese2" reads
    /// chinese2, and "Chinese" or any other value reads displayName.
    /// </summary>
    public string GetRefHeroNameByHeroId(int _heroId)
    {
        string heroName = string.Empty;
        RefHero hero = null;
        for (int index = 0; index < this.refList.Count; ++index)
        {
            if (this.refList[index].itemId == _heroId)
            {
                hero = this.refList[index];
                break;
            }
        }

        if (hero == null)
            return heroName;

        if(GameDataManager.SystemLanguage == "Chinese")
        {
            heroName = hero.displayName;
        }
        else if(GameDataManager.SystemLanguage == "English")
        {
            heroName = hero.description;
        }
        else if (GameDataManager.SystemLanguage == "Chinese2")
        {
            heroName = hero.chinese2;
        }
        else
        {
            heroName = hero.displayName;
        }
        return heroName;
    }

    /// <summary>
    /// Builds a new list of the non-null rows of refList in their original order. No reordering
    /// happens here, and changing the returned list does not alter refList.
    /// </summary>
    public List<RefHero> GetSortList2()
    {
        List<RefHero> result = new List<RefHero>();
        for (int j = 0; j < this.refList.Count; j++)
        {
            RefHero cur = this.refList[j];
            if (cur == null)
            {
                continue;
            }
            result.Add(cur);
        }
        return result;
    }

    private int GetSortNum(RefHero refHero)
    {
        int num = 1;
        return -num;
    }

    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes the upper bound, so the index runs from
    /// 0 to Count-1. An empty list makes the indexer throw.
    /// </summary>
    public RefHero GetRandomHero()
    {
        RefHero result = this.refList[UnityEngine.Random.Range(0, this.refList.Count)];
        return result;
    }
}

[System.Serializable]
public class RefHero
{
    public int itemId;
    public HeroType heroType;
    public VirtualCurrencyPrices virtualCurrencyPrices;
    public string heroIcon;
    public string skinIcon;
    public int SortNum;
    public string displayName;
    public string description;
    public string chinese2;
    public string heroMoveSkill;
    public int lockTaskId;
}
/// <summary>
/// One int per currency code, used by RefExpression, RefHeadIcon, RefHero and RefItem rows.
/// </summary>
public class VirtualCurrencyPrices
{
    public int CT;
    public int GD;
    public int TK;
    public int DT;
    public int KY;
}
