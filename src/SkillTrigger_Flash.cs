/*
 * Instant blink. Start moves the caster up to _flashDis along the effect anchor's facing, with
 * SkillTools.GetFlashPoint choosing the final point, then ends at once.
 */
using UnityEngine;

/// <summary>
/// 闪现
/// </summary>
public class SkillTrigger_Flash : SkillTrigger.SkillTriggerBase
{
    private float _flashDis;
    private Vector3 _endPoint;

    public override void Start()
    {
        base.Start();
        // Only the client owning the caster's PhotonView moves it; other clients just run End.
        if (SubSkill.Ctrl.photonView.IsMine)
        {
            _endPoint = SubSkill.Ctrl.transform.position + (SubSkill.Ctrl).effectObjInPlayerAni.transform.forward * _flashDis;
            _endPoint.y = (SubSkill.Ctrl).transform.position.y;
            _subSkill.Ctrl.transform.position = SkillTools.GetFlashPoint(SubSkill.Ctrl.transform.position, _endPoint);
        }
        End();
    }

    public override void Action()
    {
        base.Action();
    }

    public override void End()
    {
        base.End();
    }
    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _flashDis = ValueParseTool.ToFloat(strs[5]);
    }
}
