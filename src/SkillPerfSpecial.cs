/*
 * Finish that runs the default cleanup, then removes the buffs granted at skill start. For a
 * locked skill on the local player, it also calls SilenceAllRuneSkill on the button registry.
 */
using SkillTrigger;
using UnityEngine;
public class SkillPerfSpecial : SkillPerfBase
{
    public SkillPerfSpecial(SubSkillBase subSkill) : base(subSkill)
    {

    }
    public override void SkillFinish(bool FinishByHit)
    {
        base.SkillFinish(FinishByHit);

        RuneSkillData rDt = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(_subSkill.MainSkillId);
        if (rDt.StartBuffList != null)
        {
            int buffLenght = rDt.StartBuffList.Length;

            for (int i = 0; i < buffLenght; i++)
            {
                // Buff ids are skillId, an underscore and the numeric effectType; for example,
                // skill 1001 with effectType 3 gives "1001_3".
                _subSkill.Ctrl.BuffManager.RemoveBuffById(rDt.StartBuffList[i].skillId + "_" + (int)rDt.StartBuffList[i].effectType);
            }
        }


        if (rDt.LockSkill() && _subSkill.Ctrl.playerStateNum[9] == 0 && PlayerButtonEventReg.instance != null
            && PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl)
        {
            PlayerButtonEventReg.instance.SilenceAllRuneSkill();
        }
    }
}
