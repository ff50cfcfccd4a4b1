/*
 * Active skill entity. Init loads its rune data, cooldown and range, and for the local player also
 * creates a pointer and subscribes to the pointer messages. Each UseSkill call parses a fresh
 * SkillMain from the rune data and casts it at the current step. Callers set the step with
 * SetSkillStep, put the skill on cooldown with GoToCD, then call CheckStep. Multi-step Special
 * skills only start cooling down after the last step.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SkillTrigger;
using UnityEngine;

public class SkillEntity : SkillEntityBase
{
    protected PointerBase _pointer;

    /// <summary>
    /// Index of the next step of a multi-step Special skill; 0 for ordinary skills.
    /// </summary>
    protected int _skillStep;

    /// <summary>
    /// Write-only. It stays null for entities without a skill button, and the cooldown display
    /// below is then skipped.
    /// </summary>
    protected SkillJsComponent _skillJs;
    public SkillJsComponent SkillJs
    {
        set { _skillJs = value; }
    }

    public PointerBase Pointer
    {
        get
        {
            return _pointer;
        }
    }
    public int SkillStep
    {
        get
        {
            return _skillStep;
        }
    }

    public override void Init(CharacterBaseCtrl ctrl, string skillId)
    {
        base.Init(ctrl, skillId);
        _runeSkillData = ParseSkillTxt.Instance.AddRuneSkillData(skillId);
        _cdTime = _runeSkillData.CD;

        _skillRange = _runeSkillData.Distance;

        // Pointer handlers are added only for the local player. Clear releases them under the same
        // test, so the two tests must stay in step.
        if (_ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            _pointer = ParseSkillTxt.Instance.GetPointer(_runeSkillData);
            _ctrl.Notify.add<string, Vector2>((ushort)FightMsg.MovePointer, MovePointer);
            _ctrl.Notify.add<string>((ushort)FightMsg.UpdatePointer, UpdatePointer);
            _ctrl.Notify.add<bool, string>((ushort)FightMsg.ActivePointer, ActivePointer);
        }

        // Every entity on this ctrl listens for UseSkillWithData. The handler does not filter by
        // id and casts with the data it is given, once: only the first active skill casts it.
        _ctrl.Notify.add<string, SkillTarget, RuneSkillData>((ushort)FightMsg.UseSkillTest, UseSkill);
    }

    private void ActivePointer(bool active, string skillId)
    {
        // Every entity on this controller receives the message, so only the one whose id matches
        // reacts.
        if (skillId != _runeSkillData.SkillId)
        {
            return;
        }

        if (active)
        {
            _pointer.Show();
        }
        else
        {
            _pointer.Hide();
        }
    }

    public void SetSkillStep(int step)
    {
        _skillStep = step;
    }

    public void CheckStep()
    {
        if (RuneskillData.SkillType == RuneSkillType.Special)
        {
            SpecialRuneData data = RuneskillData.ActionData as SpecialRuneData;
            // With MaxSkillStep 3, steps 0 to 2 are kept and step 3 wraps to 0.
            if (_skillStep >= data.MaxSkillStep)
            {
                _skillStep = 0;
            }
        }
        else
        {
            _skillStep = 0;
        }
    }

    public override void GoToCD(bool immediately = false)
    {
        // For a Special skill short of its last step, nothing changes here, so the next step is
        // usable at once. Passing immediately skips that check.
        if (!immediately && RuneskillData.SkillType == RuneSkillType.Special)
        {
            SpecialRuneData data = RuneskillData.ActionData as SpecialRuneData;
            if (_skillStep >= data.MaxSkillStep)
            {
                // This branch treats SkillCd as seconds: a CD of 10 with SkillCd 0.5 gives 9.5
                // seconds.
                _nextSkillTime = Time.time + _cdTime - _ctrl.TotalAddition.Add.SkillCd;
                if (_skillJs != null && _skillJs.skillClock != null)
                {
                    _skillJs.SetReuseTime(0, null);
                    _skillJs.skillClock.NeedShowClock(_cdTime - _ctrl.TotalAddition.Add.SkillCd, _ctrl.ppData.playerCoolCDRate,
                        delegate ()
                        {
                            _skillJs.Js.SetEnable(true);
                        });
                }

                if (_ctrl == PlayerCtrl.LocalPlayerInstance)
                {
                    // Only the local player's cooldowns trigger WhenSkillCD passives.
                    GameModeManager.Instance.GameMode.Notify.broadcast((ushort)FightMsg.CheckPassive, ConditionType.WhenSkillCD, new PassiveItemParam(null, new SkillTarget(Vector3.zero, Vector3.zero, "0", SkillTargetEnum.Self), "0", _ctrl.OwnerID));
                }
            }
        }
        else
        {
            // This branch treats SkillCd as a fraction of the CD: a CD of 10 with SkillCd 0.2
            // gives 8 seconds.
            _nextSkillTime = Time.time + _cdTime * (1f - _ctrl.TotalAddition.Add.SkillCd);
            if (_skillJs != null && _skillJs.skillClock != null)
            {
                _skillJs.SetReuseTime(0, null);
                _skillJs.skillClock.NeedShowClock(_cdTime - _ctrl.TotalAddition.Add.SkillCd, _ctrl.ppData.playerCoolCDRate,
                    delegate ()
                    {
                        _skillJs.Js.SetEnable(true);
                    });
            }

            if (_ctrl == PlayerCtrl.LocalPlayerInstance)
            {
                GameModeManager.Instance.GameMode.Notify.broadcast((ushort)FightMsg.CheckPassive, ConditionType.WhenSkillCD, new PassiveItemParam(null, new SkillTarget(Vector3.zero, Vector3.zero, "0", SkillTargetEnum.Self), "0", _ctrl.OwnerID));
            }
        }
    }

    public override void UseSkill(string atkId, SkillTarget target)
    {
        base.UseSkill(atkId, target);
        _state = SkillState.Execute;
        WeaponData weaponData = BaseRefDataSingleton<RefWeaponList>.Instance.GetDataBySkillId(_runeSkillData.SkillId);
        // Weapon skills apply the press time to the rune data only for the parse and reset it
        // afterwards, so later casts start from the base values.
        if (weaponData != null)
        {
            _runeSkillData.SetPropertyData(target.PressTime);
        }
        _skillMain = ParseRuneSkill.Instance.ParseRune(_ctrl.OwnerID, _runeSkillData);
        if (weaponData != null)
        {
            _runeSkillData.ResetPropertyData();
        }
        _skillMain.UseSkill(atkId, target, _skillStep);
    }

    public void UseSkill(string atkId, SkillTarget target, RuneSkillData runeSkillData)
    {
        if (_ctrl.SkillComponent.ActiveSkills[0] != this)
        {
            return;
        }
        _skillMain = ParseRuneSkill.Instance.ParseRune(_ctrl.OwnerID, runeSkillData);
        _skillMain.UseSkill(atkId, target, _skillStep);
    }

    public void StopSkill()
    {
        if (_skillMain != null)
        {
            _skillMain.StopSkill();
        }
        // Stopping always starts the seconds-based cooldown and returns to step 0.
        _nextSkillTime = Time.time + _cdTime - _ctrl.TotalAddition.Add.SkillCd;

        _skillStep = 0;
    }

    public void RefreshCd(float increaseCd)
    {
        // A positive value moves readiness earlier: a skill ready at 20, refreshed by 3, becomes
        // ready at 17.
        _nextSkillTime -= increaseCd;
    }

    public override void Clear()
    {
        if (_ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            _ctrl.Notify.release<string, Vector2>((ushort)FightMsg.MovePointer, MovePointer);
            _ctrl.Notify.release<string>((ushort)FightMsg.UpdatePointer, UpdatePointer);
            _ctrl.Notify.release<bool, string>((ushort)FightMsg.ActivePointer, ActivePointer);
        }

        _ctrl.Notify.release<string, SkillTarget, RuneSkillData>((ushort)FightMsg.UseSkillTest, UseSkill);
    }

    private void MovePointer(string skillId, Vector2 dir)
    {
        if (skillId == _runeSkillData.SkillId)
            Pointer.OnMove(dir);
    }

    private void UpdatePointer(string skillId)
    {
        if (skillId == _runeSkillData.SkillId)
            Pointer.OnUpdate();
    }

    public bool HasMultiStep()
    {
        // True while another step remains after the current one: with MaxSkillStep 3 it is true at
        // step 1 and false at step 2.
        if (_runeSkillData.SkillType == RuneSkillType.Special && (_skillStep + 1) < (_runeSkillData.ActionData as SpecialRuneData).MaxSkillStep)
        {
            return true;
        }
        return false;
    }
}
