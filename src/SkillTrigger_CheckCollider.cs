/*
 * Enables the effect's collider, optionally after a delay, and configures its SkillCollider from
 * the parsed ColliderInfo. With frame-based expiry it disables the collider after 15 Action calls
 * and broadcasts SkillFinish. _startId is a token shared by Start, End and the delayed timer, so a
 * timer left over from an earlier Start, or one firing after End, does nothing.
 */
using UnityEngine;

/// <summary>
/// 检测碰撞体,一种是带碰撞体的特效，一种是需要加碰撞体的特效
/// </summary>
public class SkillTrigger_CheckCollider : SkillTrigger.SkillTriggerBase
{
    private SkillCollider.ColliderInfo _colliderInfo;
    private float _startTime = 0;
    private int _frame = 30;
    private bool _useFrame = false;
    private Collider _collider;
    private int _startId = 0;

    public override void Start()
    {
        base.Start();
        _collider = SubSkill.Fx.GetComponent<Collider>();
        SkillCollider collider = SubSkill.Fx.GetComponent<SkillCollider>();
        // The frame budget is reset to 15 on every Start.
        _frame = 15;
        _collider.enabled = true;
        if (_startTime > 0)
        {
            _collider.enabled = false;
            //碰撞体要延后执行
            int startId = ++_startId;
            TimerSystem.Inst.AddTimer((int)(_startTime * 1000), () =>
            {
                if (startId != _startId)
                {
                    return;
                }
                _collider.enabled = true;
                collider.Init(SubSkill, _colliderInfo);
            });
        }
        else
        {
            collider.Init(SubSkill, _colliderInfo);
        }
    }

    public override void Action()
    {
        base.Action();
        //如果是以伤害帧数计算，就得计算
        if (_useFrame && _frame > 0  && _collider.enabled == true)
        {
            _frame--;
            if (_frame <= 0)
            {
                _collider.enabled = false;
                //防止进行分支判断后剩余帧数过大而不触发下一个子弹道
                SubSkill.Notify.broadcast((ushort)FightMsg.SkillFinish, true);
            }
        }
    }

    public override void End()
    {
        base.End();
        // Bumping _startId invalidates any pending delayed enable.
        _startId++;
        if (_subSkill.Fx != null)
        {
            _collider.enabled = false;
        }
        SubSkill.Notify.release((ushort)FightMsg.BroadTrigger, Start);
    }

    public override void ParseParam(SubSkillBase skillBase, string[] strs, int index)
    {
        base.ParseParam(skillBase, strs, index);
        //检测类型
        SkillCollider.OnTriggerType type = (SkillCollider.OnTriggerType)ValueParseTool.ToInt(strs[5]);
        //检测类型参数
        int[] param = ValueParseTool.ToInts(strs[6]);
        //检测目标
        SkillTargetEnum target = (SkillTargetEnum)ValueParseTool.ToInt(strs[7]);
        //检测范围
        float size = ValueParseTool.ToFloat(strs[8]);
        //检测延时
        _startTime = ValueParseTool.ToFloat(strs[9]);
        //消失方式
        _useFrame = ValueParseTool.ToInt(strs[10]) == 1 ? true : false;
        _colliderInfo = new SkillCollider.ColliderInfo(SubSkill.Ctrl, type, param, target, size);
        SubSkill.Notify.add((ushort)FightMsg.BroadTrigger, Start);
    }
}
