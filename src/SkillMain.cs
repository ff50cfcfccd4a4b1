/*
 * Groups a main skill's sub-skills into up to three step arrays. Init sets the first step, the id
 * and the passive flag; the second and third steps are attached through their setters. UseSkill
 * picks the array for step 1, 2 or 3, combines each sub-skill with the target and starts it for
 * the attacker; any other step does nothing. StopSkill sends StopSkill with false to every
 * sub-skill of all attached steps. SkillFinishSuccess sends true to the first step only.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillMain : SkillMain_Abs
{
    protected bool _passive;
    protected string _mainSkillId;
    protected bool _isInit;
    public bool Passive
    {
        get { return _passive; }
    }

    public override string MainSkillId
    {
        get { return _mainSkillId; }
    }

    public override bool IsInit
    {
        get { return _isInit; }
    }

    protected List<SubSkillBase> _skillList;
    public override List<SubSkillBase> SkillList
    {
        get { return _skillList; }
    }

    private SubSkillBase[] _skillFirsts;
    public SubSkillBase[] SkillFirsts
    {
        get { return _skillFirsts; }
    }

    private SubSkillBase[] _skillSeconds;
    private SubSkillBase[] _skillThirds;

    public void Init(string skillId, SubSkillBase[] skills, bool passive = false)
    {
        // Set true here and never reset in this class.
        _isInit = true;
        _mainSkillId = skillId;
        _skillFirsts = skills;
        _passive = passive;
    }

    public void SetSkillSecond(SubSkillBase[] skillSeconds)
    {
        _skillSeconds = skillSeconds;
    }

    public void SetSkillThird(SubSkillBase[] skillThirds)
    {
        _skillThirds = skillThirds;
    }

    public override void UseSkill(string atkId, SkillTarget skillTarget, int skillStep)
    {
        int max = 0;
        if (skillStep == 1)
        {
            max = _skillFirsts.Length;
            for (int i = 0; i < max; i++)
            {
                SubSkillBase item = _skillFirsts[i];
                // Combine runs before StartLogic, so each sub-skill starts with this cast's
                // target.
                item.Combine(skillTarget);
                item.StartLogic(atkId);
            }
        }
        else if (skillStep == 2)
        {
            max = _skillSeconds.Length;
            for (int i = 0; i < max; i++)
            {
                SubSkillBase item = _skillSeconds[i];
                item.Combine(skillTarget);
                item.StartLogic(atkId);
            }
        }
        else if (skillStep == 3)
        {
            max = _skillThirds.Length;
            for (int i = 0; i < max; i++)
            {
                SubSkillBase item = _skillThirds[i];
                item.Combine(skillTarget);
                item.StartLogic(atkId);
            }
        }
    }

    /// <summary>
    /// Walks the NextSubSkill tree depth-first, sending StopSkill with false to each child before
    /// recursing into it.
    /// </summary>
    private void StopChild(SubSkillBase skill)
    {
        if (skill.NextSubSkill != null)
        {
            for (int i = 0, imax = skill.NextSubSkill.Length; i < imax; i++)
            {
                skill.NextSubSkill[i].Notify.broadcast<bool>((ushort)FightMsg.StopSkill, false);
                StopChild(skill.NextSubSkill[i]);
            }
        }
    }
    //停止技能禁止后续技能释放
    public void StopSkill()
    {
        // Reads the first step without a null check. The second and third steps are checked
        // because their setters may never have run.
        int max = _skillFirsts.Length;
        for (int i = 0; i < max; i++)
        {
            _skillFirsts[i].Notify.broadcast<bool>((ushort)FightMsg.StopSkill, false);
        }
        if (_skillSeconds != null)
        {
            max = _skillSeconds.Length;
            for (int i = 0; i < max; i++)
            {
                _skillSeconds[i].Notify.broadcast<bool>((ushort)FightMsg.StopSkill, false);
            }
        }
        if (_skillThirds != null)
        {
            max = _skillThirds.Length;
            for (int i = 0; i < max; i++)
            {
                _skillThirds[i].Notify.broadcast<bool>((ushort)FightMsg.StopSkill, false);
            }
        }

    }
    //通知技能成功结束禁止后续技能
    public void SkillFinishSuccess()
    {
        int max = _skillFirsts.Length;
        for (int i = 0; i < max; i++)
        {
            _skillFirsts[i].Notify.broadcast<bool>((ushort)FightMsg.StopSkill, true);
        }
    }
}
