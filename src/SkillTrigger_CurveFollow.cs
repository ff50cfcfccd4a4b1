/*
 * Homing flight along a curve toward the skill's target player, built on SkillTrigger_Fly with
 * FlyAction_CurveFollow as its only flight action. ParseParam records _angle. Start levels the
 * effect, sets it to height 0.8 and clears its trail, then passes the target, angle and start
 * position to the flight.
 */
using UnityEngine;

/// <summary>
/// 弧形跟踪飞行
/// </summary>
public class SkillTrigger_CurveFollow : SkillTrigger_Fly
{
    private float _angle;

    public override void Start()
    {
        base.Start();

        SubSkill.Fx.transform.rotation = Quaternion.Euler(0, SubSkill.Fx.transform.eulerAngles.y, 0);
        SubSkill.Fx.transform.position = new Vector3(SubSkill.Fx.transform.position.x, 0.8f, SubSkill.Fx.transform.position.z);
        // The target is looked up by SkillTarget.TargetId, and a missing player yields null, which
        // SetTarget receives unchanged.
        CharacterBaseCtrl ctrl = RoomDataManager.instance.GetPlayerCtrl(SubSkill.SkillTarget.TargetId);
        if (_subSkill.Fx.GetComponent<FxDuration>() != null)
        {
            _subSkill.Fx.GetComponent<FxDuration>().ClearTrailRenderPoint();
        }
        (_flyParam as FlyAction_CurveFollow).SetTarget(ctrl, _angle,SubSkill.Fx.transform.position);
    }

    protected override void GetFlyAction(int flyType, string[] strs)
    {
        GameObject dummyObj = new GameObject();
        dummyObj.transform.rotation = Quaternion.Euler(SubSkill.SkillTarget.StartEuler);
        _flyParam = new FlyAction_CurveFollow(SubSkill.Ctrl.effectObjInPlayerAni.transform, dummyObj.transform.forward);
        Object.Destroy(dummyObj);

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
        base.ParseParam(skillBase, strs, index);
        //拿到符文技能数据
        RuneSkillData runeData = SkillTrigger.ParseSkillTxt.Instance.GetRuneSkillData(SubSkill.MainSkillId);
        int flyType = ValueParseTool.ToInt(strs[5]);
        _actionParam = new[] {strs[6],strs[7],strs[8],strs[9],strs[10] };
        GetFlyAction(flyType, _actionParam);
        RefreshFlyDis();
        SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
        SubSkill.Notify.add((ushort)FightMsg.RefreshFlyDis, RefreshFlyDis);
        // _angle is the launch yaw relative to the character's facing. For example, StartEuler.y
        // of 30 with the character at 10 gives 20.
        _angle =SubSkill.SkillTarget.StartEuler .y - _subSkill.Ctrl.characterAni.transform.eulerAngles.y;
    }
}
