/*
 * Position table from the "Position_List" asset, keyed by hero and weapon. Add appends parsed
 * RefPosition rows and then broadcasts BroadCastType.UIRefreshCommonHero; if parsing throws, the
 * catch skips both.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefPositionList : BaseRefDataSingleton<RefPositionList>
{
    public List<RefPosition> refList = new List<RefPosition>();

    public void InitLogout()
    {
        this.refList.Clear();
    }

    protected override string AssetPath
    {
        get
        {
            return "Position_List";
        }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefPosition[] refPositionArray = JsonConvert.DeserializeObject<RefPosition[]>(dt);
            this.refList.AddRange(refPositionArray);
            MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshCommonHero);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Both the int heroId and weaponId must match; returns the first such row, or null.
    /// </summary>
    public RefPosition GetRefPositionByHeroIdAndWeaponId(int _heroId,int _weaponId)
    {
        foreach(RefPosition pos in this.refList)
        {
            if (pos.heroId == _heroId && pos.weaponId == _weaponId)
                return pos;
        }
        return null;
    }

    /// <summary>
    /// Matches the string heroId2 against a hero name instead of the int heroId, together with
    /// weaponId.
    /// </summary>
    public RefPosition GetRefPositionByHeroIdAndWeaponId_Fight(string _heroName, int _weaponId)
    {
        foreach (RefPosition pos in this.refList)
        {
            if (pos.heroId2 == _heroName && pos.weaponId == _weaponId)
                return pos;
        }
        return null;
    }
}
