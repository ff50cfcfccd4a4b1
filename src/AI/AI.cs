/*
 * Abstract base for an AI built from a config data record and an AIComponent. It holds the current
 * logic state, two condition slots and the current action, and exposes the data, state and action
 * read-only. The lifecycle (Init, StartAI, Pause, Reset, Destroy), the condition check and Action
 * are left to subclasses.
 */
using UnityEngine;
using System;

namespace AI
{
    /// <summary>
    /// AI框架类 包含条件 行为
    /// </summary>
    public abstract class AI : AIInterface
    {
        /// <summary>
        /// 配置表数据
        /// </summary>
        protected AIData _data;
        /// <summary>
        /// Component passed to Init together with the config data.
        /// </summary>
        protected AIComponent _aiComponent;
        /// <summary>
        /// AI当前状态
        /// </summary>
        protected AiLogicState _state;
        /// <summary>
        /// 当前条件
        /// </summary>
        protected ConditionBase _con1;
        protected ConditionBase _con2;
        /// <summary>
        /// 当前行为
        /// </summary>
        protected AIActionBase _action;

        public AIData Data { get { return _data; } }
        /// <summary>
        /// AI状态
        /// </summary>
        public AiLogicState State { get { return _state; } }

        public AIActionBase ActionPart { get { return _action; } }

        public abstract void Init(AIComponent component, AIData dt);
        public abstract void Action();
        public abstract bool CheckCondition();
        public abstract void Destroy();
        public abstract void Pause();
        public abstract void StartAI();
        public abstract void Reset();
    }
}
