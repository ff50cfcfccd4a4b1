/*
 * Flies a thrown dart back with a flight action chosen by fly type, and broadcasts SkillFinish
 * once the effect is within about 1.41 units of the caster. Speed and distance come from the
 * config plus the rune bonuses of the main skill. ParseParam subscribes Start and RefreshFlyDis,
 * and End releases both.
 */
using UnityEngine;

/// <summary>
/// 飞镖返回飞行
/// </summary>
public class SkillTrigger_DartBackFly : SkillTrigger.SkillTriggerBase
{
    private FlyActionBase _flyParam;
    private string[] _actionParam;

    public override void Start()
    {
        base.Start();
        SubSkill.Fx.transform.rotation = Quaternion.Euler(0, SubSkill.Fx.transform.eulerAngles.y, 0);
    }

    public override void Action()
    {
        base.Action();
        if (_flyParam != null)
            _flyParam.FlyUpdate(SubSkill.Fx);

        // A squared distance below 2 means closer than √2, about 1.41 units.
        float distance = Vector3.SqrMagnitude((SubSkill.Ctrl).transform.position-SubSkill.Fx.transform.position);
        if (distance < 2)
        {
            SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, false);
        }
    }

    public override void End()
    {
        base.End();
        SubSkill.Notify.release((ushort)FightMsg.BroadTrigger, Start);
        SubSkill.Notify.release((ushort)FightMsg.RefreshFlyDis, RefreshFlyDis);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        RuneSkillData runeData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        int flyType = ValueParseTool.ToInt(strs[5]);
        // Rune bonuses are added before the values are turned back into strings; for example,
        // speed "10" with AddSpeed 2 becomes "12".
        _actionParam = new[] { (float.Parse(strs[6]) + runeData.Property.AddSpeed).ToString(), (float.Parse(strs[7]) + runeData.Property.AddDistance).ToString() };
        GetFlyAction(flyType, _actionParam);
        //增加刷新飞行距离的方法
        SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
        SubSkill.Notify.add((ushort)FightMsg.RefreshFlyDis, RefreshFlyDis);        
        // Must follow GetFlyAction; for the Curve type _flyParam stays null and Reset is skipped.
        RefreshFlyDis();
    }

    private void GetFlyAction(int flyType, string[] strs)
    {
        switch ((FlyType)flyType)
        {
            case FlyType.Line:
            case FlyType.Multiple:
                _flyParam = new FlyAction.FlyActionStraight();
                break;
            // Curve leaves _flyParam null, so Action skips FlyUpdate and only the distance check
            // runs.
            case FlyType.Curve:
                break;
            case FlyType.Around:
                _flyParam = new FlyAction_Around(SubSkill.Ctrl);
                break;
            case FlyType.Follow:
                // Follow homes on the player whose id is the caster's OwnerID, which draws the
                // dart back to its thrower.
                CharacterBaseCtrl ctrl = RoomDataManager.instance.GetPlayerCtrl(SubSkill.Ctrl.OwnerID);
                _flyParam = new FlyAction_Follow();
                (_flyParam as FlyAction_Follow).SetTarget(ctrl);
                break;
            default:
                break;
        }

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

    private void RefreshFlyDis()
    {
        if (_flyParam != null)
            _flyParam.Reset();
    }
}
