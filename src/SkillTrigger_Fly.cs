/*
 * Base for projectile triggers. ParseParam reads a fly type from strs[5] and five parameters from
 * strs[6] to strs[10], builds the matching FlyAction, and subscribes Start to BroadTrigger and
 * RefreshFlyDis to RefreshFlyDis. Start levels and places the effect. Action advances the flight
 * on each call and broadcasts SkillFinish when no distance remains, and End releases both
 * subscriptions. Subclasses swap the flight by overriding GetFlyAction.
 */
using UnityEngine;
/// <summary>
/// 飞行触发
/// </summary>
public class SkillTrigger_Fly : SkillTrigger.SkillTriggerBase
{
    protected FlyActionBase _flyParam;
    protected float _remainDistance;
    protected string[] _actionParam;

    public override void Start()
    {
        base.Start();
        SubSkill.Fx.transform.rotation = Quaternion.Euler(0, SubSkill.Fx.transform.eulerAngles.y, 0);
        // Placement comes from SkillTools.GetFxPos, which also receives whether the caster is in
        // an unsafe area.
        SubSkill.Fx.transform.position = SkillTools.GetFxPos(_subSkill.Fx, SubSkill.Fx.transform.position, _subSkill.Ctrl.InUnsafeArea);

        if (_flyParam is FlyAction_Follow)
        {
            CharacterBaseCtrl ctrl = RoomDataManager.instance.GetPlayerCtrl(SubSkill.SkillTarget.TargetId);
            if (ctrl == null)
            {
                // Without a target player, the effect takes the character's facing, and the follow
                // action still receives the null target.
                SubSkill.Fx.transform.rotation = _subSkill.Ctrl.characterAni.transform.rotation;
            }
            (_flyParam as FlyAction_Follow).SetTarget(ctrl);
        }
    }

    public override void Action()
    {
        base.Action();
        // FlyUpdate moves the effect and returns the distance left; zero or less ends the flight.
        _remainDistance = _flyParam.FlyUpdate(SubSkill.Fx);
        if (_remainDistance <= 0)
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
        //拿到符文技能数据
        RuneSkillData runeData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        int flyType = ValueParseTool.ToInt(strs[5]);
        _actionParam = new[] {strs[6], strs[7], strs[8], strs[9], strs[10] };
        GetFlyAction(flyType, _actionParam);
        RefreshFlyDis();
        SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
        SubSkill.Notify.add((ushort)FightMsg.RefreshFlyDis, RefreshFlyDis);
    }

    protected virtual void GetFlyAction(int flyType, string[] strs)
    {
        switch ((FlyType)flyType)
        {
            case FlyType.Line:
            case FlyType.Multiple:
                _flyParam = new FlyAction.FlyActionStraight();
                break;
            case FlyType.Curve:
                // The dummy GameObject exists only to turn StartEuler into a forward vector and is
                // destroyed straight away.
                GameObject dummyObj = new GameObject();
                dummyObj.transform.rotation = Quaternion.Euler(SubSkill.SkillTarget.StartEuler);
                _flyParam = new FlyActionCurve(SubSkill.Ctrl.effectObjInPlayerAni.transform, dummyObj.transform.forward);
                Object.Destroy(dummyObj);
                break;
            case FlyType.Around:
                _flyParam = new FlyAction_Around(SubSkill.Ctrl);
                break;
            case FlyType.Follow:
                _flyParam = new FlyAction_Follow();
                break;
            case FlyType.SLine:
                _flyParam = new FlyAction_SLine(SubSkill.Ctrl.effectObjInPlayerAni.transform);
                break;
            case FlyType.ReflectLine:
                _flyParam = new FlyAction_ReflectFly(SubSkill.Ctrl);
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

    protected void RefreshFlyDis()
    {
        // Requires _flyParam to be non-null, which holds only for the fly types GetFlyAction
        // handles.
        _flyParam.Reset();
    }
}
