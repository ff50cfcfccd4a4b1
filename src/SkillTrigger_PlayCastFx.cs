/*
 * Shows a pooled cast effect for a set time. Start places it at the skill target's start position,
 * or at _fxOffset from the caster's effect anchor when that is zero. It turns the effect to the
 * start rotation, drops area skills to height 0.1 and shakes the camera for the local player.
 * Action counts _lifeTime down and calls End, which returns the effect to the pool unless its
 * FxDuration has a positive DestroyTime.
 */
using UnityEngine;

public class SkillTrigger_PlayCastFx : SkillTrigger.SkillTriggerBase
{
    //添加特效
    private string _fxName;

    private Vector3 _fxOffset;
    private float _lifeTime;
    private bool _isAddToTarget;

    private GameObject _fx;

    public override void Start()
    {
        base.Start();
        _fx = GamePool.instance.GetGO(_fxName, true);
        if (_fx == null)
            return;
        RuneSkillData skillData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        _fx.transform.localScale = Vector3.one;
        if (_subSkill.Ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            FollowTarget.instance.AtkShake(_subSkill.MainSkillId, FollowTarget.SkillShakeType.Cast);
        }
        if (_isAddToTarget)
            _fx.transform.SetParent(_subSkill.Ctrl.effectObjInPlayerAni.transform, true);
        _fx.transform.position = SubSkill.SkillTarget.StartPos == Vector3.zero ?
            _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset) : SubSkill.SkillTarget.StartPos;
        _fx.transform.rotation = Quaternion.Euler(SubSkill.SkillTarget.StartEuler);
        if (skillData.SkillType == RuneSkillType.Area)
        {
            _fx.transform.position = new Vector3(_fx.transform.position.x, 0.1f, _fx.transform.position.z);
        }
    }

    public override void Action()
    {
        base.Action();
        _lifeTime -= Time.deltaTime;
        if (_lifeTime <= 0)
        {
            End();
        }
    }

    public override void End()
    {
        if (_fx != null)
        {
            FxDuration fd = _fx.GetComponent<FxDuration>();
            if (fd == null || fd.DestroyTime <= 0)
            {
                GamePool.instance.RecycleGO(_fx.name, _fx.transform);
            }
        }
        base.End();
    }

    public override SkillTrigger.TriggerState OnUpdate()
    {
        return base.OnUpdate();
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        _fxName = strs[5].Trim();
        _fxOffset = ValueParseTool.ToVector(strs[6], '|');
        // One second is added to the configured time, so a value of 2 keeps the effect for 3
        // seconds.
        _lifeTime = ValueParseTool.ToFloat(strs[7]) + 1;//特效时间
        _isAddToTarget = ValueParseTool.ToBool(strs[8]);
    }
}
