/*
 * Light-jump finish: it removes the buffs listed in the rune's StartBuffList, then runs the flash
 * finish that relaunches follow-ups at the caster.
 */
using SkillTrigger;

/// <summary>
/// 輕靈跳躍 移除buff
/// </summary>
public class SkillPerfSpecial_LightJump : SkillPerfSpecial_Flash
{
    public SkillPerfSpecial_LightJump(SubSkillBase subSkill) : base(subSkill)
    {
    }

    /// <summary>
    /// 移除buff
    /// </summary>
    public override void SkillFinish(bool FinishByHit)
    {
        RuneSkillData rDt = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(_subSkill.MainSkillId);
        if (rDt.StartBuffList != null)
        {
            int buffLenght = rDt.StartBuffList.Length;

            for (int i = 0; i < buffLenght; i++)
            {
                _subSkill.Ctrl.BuffManager.RemoveBuffById(rDt.StartBuffList[i].skillId + "_" + (int)rDt.StartBuffList[i].effectType);
            }
        }
        // The flash finish runs after the buffs are removed, and it still ends triggers, starts
        // follow-ups and recycles.
        base.SkillFinish(FinishByHit);
    }

}
