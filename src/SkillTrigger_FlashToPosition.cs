/*
 * Blinks the caster toward the skill target's StartPos, kept at the caster's current height and
 * adjusted by SkillTools.GetFlashPoint. It then ends immediately and broadcasts SkillFinish.
 */
using UnityEngine;

/// <summary>
/// 闪现到指定位置
/// </summary>
public class SkillTrigger_FlashToPosition : SkillTrigger.SkillTriggerBase
{
    private float _totalTime = 0.7f;
    private Vector3 _endPoint;

    public override void Start()
    {
        base.Start();
        _endPoint = _subSkill.SkillTarget.StartPos;
        _endPoint.y = SubSkill.Ctrl.transform.position.y;
        // There is no ownership check here, so every client running this trigger moves the caster.
        _subSkill.Ctrl.transform.position = SkillTools.GetFlashPoint(SubSkill.Ctrl.transform.position, _endPoint);
        End();
    }

    public override void End()
    {
        base.End();
        SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _totalTime = ValueParseTool.ToFloat(strs[5]);
    }
}
