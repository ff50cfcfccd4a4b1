/*
 * Wraps one AIData entry as a selectable AI. Init builds up to two conditions and one action from
 * the data, CheckCondition decides whether the AI may start, and Action ticks the action until it
 * reports Finished. AIComponent drives the state through StartAI, Reset and Destroy.
 */
using System;
using UnityEngine;

namespace AI
{
    public class AIBase : AI
    {
        public AIBase()
            : base()
        {

        }

        public override void Init(AIComponent component, AIData dt)
        {
            _aiComponent = component;
            _data = dt;
            _con1 = AIHelper.GetCondition((Condition)dt.Conditional1, dt.Con1Param);
            _con2 = AIHelper.GetCondition((Condition)dt.Conditional2, dt.Con2Param);
            _action = AIHelper.GetAIAction(component.Ctrl, dt);

            if (_action == null)
            {
                Destroy();
            }
        }

        public override void Action()
        {
            if (_action != null)
            {
                _action.Action();
                if (_action.State == AiLogicState.Finished)
                {
                    Destroy();
                }
            }
        }

        public bool CanInterruptOtherAI(AIBase ai)
        {
            // An InterruptActionType of -1 allows interrupting any AI; any other value allows only
            // an AI whose ActionType matches it.
            if (_data.InterruptActionType == -1 || _data.InterruptActionType == ai.Data.ActionType)
            {
                return true;
            }
            return false;
        }

        public override bool CheckCondition()
        {
            // A missing condition counts as satisfied; when both are present, both must pass.
            bool find = true;
            if (_con1 != null)
            {
                find = _con1.CheckCondition(_aiComponent.Ctrl);
            }
            if (_con2 != null)
            {
                find = find && _con2.CheckCondition(_aiComponent.Ctrl);
            }
            return find;
        }

        public override void StartAI()
        {
            _state = AiLogicState.Running;
        }

        public override void Pause()
        {
            _state = AiLogicState.Pause;
        }

        public override void Reset()
        {
            _state = AiLogicState.Hold;
            // Besides setting Hold, Reset ends the wrapped action, so an AI that is preempted or
            // done also stops its action.
            if (_action != null)
            {
                _action.Finish();
            }
        }

        public override void Destroy()
        {
            _state = AiLogicState.Finished;
        }
    }
}
