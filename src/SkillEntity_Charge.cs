/*
 * Charge attack tied to the owner's weapon. Init looks up rune data under the weapon skill id plus
 * "_charge". When none exists, it builds a Special damage rune from fixed values, borrowing the
 * weapon's projectile, hit effects and sounds, and stores it in RuneSkillDic. UseSkill stops any
 * running SkillMain before casting a new one at step 1, and SkillSuccess finishes the cast and
 * releases it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SkillTrigger;
using UnityEngine;

public class SkillEntity_Charge : SkillEntityBase
{
    protected PointerBase _pointer;

    #region prop
    public PointerBase Pointer
    {
        get
        {
            return _pointer;
        }
    }
    #endregion

    public override void Init(CharacterBaseCtrl ctrl, string skillId)
    {
        base.Init(ctrl, skillId);

        // Requires a PlayerCtrl whose weapon skill has rune data. The skillId argument is not
        // used.
        RuneSkillData rsd = ParseSkillTxt.Instance.GetRuneSkillData((_ctrl as PlayerCtrl).WponComponent.WponData.SkillId);

        _runeSkillData = ParseSkillTxt.Instance.GetRuneSkillData(rsd.SkillId + "_charge");

        if (_runeSkillData == null)
        {
            _runeSkillData = new RuneSkillData();

            ElementRuneData ed = new ElementRuneData((int)ElementType.None, 0);

            BuffRuneData buff = new BuffRuneData();
            SpecialRuneData special = new SpecialRuneData(0, 0, 4f, 1, 6f, 8f);
            RuneFxData rfd = new RuneFxData(string.Empty, rsd.RuneFxData.Projectile, rsd.RuneFxData.Hit, 0, 0, "skill2", "0|0|0", 0, 1);
            rfd.FxSound = rsd.RuneFxData.FxSound;
            rfd.HitSound = rsd.RuneFxData.HitSound;
            PropertyRuneData prd = new PropertyRuneData();
            _runeSkillData = new RuneSkillData(rsd.SkillId + "_charge", ed, buff, RuneSkillType.Special, FunctionType.Damage, DamageType.Fixed,
                4f, 0.8f, special, null, rfd, prd, 1);
            _runeSkillData.Thrust = 8f;
            _runeSkillData.GetBuffList();

            ParseSkillTxt.Instance.RuneSkillDic.Add(rsd.SkillId + "_charge", _runeSkillData);
        }
        _cdTime = _runeSkillData.CD;

        if (_ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            _pointer = ParseSkillTxt.Instance.GetPointer(_runeSkillData);
            _ctrl.Notify.add<bool, string>((ushort)FightMsg.ActivePointer, ActivePointer);
        }
    }

    public override void UseSkill(string atkId, SkillTarget target)
    {
        base.UseSkill(atkId, target);// 设置状态为执行
        // Stopping the previous cast first keeps only one charge SkillMain running per entity.
        if (_skillMain != null)
        {
            _skillMain.StopSkill();
        }
        _skillMain = ParseRuneSkill.Instance.ParseRune(_ctrl.OwnerID, _runeSkillData);

        _skillMain.UseSkill(atkId, target, 1);
    }

    public void SkillSuccess()
    {
        if (_skillMain != null)
        {
            _skillMain.SkillFinishSuccess();
        }
        // Cleared so that a later UseSkill does not stop a cast that has already finished.
        _skillMain = null;
    }

    private void ActivePointer(bool active, string skillId)
    {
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

    public override void Clear()
    {
        base.Clear();
        // Mirrors Init: the pointer handler exists only for the local player.
        if (_ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            _ctrl.Notify.release<bool, string>((ushort)FightMsg.ActivePointer, ActivePointer);
        }
    }
}
