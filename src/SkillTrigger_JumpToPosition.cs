/*
 * Moves the caster to the skill target's start position in a flat DOTween jump, with the duration
 * taken from field 5 of the parameters. Start clears sprint buffs, sets the Attack trigger with
 * SkillNum 7 and starts the tween. Action ends the trigger once elapsed time reaches the duration,
 * and End broadcasts DisableHit.
 */
using DG.Tweening;
using Photon.Pun;
using UnityEngine;

public class SkillTrigger_JumpToPosition : SkillTrigger.SkillTriggerBase
{
    private float _jumpTime;
    private Vector3 _endPoint;
    private float _jumpTotalTime = 0.7f;

    public override void Start()
    {
        base.Start();
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.Sprint);
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.SprintAndAddSpeedArea);
        SubSkill.Ctrl.characterAni.SetTrigger("Attack");
        SubSkill.Ctrl.characterAni.SetInteger("SkillNum", 7);
        _endPoint = _subSkill.SkillTarget.StartPos;
        // The raw start position is passed through SkillTools.GetFlashPoint together with the
        // caster's position before it becomes the end point.
        _endPoint = SkillTools.GetFlashPoint(_subSkill.Ctrl.transform.position, _endPoint);
        _jumpTime = 0;
        SubSkill.Ctrl.transform.DOJump(_endPoint, 0, 1, _jumpTotalTime, false).SetEase(Ease.Linear);
    }

    public override void Action()
    {
        base.Action();
        _jumpTime += Time.deltaTime;
        if (_jumpTime >= _jumpTotalTime)
        {
            End();
        }
    }

    public override void End()
    {
        base.End();
        SubSkill.Notify.broadcast((ushort)FightMsg.DisableHit, false);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _jumpTotalTime = ValueParseTool.ToFloat(strs[5]);
    }
}
