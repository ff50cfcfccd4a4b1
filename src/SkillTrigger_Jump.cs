/*
 * Makes the caster leap along a configured direction for a configured distance and time. Start
 * clears sprint buffs, sets the Attack trigger with SkillNum 7, moves the caster to layer 17 and
 * starts a flat DOTween jump to the point chosen by GetFlashPoint. Action adds frame time and
 * calls End once it reaches _jumpTotalTime. End puts the caster back on layer 12 and broadcasts
 * DisableHit.
 */
using DG.Tweening;
using Photon.Pun;
using UnityEngine;

public class SkillTrigger_Jump : SkillTrigger.SkillTriggerBase
{
    private float _jumpTime;
    private Vector3 _dir;
    private float _dis;
    private float _jumpTotalTime = 0.7f;

    public override void Start()
    {
        base.Start();
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.Sprint);
        _subSkill.Ctrl.BuffManager.RemoveBuffByType(SkillEffectType.SprintAndAddSpeedArea);
        SubSkill.Ctrl.characterAni.SetTrigger("Attack");
        SubSkill.Ctrl.characterAni.SetInteger("SkillNum", 7);
        _jumpTime = 0;
        _subSkill.Ctrl.gameObject.layer = 17;
        Vector3 targetPos = GetFlashPoint();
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
        _subSkill.Ctrl.gameObject.layer = 12;
        SubSkill.Notify.broadcast((ushort)FightMsg.DisableHit, false);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        // Fields 5 to 7 hold the caster-local direction as a '|'-separated vector, the distance,
        // and the jump duration, which replaces the 0.7 default.
        _dir = ValueParseTool.ToVector(strs[5], '|');
        _dis = ValueParseTool.ToFloat(strs[6]);
        _jumpTotalTime = ValueParseTool.ToFloat(strs[7]);
    }

    private Vector3 GetFlashPoint()
    {   
        // Turns the local direction by the character model's rotation and flattens it, so a
        // direction of (0,0,1) with distance 5 targets 5 units ahead of where the model faces.
        Vector3 dir = SubSkill.Ctrl.characterAni.transform.TransformDirection(_dir);
        dir.y = 0;
        Vector3 targetPos = SubSkill.Ctrl.transform.position + dir * _dis;
        Vector3 p = Vector3.zero;
        RaycastHit hitInfo;
        // Probes downward from 30 units above the target on layers 10 and 16; while the probe
        // hits, the target walks back toward the caster in 0.4 steps until it clears or reaches
        // the caster.
        if (Physics.SphereCast(targetPos + new Vector3(0, 30, 0), 0.4f, Vector3.down, out hitInfo, 30, 1 << 10 | 1 << 16))
        {
            bool result = true;
            float back = 0;
            do
            {
                targetPos += -dir * 0.4f;
                back += 0.4f;
                result = Physics.SphereCast(new Ray(targetPos + new Vector3(0, 30, 0), Vector3.down), 0.4f, 30, 1 << 10 | 1 << 16);
            }
            while (result && back < _dis);
            // After backing off, the target keeps the caster's current height.
            targetPos = new Vector3(targetPos.x, SubSkill.Ctrl.transform.position.y, targetPos.z);
        }
        return targetPos;
    }
}
