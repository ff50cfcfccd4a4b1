using UnityEngine;

public class SkillPerfAreaBase : SkillPerfBase
{
    public SkillPerfAreaBase(SubSkillBase subSkill) : base(subSkill)
    {
    }

    public override void SkillFinish(bool FinishByHit)
    {
        _subSkill.Notify.CleanUp();
        for (int i = 0, imax = _subSkill.List.Length; i < imax; i++)
        {
            if (_subSkill.List[i].TriggerState != SkillTrigger.TriggerState.End)
            {
                _subSkill.List[i].End();
            }
        }
        (_subSkill as SubSkill_Area).RecycleFx();
        RuneSkillData data=SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(_subSkill.MainSkillId);
        // Rune skills are unsilenced at the end only when this skill locked them, the caster
        // has no silence state of its own and is the local player.
        if (data.LockSkill() && _subSkill.Ctrl.playerStateNum[(int)PlayerState.Silent] == 0 && PlayerButtonEventReg.instance != null
            && PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl)
        {
            PlayerButtonEventReg.instance.SilenceAllRuneSkill(false, string.Empty);
        }
    }
}
