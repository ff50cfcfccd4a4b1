/*
 * Loads weapon rows from the WeaponList asset and finds them by id or by skill id. After a
 * successful parse, Add broadcasts UIRefreshCommonHero, and it calls OnRefreshLogin once both this
 * list and RefHeroList hold rows. Any exception during that sequence is logged, not thrown, and
 * rows already appended stay in the list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class RefWeaponList : BaseRefDataSingleton<RefWeaponList>
{

    #region Data
    public List<WeaponData> refList = new List<WeaponData>();
    #endregion

    #region Logout
    public void InitLogout()
    {
        this.refList.Clear();
    }
    #endregion

    protected override string AssetPath
    {
        get { return "WeaponList"; }
    }

    protected override void Add(string dt)
    {
        try
        {
            WeaponData[] ary = JsonConvert.DeserializeObject<WeaponData[]>(dt);
            refList.AddRange(ary);
            MgrBroadCast.SendBroadCast(BroadCastType.UIRefreshCommonHero);
            // If RefHeroList is still empty at this point, this load skips the login refresh.
            if (refList.Count > 0 && BaseRefDataSingleton<RefHeroList>.Instance.refList.Count > 0)
            {
                // An exception thrown from the broadcast or the refresh is also caught and logged
                // below.
                MgrGameDataLogin.Instance.OnRefreshLogin();
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    /// <summary>
    /// 查找id对应的武器数据
    /// </summary>
    /// <returns></returns>
    public WeaponData GetDataByID(int id)
    {
        for (int i = refList.Count, j = 0; j < i; j++)
        {
            if (refList[j].Id == id)
            {
                return refList[j];
            }
        }
        return null;
    }

    /// <summary>
    /// Matches SkillId by exact, case-sensitive string equality; the first match wins, and null is
    /// returned when none is found.
    /// </summary>
    public WeaponData GetDataBySkillId(string skillId)
    {
        for (int i = refList.Count, j = 0; j < i; j++)
        {
            if (refList[j].SkillId.Equals(skillId))
            {
                return refList[j];
            }
        }
        return null;
    }

    /// <summary>
    /// The same scan as GetDataBySkillId, reduced to a yes or no.
    /// </summary>
    public bool IsWeapon(string skillId)
    {
        for (int i = refList.Count, j = 0; j < i; j++)
        {
            if (refList[j].SkillId.Equals(skillId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 返回商店中可展示的武器列表
    /// </summary>
    /// <returns></returns>
    public List<WeaponData> GetShopWeapinList()
    {
        // Builds a new list holding every loaded row in order. Callers may change the list without
        // touching refList, but the rows themselves are shared.
        List<WeaponData> retList = new List<WeaponData>();
        for (int i = refList.Count, j = 0; j < i; j++)
        {
            retList.Add(refList[j]);
        }
        return retList;
    }

}
