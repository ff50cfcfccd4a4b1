/*
 * Jumps the caster back to the sub-skill's InitPos, at its current height, over 0.5 seconds.
 * ParseParam subscribes Start to ResetPosition2Begin, so that message starts the jump. End
 * unsubscribes it and broadcasts DisableHit, so after one jump the message no longer starts it
 * again.
 */
using DG.Tweening;
using Photon.Pun;
using UnityEngine;

public class SkillTrigger_JumpToBegin : SkillTrigger.SkillTriggerBase
{
    private float _jumpTime;
    private float _jumpTotalTime = 0.5f;

    public override void Start()
    {
        base.Start();
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.Sprint);
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.SprintAndAddSpeedArea);
        SubSkill.Ctrl.characterAni.SetTrigger("Attack");
        SubSkill.Ctrl.characterAni.SetInteger("SkillNum", 7);
        _jumpTime = 0;
        Vector3 targetPos = SubSkill.InitPos;
        // Keeping the current height makes the jump run level, since the jump power passed is 0.
        targetPos.y = SubSkill.Ctrl.transform.position.y;
        SubSkill.Ctrl.transform.DOJump(targetPos, 0, 1, _jumpTotalTime, false).SetEase(Ease.Linear);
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
        SubSkill.Notify.release((ushort)FightMsg.ResetPosition2Begin, Start);
        SubSkill.Notify.broadcast((ushort)FightMsg.DisableHit, false);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        SubSkill.Notify.add((ushort)FightMsg.ResetPosition2Begin, Start);
    }
}
