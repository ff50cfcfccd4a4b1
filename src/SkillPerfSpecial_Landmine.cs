/*
 * Trap finish: on a miss it shows the pooled hit effect at the trap's place and returns it to the
 * pool after a timer. It then drops the trap's entry from the caster's skill component and runs
 * the special finish. After that, the buff removal and the lock check run again.
 */
using SkillTrigger;
using UnityEngine;

/// <summary>
/// 陷阱技能
/// </summary>
public class SkillPerfSpecial_Landmine : SkillPerfSpecial
{
    public SkillPerfSpecial_Landmine(SubSkillBase subSkill) : base(subSkill)
    {

    }

    /// <summary>
    /// 技能發動結束
    /// </summary>
    /// <param name="FinishByHit"></param>
    public override void SkillFinish(bool FinishByHit)
    {
        RuneSkillData rDt = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(_subSkill.MainSkillId);
        if (!FinishByHit)
        {
            // This runs before base.SkillFinish, so the trap effect's scale and position are read
            // before RecycleGo.
            GameObject fx = GamePool.instance.GetGO(rDt.RuneFxData.Hit, true);
            if (fx != null)
            {
                fx.transform.localScale = _subSkill.Fx.transform.localScale;
                fx.transform.position = _subSkill.Fx.transform.position;
                //特效1.5秒後收
                TimerSystem.Inst.AddTimer((int)(1.0 * 1000 + 0.5 * 1000), () =>
                {
                    // The timer length is 1500 units, which the note above gives as 1.5 seconds.
                    GamePool.instance.RecycleGO(fx.name, fx.transform);
                });
            }
        }
        
        _subSkill.Ctrl.SkillComponent.RemoveDic(_subSkill.MainSkillId);

        base.SkillFinish(FinishByHit);

        if (rDt.StartBuffList != null)
        {
            int buffLenght = rDt.StartBuffList.Length;

            for (int i = 0; i < buffLenght; i++)
            {
                _subSkill.Ctrl.BuffManager.RemoveBuffById(rDt.StartBuffList[i].skillId + "_" + (int)rDt.StartBuffList[i].effectType);
            }
        }


        // As in the base class, only the local player's buttons are unsilenced.
        if (rDt.LockSkill() && _subSkill.Ctrl.playerStateNum[9] == 0 && PlayerButtonEventReg.instance != null
            && PlayerCtrl.LocalPlayerInstance == _subSkill.Ctrl)
        {
            PlayerButtonEventReg.instance.SilenceAllRuneSkill();
        }

    }
}
