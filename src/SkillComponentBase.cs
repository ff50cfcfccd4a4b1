/*
 * Base skill component that updates every skill entity each frame, looks skills up by id and
 * answers cooldown queries. Dic maps a skill id to a FIFO queue of sub-skills; AddDic enqueues and
 * RemoveDic drops the oldest entry. Dic is not created here, so a subclass must assign it before
 * these methods are called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 技能组件基类，管理技能释放入口
/// </summary>
public abstract class SkillComponentBase : SkillComponent_Abs
{
    protected string _curUseSkillId;
    public string CurUseSkillId
    {
        get { return _curUseSkillId; }
    }
    public Dictionary<string, Queue<SubSkillBase>> Dic;

    public override void OnUpdate()
    {
        if (_skills == null || _skills.Count == 0)
            return;
        for (int i = 0, imax = _skills.Count; i < imax; i++)
        {
            _skills[i].OnUpdate();
        }
    }

    public override SkillEntityBase GetSkillItemBySkillId(string id)
    {
        SkillEntityBase resItem = null;
        // Scans the whole list without breaking, so with duplicate ids the last match wins.
        // Returns null when nothing matches.
        foreach (var item in _skills)
        {
            if (item != null && item.RuneskillData.SkillId == id)
            {
                resItem = item;
            }
        }
        return resItem;
    }

    protected override void UseSkill(string skillId, SkillTarget skillTarget, int skillStep)
    {
        SkillEntityBase tmpSkillItem = GetSkillItemBySkillId(skillId);
        tmpSkillItem.GoToCD();		//进入CD
    }

    public override bool InSkillCD(string skillId)
    {
        var tmpSkillItem = GetSkillItemBySkillId(skillId);
        if (tmpSkillItem != null)
        {
            return tmpSkillItem.IsInCD();
        }
        // An unknown id reports true, so it is treated as unavailable.
        return true;
    }
    /// <summary>
    /// 添加队列
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="skill"></param>
    public void AddDic(string skillId, SubSkillBase skill)
    {
        if (Dic.ContainsKey(skillId))
        {
            Dic[skillId].Enqueue(skill);
        }
        else
        {
            Queue<SubSkillBase> dic = new Queue<SubSkillBase>();
            dic.Enqueue(skill);
            Dic.Add(skillId, dic);
        }
    }
    /// <summary>
    /// 当子技能移除时同步移除队列
    /// </summary>
    /// <param name="skillId"></param>
    public void RemoveDic(string skillId)
    {
        if (Dic.ContainsKey(skillId))
        {
            // Dequeue removes the oldest queued sub-skill, not a specific one. On an empty queue
            // for a known id it throws.
            var m = Dic[skillId].Dequeue();
        }
    }
}
