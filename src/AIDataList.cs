/*
 * Loads AI behaviour records from a JSON array into refList and answers lookups either by record
 * Id or by the ActionParam1 string. Each Add call appends to the list rather than replacing it, so
 * InitLogout must clear it before the data is loaded again. Both lookups scan the list in load
 * order and return the first match, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class AIDataList : BaseRefDataSingleton<AIDataList>
{

    public List<AIData> refList = new List<AIData>();
    public void InitLogout()
    {
        // Empties the table so a later load starts from nothing instead of appending duplicates.
        refList.Clear();
    }
    protected override string AssetPath
    {
        get { return "AIData"; }
    }
    protected override void Add(string dt)
    {
        // Json.NET fills each record through its public property setters, matching JSON keys to
        // property names.
        AIData[] list = JsonConvert.DeserializeObject<AIData[]>(dt);
        refList.AddRange(list);
    }
    /// <summary>
    /// 获取行为数据
    /// </summary>
    /// <param name="id">行为的id</param>
    public AIData GetDataByID(int id)
    {
        // When two records share an Id, only the earlier loaded one can ever be returned.
        for (int i = 0; i < refList.Count; i++)
        {
            if (refList[i].Id == id)
            {
                return refList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 根据技能的id 获取配置表中技能的id
    /// </summary>
    /// <param name="skillId">技能的id</param>
    /// <returns></returns>
    public AIData GetSkillAIBySkillId(string skillId)
    {
        // Compares with string.Equals, so the match is exact and case-sensitive: "101" matches
        // "101" but not " 101". Every entry reached before a match needs a non-null ActionParam1,
        // because Equals is called on it; a null skillId simply never matches.
        for (int i = 0; i < refList.Count; i++)
        {
            AIData item = refList[i];
            if (item.ActionParam1.Equals(skillId))
            {
                return item;
            }
        }
        return null;
    }
}
/// <summary>
/// One behaviour record; each private field is reached only through its public property, which is
/// what Json.NET sets during loading.
/// </summary>
[System.Serializable]
public class AIData
{
    private int id;
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    private string name;
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    private int priority;
    public int Priority
    {
        get { return priority; }
        set { priority = value; }
    }
    private int conditional1;
    public int Conditional1
    {
        get { return conditional1; }
        set { conditional1 = value; }
    }
    private string con1Param;
    public string Con1Param
    {
        get { return con1Param; }
        set { con1Param = value; }
    }
    private int conditional2;
    public int Conditional2
    {
        get { return conditional2; }
        set { conditional2 = value; }
    }
    private string con2Param;
    public string Con2Param
    {
        get { return con2Param; }
        set { con2Param = value; }
    }
    private int probability;
    public int Probability
    {
        get { return probability; }
        set { probability = value; }
    }
    private int actionType;
    public int ActionType
    {
        get { return actionType; }
        set { actionType = value; }
    }
    private string actionParam1;
    public string ActionParam1
    {
        get { return actionParam1; }
        set { actionParam1 = value; }
    }
    private int interruptType;
    public int InterruptType
    {
        get { return interruptType; }
        set { interruptType = value; }
    }
    private string interruptParam;
    public string InterruptParam
    {
        get { return interruptParam; }
        set { interruptParam = value; }
    }
    private int interruptActionType;
    public int InterruptActionType
    {
        get { return interruptActionType; }
        set { interruptActionType = value; }
    }
    private string notes;
    public string Notes
    {
        get { return notes; }
        set { notes = value; }
    }
}
