/*
 * Holds per-day entries parsed from JSON into refList and finds the entry for a given day index.
 */
using UnityEngine;

using Newtonsoft.Json;
using System.Collections.Generic;

public class RefDayTaskList : BaseRefDataSingleton<RefDayTaskList>
{
    public List<RefDayTask> refList = new List<RefDayTask>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "DayGift_List"; }
    }
    protected override void Add(string dt)
    {
        RefDayTask[] list = JsonConvert.DeserializeObject<RefDayTask[]>(dt);
        refList.AddRange(list);
    }
    public RefDayTask GetDayTaskByDayIndex(int _dayIndex)
    {
        for (int i = 0; i < refList.Count; i++)
        {
            // The day index is compared with itemId, so each entry's itemId must equal its day
            // number; the first match wins, and null comes back if none matches.
            if (refList[i].itemId == _dayIndex)
            {
                return refList[i];
            }
        }
        return null;
    }
}
/// <summary>
/// Public fields, filled by Json.NET from keys of the same name.
/// </summary>
public class RefDayTask
{
    public int itemId;
    public string displayName;
    public string description;
    public int seconds;
}
