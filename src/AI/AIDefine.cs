using UnityEngine;
using System;

/// <summary>
/// Trace is 0, so an unset TraceType field holds Trace.
/// </summary>
public enum TraceType
{
    Trace,
    BounceTrace,
}

namespace AI
{
    /// <summary>
    /// Numbers start at 1, so default(ActionType), which is 0, names no action. An unset field
    /// therefore holds no named action.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// 释放技能
        /// </summary>
        UseSkill = 1,
        /// <summary>
        /// 向目标移动
        /// </summary>
        GetScore = 2,
        /// <summary>
        /// 释放特效
        /// </summary>
        Expression = 3,

        /// <summary>
        /// 撤离
        /// </summary>
        Escape = 4,

        /// <summary>
        /// 静止
        /// </summary>
        Saunter = 5,

        /// <summary>
        /// 获取道路
        /// </summary>
        GoToLand = 6,

        GoToSaveLand = 7,

        /// <summary>
        /// 使用移动技能
        /// </summary>
        UseMoveSkill = 8,
        /// <summary>
        /// 专门的go to 到玩家自己的位置。
        /// </summary>
        GoToPos = 9,

        /// <summary>
        /// 站立保持站立。
        /// </summary>
        Stand = 10
    }

    /// <summary>
    /// Hold is 0, so a newly declared state starts as Hold.
    /// </summary>
    public enum AiLogicState
    {
        /// <summary>
        /// 持续
        /// </summary>
        Hold,
        /// <summary>
        /// 运行中
        /// </summary>
        Running,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause,
        /// <summary>
        /// 结束
        /// </summary>
        Finished
    }

    /// <summary>
    /// 中断类型
    /// </summary>
    public enum InterruptType
    {
        /// <summary>
        /// 不可中断
        /// </summary>
        CantInterrupt,
        /// <summary>
        /// 任意中断
        /// </summary>
        Any,
        /// <summary>
        /// 在某个时间后可以中断
        /// </summary>
        AfterTime
    }

    /// <summary>
    /// 技能状态
    /// </summary>
    public enum SkillState
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 准备中
        /// </summary>
        Ready,
        /// <summary>
        /// 执行中
        /// </summary>
        Execute,
        /// <summary>
        /// 结束
        /// </summary>
        Finish
    }

    /// <summary>
    /// None is 0 and is the default. The others count up implicitly, so inserting a member shifts
    /// every later number.
    /// </summary>
    public enum Condition
    {
        None,
        /// <summary>
        /// 血量低于
        /// </summary>
        BelowHp,
        /// <summary>
        /// 没有找到敌人
        /// </summary>
        NotFoundEnemy,
        /// <summary>
        /// 找到敌人
        /// </summary>
        FoundEnemy,
        /// <summary>
        /// 受到攻击
        /// </summary>
        BeAttack,
        /// <summary>
        /// cd中
        /// </summary>
        SkillCD,
        /// <summary>
        /// 可走到计划地点(不在攻击范围)
        /// </summary>
        CanGoToPlan,
        /// <summary>
        /// 未探测到敌人
        /// </summary>
        HaveScore,
        /// <summary>
        /// 毒气快变
        /// </summary>
        LavaWillChange,
        /// <summary>
        /// 收到导航消息
        /// </summary>
        ReceiveGuideMsg,
    }

    /// <summary>
    /// Normal is 0, so an unset fight state reads as Normal.
    /// </summary>
    public enum AIFightState
    {
        Normal,
        BeAttack,
        Dead
    }

    /// <summary>
    /// Each AI behaviour implements this contract. Init hands it the owning AIComponent and its
    /// AIData.
    /// </summary>
    public interface AIInterface
    {
        //初始化函数
        void Init(AIComponent component, AIData dt);

        void StartAI();

        //暂停函数
        void Pause();

        //重置参数
        void Reset();

        //检测ai有没有条件满足
        bool CheckCondition();

        //执行动作
        void Action();

        //删除函数
        void Destroy();
    }
}
