/*
 * Shows a skill effect and keeps it in place until the trigger ends. Start picks the position,
 * then creates the effect at once or after _delayShowTime seconds. CreateFx reuses the sub-skill's
 * Fx or takes one from the pool, sets scale, parent and rotation, and announces it through
 * CreateFx. It also detaches most area effects from the caster and shakes the camera for the local
 * player. End returns a pooled effect and increments _showToken, so a pending delayed creation is
 * dropped.
 */
using Photon.Pun;
using UnityEngine;

public class SkillTrigger_PlayFx : SkillTrigger.SkillTriggerBase
{
    //添加特效
    protected string _fxName;

    protected Vector3 _fxOffset;
    protected bool _isAddToTarget;

    protected float _lifeTime;
    protected bool _isLifeTime;
    protected float _fxScale;
    protected bool _isCircle;

    protected GameObject _fx;

    protected float _delayShowTime;

    /// <summary>
    /// End increments this counter; a delayed creation runs only if the value it captured still
    /// matches, so a trigger ended during the delay shows nothing.
    /// </summary>
    private int _showToken;

    protected string _fxSound;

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
        // The position is fixed here, so a delayed effect still appears where the caster was when
        // the skill began.
        Vector3 initPos = SubSkill.SkillTarget.StartPos == Vector3.zero ?
            _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset) : SubSkill.SkillTarget.StartPos;
        if (_delayShowTime > 0)
        {
            int token = _showToken;
            // The delay is converted to milliseconds, e.g. 0.25 s becomes a 250 ms timer.
            TimerSystem.Inst.AddTimer((int)(1000 * _delayShowTime), () =>
            {
                if (token == _showToken)
                {
                    CreateFx(initPos);
                }
            });
        }
        else
        {
            CreateFx(initPos);
        }
    }

    protected void CreateFx(Vector3 initPos)
    {
        RuneSkillData skillData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        if (SubSkill.Fx == null)
        {
            _fx = GamePool.instance.GetGO(_fxName, false);
        }
        else
        {
            _fx = SubSkill.Fx;
        }
        AreaPerformanceRune pfData = skillData.PerformanceData as AreaPerformanceRune;

        if (_fx != null)
        {

            FxScaleChange fsc = _fx.GetComponent<FxScaleChange>();
            if (fsc != null)
            {
                fsc.EndSize = Vector3.one * _fxScale;
            }
            _fx.transform.position = initPos;
            // Scale is _fxScale times the sub-skill's FxScale when that is positive, otherwise
            // times 1; e.g. 1.5 and 2 give 3, while 1.5 and 0 give 1.5.
            _fx.transform.localScale = Vector3.one * _fxScale * (_subSkill.FxScale > 0 ? _subSkill.FxScale : 1);
            if (_isAddToTarget)
            {
                // Parented without keeping the world position, so initPos is assigned again
                // afterwards.
                _fx.transform.SetParent(_subSkill.Ctrl.effectObjInPlayerAni.transform, false);
                _fx.transform.position = initPos;
            }
            else
            {
                _fx.transform.SetParent(null);
            }
            if (SubSkill.SkillTarget.StartEuler == Vector3.zero)
            {
                _fx.transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
            else
            {
                _fx.transform.rotation = Quaternion.Euler(SubSkill.SkillTarget.StartEuler);
            }
            if (skillData.SkillType == RuneSkillType.Area)
            {
                AreaRune ar = skillData.ActionData as AreaRune;
                // Area types 4 and 5 keep their height; other area effects are set to height 0.2.
                if (ar.Type != 4 && ar.Type != 5)
                {
                    _fx.transform.position = new Vector3(_fx.transform.position.x, 0.2f, _fx.transform.position.z);
                }
            }
            _fx.SetActive(true);
            if (_fx.GetComponent<SkillCollider>() != null)
            {
                GameObject root = _fx.GetComponent<SkillCollider>().Root;
                if (root != null)
                {
                    root.SetActive(true);
                }
            }
        }
        SubSkill.Notify.broadcast((ushort)FightMsg.CreateFx, _fx);
        // For area skills whose performance type is not 5, the effect is detached from the caster.
        // Circle areas (type 1) also set _isCircle, and type 5 areas detach after a 150 ms timer.
        if (skillData.SkillType == RuneSkillType.Area && pfData.Type != 5)
        {
            AreaRune ar = skillData.ActionData as AreaRune;
            if (ar.AreaType == 1)
            {
                if (ar.Type == 1)
                {
                    _isCircle = true;
                    if (_fx != null)
                    {
                        _fx.transform.SetParent(null);
                        // Detaching resets the scale to _fxScale alone, without the sub-skill's
                        // FxScale factor.
                        _fx.transform.localScale = Vector3.one * _fxScale;
                    }
                }
                else if (ar.Type == 5)
                {
                    TimerSystem.Inst.AddTimer(150, () =>
                    {
                        if (_fx != null)
                        {
                            _fx.transform.SetParent(null);
                            _fx.transform.localScale = Vector3.one * _fxScale;
                        }
                    });
                }
                else
                {
                    if (_fx != null)
                    {
                        _fx.transform.SetParent(null);
                        _fx.transform.localScale = Vector3.one * _fxScale;
                    }
                }
            }
            else
            {
                if (_fx != null)
                {
                    _fx.transform.SetParent(null);
                }
            }
        }
        if (_subSkill.Ctrl == PlayerCtrl.LocalPlayerInstance)
        {
            FollowTarget.instance.AtkShake(_subSkill.MainSkillId, FollowTarget.SkillShakeType.Fire);
        }
    }

    public override void Action()
    {
        base.Action();
        // Only effects set to follow the caster are adjusted here. Circle ones keep a world
        // rotation of identity, and any that are no longer under the anchor get their scale reset
        // on each call.
        if (_isAddToTarget && _fx != null)
        {
            if (_isCircle)
            {
                _fx.transform.rotation = Quaternion.identity;
            }
            if (_fx.transform.parent != _subSkill.Ctrl.effectObjInPlayerAni.transform)
            {
                _fx.transform.localScale = Vector3.one * _fxScale;
            }
        }

        if (_isLifeTime)
        {
            _lifeTime -= Time.deltaTime;
            if (_lifeTime <= 0)
            {
                // Once _lifeTime is at or below zero, this broadcast repeats on each later Action
                // call until the trigger ends.
                SubSkill.Notify.broadcast((ushort)FightMsg.DisableHit, false);
            }
        }
    }

    public override void End()
    {
        RuneSkillData skillData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        if (skillData.SkillType == RuneSkillType.Area && (skillData.PerformanceData as AreaPerformanceRune).Type == 5)
        {
            if (SubSkill.Ctrl.characterAni != null)
            {
                SubSkill.Ctrl.characterAni.SetInteger("SkillNum", 0);
            }
            if (SubSkill.Fx == null)
            {
                Debug.LogError("End  " + (_fx != null ? _fx.GetInstanceID() : 0) + ",, time = " + Time.time);
            }
        }
        // Only effects this trigger took from the pool are recycled; a sub-skill's own Fx is left
        // alone.
        if (SubSkill.Fx == null && _fx != null)
        {
            GamePool.instance.RecycleGO(_fxName, _fx.transform);
        }
        _showToken++;
        base.End();
    }

    public override SkillTrigger.TriggerState OnUpdate()
    {
        return base.OnUpdate();
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        RuneSkillData skillData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        _fxName = strs[5].Trim();
        _fxOffset = ValueParseTool.ToVector(strs[6], '|');
        _isAddToTarget = ValueParseTool.ToBool(strs[7]);
        _lifeTime = ValueParseTool.ToFloat(strs[8]);
        _delayShowTime = ValueParseTool.ToFloat(strs[9]);
        _fxScale = ValueParseTool.ToFloat(strs[10]);
        // A lifetime of zero or less turns the countdown off.
        _isLifeTime = _lifeTime > 0 ? true : false;
        _fxSound = skillData.RuneFxData.FxSound;
    }


}
