/*
 * Turns one rune's data into a SkillMain holding a single sub-skill. The sub-skill's id is the
 * skill id plus "_0", and its script is three lines in fixed order: start effect, Aim, then
 * HitTarget. It gets a SkillPerfAppoint performance and a target with zero position and rotation,
 * whose target type comes from the rune's effect data.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ParseRune_Appoint : ParseRuneBase
{
    public ParseRune_Appoint(){}

    public override SkillMain GetSkillMain(string ownerId, RuneSkillData runeSkillData)
    {
        _ownerId = ownerId;

        List<SubSkillBase> listSubSill = new List<SubSkillBase>();

        AppointAction aaDt = runeSkillData.ActionData as AppointAction;

        AppointPerformance apDt = runeSkillData.PerformanceData as AppointPerformance;

        string subSkillId = string.Empty;

        // SkillId "1001" gives the sub-skill id "1001_0".
        subSkillId = runeSkillData.SkillId + "_0";

        SubSkillBase sill_0 = new SubSkillBase();

        // The script string is built and passed to Init before the performance and target are
        // attached.
        sill_0.Init(runeSkillData.SkillId, subSkillId, GetSubSkillString(runeSkillData, 0));

        sill_0.SkillPerf = new SkillPerfAppoint(sill_0);

        // The constructor takes the rotation first, then the position; the target id is "0", the
        // type is cast from the effect data's integer, and rotation is absolute (relativeEuler
        // false).
        SkillTarget skillTarget = new SkillTarget(Vector3.zero, Vector3.zero, "0", (SkillTargetEnum)runeSkillData.RuneFxData.SkillTarget,false);

        sill_0.SetSkillTarget(skillTarget);

        listSubSill.Add(sill_0);

        SkillMain skillMain = new SkillMain();

        skillMain.Init(runeSkillData.SkillId, listSubSill.ToArray(),false);

        return skillMain;
    }

    public override string GetSubSkillString(RuneSkillData runeSkillData,int index, int shotCount = 1)
    {
        StringBuilder stringBuilder = new StringBuilder();

        //播放技能武器道具等特效
        ParseStartFx(stringBuilder, runeSkillData);
        //修改Action等...       
        ParseAction(stringBuilder, runeSkillData);
        //结算伤害
        ParseHitTarget(stringBuilder, runeSkillData);

        return stringBuilder.ToString();
    }

    protected override void ParseStartFx(StringBuilder strBuilder, RuneSkillData dt)
    {
        // Unlike the base version, this ends with the fixed values 1, 1, 0 and leaves out FxScale,
        // so Projectile "p" and Position 2 give "PlayStartFx(100, <delay>, , , , p, 2, 1, 1,
        // 0);\n".
        strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, 1, 0);\n");
    }

    protected override void ParseAction(StringBuilder stringBuilder, RuneSkillData dt)
    {
        // ActionData must be an AppointAction; otherwise the as-cast yields null and reading Type
        // throws.
        AppointAction aaDt = dt.ActionData as AppointAction;

        //行动
        stringBuilder.Append("Aim(103, , , , , ");
        // Type 2 produces "Aim(103, , , , , 2);\n".
        stringBuilder.Append(aaDt.Type);
        stringBuilder.Append(");\n");
    }



    protected override void ParseCollider(StringBuilder stringBuilder, RuneSkillData dt)
    {
        
    }
}
