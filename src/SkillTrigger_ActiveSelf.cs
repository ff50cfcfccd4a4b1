/*
 * On start, shows or hides the caster's player body according to the boolean in param 5, and moves
 * the caster's GameObject to layer 17 when hidden or layer 12 when shown. The caster must be a
 * PlayerCtrl.
 */
using UnityEngine;
using SkillTrigger;

public class SkillTrigger_ActiveSelf : SkillTriggerBase
{
    private bool _active;

    public SkillTrigger_ActiveSelf()
    {

    }

    public override void Start()
    {
        base.Start();
        (_subSkill.Ctrl as PlayerCtrl).PlayerBodyActive(_active);
        if (_active==false)
        {
            _subSkill.Ctrl.gameObject.layer = 17;
        }
        else
        {
            _subSkill.Ctrl.gameObject.layer = 12;
        }
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _active = ValueParseTool.ToBool(strs[5]);
    }
}
