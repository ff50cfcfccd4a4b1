/*
 * Base for skill entities. It holds the owner, rune data, range, the current SkillMain and the
 * cooldown timing: GoToCD sets the next ready time and IsInCD compares it with Time.time.
 * Subclasses replace the initialization and casting.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SkillTrigger;
using UnityEngine;

public class SkillEntityBase
{
    protected SkillState _state = SkillState.None;

    /// <summary>
    /// 0 makes a new entity ready at once.
    /// </summary>
    protected float _nextSkillTime = 0f;
    public float NextSkillTime
    {
        get
        {
            return _nextSkillTime;
        }
    }

    protected float _cdTime = 3f;
    public float CDTime
    {
        get
        {
            return _cdTime;
        }
    }
    protected RuneSkillData _runeSkillData;
    public RuneSkillData RuneskillData
    {
        get
        {
            return _runeSkillData;
        }
    }

    protected float _skillRange;
    public float SkillRange { get { return _skillRange; } }

    protected SkillMain _skillMain;
    public SkillMain SkillMain
    {
        get
        {
            return _skillMain;
        }
    }

    protected CharacterBaseCtrl _ctrl;

    public virtual void Init(CharacterBaseCtrl ctrl, string skillId)
    {
        _ctrl = ctrl;
    }

    public virtual void GoToCD(bool immediately = false)
    {
        // The default CD of 3 with SkillCd 0.5 makes the skill ready 2.5 seconds later.
        _nextSkillTime = Time.time + _cdTime - _ctrl.TotalAddition.Add.SkillCd;
    }

    public virtual bool IsInCD()
    {
        // Reaching the exact time counts as ready.
        if (Time.time >= _nextSkillTime)
        {
            return false;
        }
        return true;
    }

    public virtual void UseSkill(string atkId, SkillTarget target)
    {
        _state = SkillState.Execute;
    }

    public virtual void OnUpdate()
    {
        switch (_state)
        {
            case SkillState.None:
                break;
            case SkillState.Ready:
                break;
            case SkillState.Execute:
                break;
            case SkillState.Finish:
                break;
        }
    }

    public virtual void Clear()
    {

    }
}
