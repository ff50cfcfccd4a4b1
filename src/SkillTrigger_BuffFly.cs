/*
 * Flies an effect straight ahead and spawns the first next sub-skill for each whole unit of
 * distance covered. It broadcasts SkillFinish once the straight flight runs out. ParseParam fills
 * the base trigger fields itself instead of calling the base parser, and subscribes Start and
 * RefreshFlyDis to their notifications.
 */
using System;
using UnityEngine;

/// <summary>
/// bin飞行触发
/// </summary>
public class SkillTrigger_BuffFly : SkillTrigger_Fly
{
    private float _moveDis;

    protected override void GetFlyAction(int flyType, string[] strs)
    {
        _flyParam = new FlyAction.FlyActionStraight();

        if (_flyParam != null)
        {
            try
            {
                _flyParam.Init(strs);
            }
            catch
            {
                Debug.LogError(_subSkill.SubSkillId + " 参数配置错误");
            }
        }
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        oo = index;
        _subSkill = skillBase;
        _triggerId = UUID.RandomID(skillBase.Ctrl.OwnerID, skillBase.SubSkillId, index);
        _params = strs;
        _condition = SkillTrigger.SkillHelper.GetCondition(strs);
        // Only strs[5] and strs[6] are handed to the straight flight; no fly type is read.
        _actionParam = new[] { strs[5], strs[6] };
        GetFlyAction(1, _actionParam);
        RefreshFlyDis();
        SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
        SubSkill.Notify.add((ushort)FightMsg.RefreshFlyDis, RefreshFlyDis);
        _moveDis = 0;
    }

    public override void Action()
    {
        _remainDistance = _flyParam.FlyUpdate(SubSkill.Fx);
        
        _moveDis += (_flyParam as FlyAction.FlyActionStraight).MoveDisDelta;
        // At most one spawn happens per Action and the excess carries over. With deltas of 0.4 the
        // total runs 0.4, 0.8, then 1.2, which spawns and leaves 0.2.
        if (_moveDis > 1)
        {
            _moveDis--;
            SubSkillBase _nextskill = _subSkill.NextSubSkill[0];
            if(_nextskill != null)
            {
                SubSkillBase skill = new SubSkillBase();
                skill.Init(_subSkill.MainSkillId, _nextskill.SubSkillId, _nextskill.ConfigStr);
                // The spawned skill takes the effect's current yaw as its rotation and the
                // effect's current position as its origin.
                skill.SkillTarget = new SkillTarget(Vector3.up * _subSkill.Fx.transform.eulerAngles.y, _subSkill.Fx.transform.position, "0", SkillTargetEnum.Enemy, false);
                skill.StartLogic(_subSkill.Ctrl.OwnerID);
                skill.SkillPerf = new SkillPerfBase(skill);
            }
        }

        if (_remainDistance <= 0)
        {
            SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
        }
    }
}
