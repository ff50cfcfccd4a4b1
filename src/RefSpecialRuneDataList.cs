/*
 * Loads special rune rows from the SpecialRuneData asset and serves them by id. Add appends a
 * deserialized JSON array and silently ignores parse errors. GetDataByID returns a JSON round-trip
 * copy rather than the stored row, so callers can change the result without altering the cached
 * table.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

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
        // Copies the first row whose Id matches, or returns null when none does.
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
    /// Copies every serialized field of the rune data into a new instance.
    /// </summary>
    public SpecialRuneData CopyFrom(SpecialRuneData specialRune)
    {
        // Serializing and then deserializing builds a new object, so the copy shares no reference
        // with the stored row.
        SpecialRuneData specialRuneData = JsonConvert.DeserializeObject<SpecialRuneData>(JsonConvert.SerializeObject(specialRune));
        return specialRuneData;
    }
}
