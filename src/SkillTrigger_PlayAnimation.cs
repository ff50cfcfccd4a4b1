/*
 * Sets the Attack trigger and SkillNum 2 on the caster's animator in the first Action call, then
 * ends the trigger at once, so it lasts a single update.
 */
using UnityEngine;

public class SkillTrigger_PlayAnimation : SkillTrigger.SkillTriggerBase
{
    private string _animStr;

    public override SubSkillBase SubSkill
    {
        get
        {
            return base.SubSkill;
        }
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Action()
    {
        base.Action();
        SubSkill.Ctrl.characterAni.SetTrigger("Attack");
        SubSkill.Ctrl.characterAni.SetInteger("SkillNum", 2);
        End();
    }

    public override SkillTrigger.TriggerState OnUpdate()
    {
        return base.OnUpdate();
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _animStr = strs[5];
    }
}
