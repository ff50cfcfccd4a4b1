/*
 * A trigger state machine driven each frame by SkillTriggerManager through OnUpdate. ParseParam
 * must run first: it binds the sub skill, builds a TriggerId from the owner id, sub skill id and
 * index, and gets the condition from SkillHelper for the same parameter array. While Ready, the
 * condition is ticked and checked, and Start moves the trigger to Running once it passes. Action
 * then runs on every update until End sets the state that makes the manager drop the trigger.
 */
using UnityEngine;
namespace SkillTrigger
{
    public class SkillTriggerBase : SkillTriggerBase_Abs
    {
        protected int oo;
        protected TriggerState _triggerState;
        protected SubSkillBase _subSkill;
        protected string[] _params;
        protected SkillTriggerConditionBase _condition;
        protected string _triggerId;
        public TriggerState TriggerState
        {
            get
            {
                return _triggerState;
            }
        }
        public override SubSkillBase SubSkill
        {
            get
            {
                return _subSkill;
            }
        }
        public string[] Parameters
        {
            get
            {
                return _params;
            }
        }
        public override SkillTriggerConditionBase Condition
        {
            get
            {
                return _condition;
            }
        }
        public override string TriggerId
        {
            get
            {
                return _triggerId;
            }
        }
        public override void Start()
        {
            _triggerState = TriggerState.Running;
        }
        /// <summary>
        /// Start and Action can run in the same call, because the Running check below sees the
        /// state that Start has just set.
        /// </summary>
        public virtual TriggerState OnUpdate()
        {
            if (_triggerState == TriggerState.Ready)
            {
                // The condition is ticked only while in Ready, so timers in conditions stop
                // counting once the trigger has started.
                _condition.OnUpdate();
                // 检查是否满足条件
                if (_condition.CheckCondition())
                {
                    // 开始触发技能
                    Start();
                }
            }
            if (_triggerState == TriggerState.Running)
            {
                Action();
            }
            return _triggerState;
        }
        public override void End()
        {
            _triggerState = TriggerState.End;
        }
        public override void ParseParam(SubSkillBase skillbase, string[] str, int index)
        {
            oo = index;
            _subSkill = skillbase;
            // The id is what GetTrigger and RemoveTrigger in SkillTriggerManager match on.
            _triggerId = UUID.RandomID(skillbase.Ctrl.OwnerID, skillbase.SubSkillId, index);
            this._params = str;
            _condition = SkillHelper.GetCondition(str);
        }
        public override void Action()
        {

        }
    }
    /// <summary>
    /// Members that every trigger supplies; SkillTriggerBase implements them, and subclasses
    /// override Start, Action, End and ParseParam.
    /// </summary>
    public abstract class SkillTriggerBase_Abs : ISkillTrigger
    {

        public abstract SubSkillBase SubSkill
        {
            get;
        }
        public abstract SkillTriggerConditionBase Condition
        {
            get;
        }
        public abstract string TriggerId
        {
            get;
        }

        public abstract void ParseParam(SubSkillBase skillBase, string[] str, int index);
        public abstract void Start();
        public abstract void Action();
        public abstract void End();
    }
}
