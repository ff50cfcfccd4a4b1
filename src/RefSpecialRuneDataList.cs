using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Singleton table of special rune data loaded from "SpecialRuneData"; entries are appended, so
/// InitLogout must run before a reload.
/// </summary>
public class RefSpecialRuneDataList : BaseRefDataSingleton<RefSpecialRuneDataList>
{

    #region Data
    /// <summary>
    /// 特殊符文数据
    /// </summary>
    public List<SpecialRuneData> refList = new List<SpecialRuneData>();
    #endregion

    #region Logout
    public void InitLogout()
    {
        this.refList.Clear();
    }
    #endregion

    protected override string AssetPath
    {
        get { return "SpecialRuneData"; }
    }

    /// <summary>
    /// Parse failures are swallowed and leave the list unchanged.
    /// </summary>
    protected override void Add(string dt)
    {
        try
        {
            SpecialRuneData[] ary = JsonConvert.DeserializeObject<SpecialRuneData[]>(dt);
            refList.AddRange(ary);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// 查找id对应的特殊符文数据
    /// </summary>
    /// <returns></returns>
    public SpecialRuneData GetDataByID(int id)
    {
        for (int i = refList.Count, j = 0; j < i; j++)
        {
            if (refList[j].Id == id)
            {
                return CopyFrom(refList[j]);
            }
        }
        return null;
    }


    /// <summary>
    /// Copies only id, type, duration and pointer fields; mutiple, step settings, CanStop and all
    /// buff fields revert to their defaults in the copy.
    /// </summary>
    public SpecialRuneData CopyFrom(SpecialRuneData specialRune)
    {
        SpecialRuneData specialRuneData = new SpecialRuneData(specialRune.Id, specialRune.Type, specialRune.Duration, specialRune.PointerType, specialRune.Pointer_SmallSize, specialRune.Pointer_CircleSize);
        return specialRuneData;
    }
}
