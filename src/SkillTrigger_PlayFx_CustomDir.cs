/*
 * A variant of PlayFx whose effect is turned by the caster anchor's rotation plus the skill
 * target's start rotation, so the start euler acts as an offset from the caster's facing. The
 * effect is scaled by _fxScale alone and, when attached, keeps its world position. Area skills
 * other than performance type 5 have the effect detached as in PlayFx, but without the scale
 * reset. The local player's camera shakes.
 */
using UnityEngine;

public class SkillTrigger_PlayFx_CustomDir : SkillTrigger_PlayFx
{
    //添加特效
    public override void Start()
    {
        // base.Start places an effect, which becomes the sub-skill's Fx; this override places that
        // one again, or takes one from the pool when there is none, and keeps it in _fx.
        base.Start();
        Vector3 initPos = SubSkill.SkillTarget.StartPos == Vector3.zero ?
            _subSkill.Ctrl.effectObjInPlayerAni.transform.TransformPoint(_fxOffset) : SubSkill.SkillTarget.StartPos;
        RuneSkillData skillData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        if (SubSkill.Fx == null)
        {
            _fx = GamePool.instance.GetGO(_fxName, false);
        }
        else
        {
            _fx = SubSkill.Fx;
        }

        if (_fx != null)
        {
            _fx.transform.position = initPos;
            _fx.transform.localScale = Vector3.one * _fxScale;
            if (_isAddToTarget)
            {
                _fx.transform.SetParent(_subSkill.Ctrl.effectObjInPlayerAni.transform, true);
            }
            // E.g. an anchor yaw of 90 and a start euler of (0,30,0) give a yaw of 120.
            _fx.transform.rotation = Quaternion.Euler(_subSkill.Ctrl.effectObjInPlayerAni.transform.rotation.eulerAngles + SubSkill.SkillTarget.StartEuler);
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
        // Announces the effect again with this placement; base.Start also broadcasts CreateFx,
        // either at once or after its delay.
        SubSkill.Notify.broadcast((ushort)FightMsg.CreateFx, _fx);
        AreaPerformanceRune pfData = skillData.PerformanceData as AreaPerformanceRune;
        if (skillData.SkillType == RuneSkillType.Area && pfData.Type != 5)
        {
            AreaRune ar = skillData.ActionData as AreaRune;
            if (ar.AreaType == 1)
            {
                if (ar.Type == 1)
                {
                    // Circle areas stay attached; Action then keeps their world rotation at
                    // identity while they follow the caster.
                    _isCircle = true;
                }
                else if (ar.Type == 5)
                {
                    // Type 5 areas detach after 150 ms rather than at once.
                    TimerSystem.Inst.AddTimer(150, () =>
                    {
                        if (_fx != null)
                        {
                            _fx.transform.SetParent(null);
                        }
                    });
                }
                else
                {
                    if (_fx != null)
                    {
                        _fx.transform.SetParent(null);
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
}
