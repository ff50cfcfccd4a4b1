/*
 * Loads task rows from the Task_List asset and finds them by id or by a type and condition pair.
 * Add swallows parse errors, so a bad asset leaves refList unchanged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class RefTaskList : BaseRefDataSingleton<RefTaskList>
{
    public List<RefTask> refList = new List<RefTask>();

    public void InitLogout()
    {
        this.refList.Clear();
    }


    protected override string AssetPath
    {
        get { return "Task_List"; }
    }

    protected override void Add(string dt)
    {
        try
        {
            RefTask[] ary = JsonConvert.DeserializeObject<RefTask[]>(dt);
            refList.AddRange(ary);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns the first row with a matching itemId, or null.
    /// </summary>
    public RefTask GetRefTaskInfoByID(int _id)
    {
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].itemId == _id)
            {
                return refList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns only the first row that matches both type and condition; when several rows share
    /// that pair, the plural method below returns them all.
    /// </summary>
    public RefTask GetRefTaskInfoByTypeAndCondition(int _taskType, int _taskCondition)
    {
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].type == _taskType && refList[i].condition == _taskCondition)
            {
                return refList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every match in list order and returns an empty list, not null, when none match.
    /// </summary>
    public List<RefTask> GetRefTaskInfosByTypeAndCondition(int _taskType, int _taskCondition)
    {
        List<RefTask> _retList = new List<RefTask>();
        for (int i = 0; i < refList.Count; i++)
        {
            var temp = refList[i];
            if (temp.type == _taskType && temp.condition == _taskCondition)
            {
                _retList.Add(temp);
            }
        }
        return _retList;
    }
}
