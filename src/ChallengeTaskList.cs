/*
 * Holds challenge task definitions parsed from JSON and finds one by itemId; InitLogout clears the
 * list so a reload does not append duplicates.
 */
using UnityEngine;


using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class RefChallengeTaskList : BaseRefDataSingleton<RefChallengeTaskList>
{
    public List<RefChallengeTask> refList = new List<RefChallengeTask>();
    public void InitLogout()
    {
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "ChallengeTask_List"; }
    }
    protected override void Add(string dt)
    {
        // No try/catch here, so a parse error propagates out of Add.
        RefChallengeTask[] list = JsonConvert.DeserializeObject<RefChallengeTask[]>(dt);
        refList.AddRange(list);
    }
    public RefChallengeTask GetTaskInfoByItemId(int _id)
    {
        // Returns the first task in load order whose itemId equals _id, or null.
        foreach (RefChallengeTask v in refList)
        {
            if (v.itemId == _id)
            {
                return v;
            }
        }
        return null;
    }
}

/// <summary>
/// Public fields map to JSON keys of the same name.
/// </summary>
[System.Serializable]
public class RefChallengeTask
{
    public int itemId;
    public string displayName;
    public string description;
    public int unLockCondition;
    public string rewards;
    public int open;
}
