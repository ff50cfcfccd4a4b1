/*
 * Maps the numeric type fields of AIData to concrete objects. GetAIAction builds the action for an
 * AI entry, and GetCondition builds one condition from its type and parameter string. AIBase.Init
 * calls both while setting up each AI. Each action and condition receives its raw parameter string
 * and parses it itself.
 */
using UnityEngine;

namespace AI
{
    public class AIHelper : MonoBehaviour
    {
        public static AIActionBase GetAIAction(CharacterBaseCtrl ctrl, AIData dt)
        {
            AIActionBase action = null;
            // Every action gets the controller, its parameter string, and the interrupt type and
            // interrupt parameter from the same data row.
            switch ((ActionType)dt.ActionType)
            {
                case ActionType.UseSkill:
                    action = new AIActionUseSkill(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.UseMoveSkill:
                    action = new AIActionUseMoveSkill(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.GetScore:
                    action = new AIActionGetScore(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.GoToLand:
                    action = new AIActionGoLand(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.GoToSaveLand:
                    action = new AIActionGoToSaveLand(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.GoToPos:
                    action = new AIActionGoToPos(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.Saunter:
                    action = new AIActionSaunter(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.Expression:
                    action = new AIActionExpression(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                case ActionType.Stand:
                    action = new AIActionStand(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
                default:
                    // Unknown action types yield an AIActionNone, so this method does not return
                    // null for any action type.
                    action = new AIActionNone(ctrl, dt.ActionParam1, dt.InterruptType, dt.InterruptParam);
                    break;
            }
            return action;
        }

        public static ConditionBase GetCondition(Condition conditionType, string param)
        {
            ConditionBase condition = null;
            // Each condition class takes only the parameter string; the character to test is
            // supplied later to CheckCondition.
            switch (conditionType)
            {
                case Condition.BelowHp:
                    condition = new ConditionHpLimit(param);
                    break;
                case Condition.SkillCD:
                    condition = new ConditionSkillCD(param);
                    break;
                case Condition.FoundEnemy:
                    condition = new ConditionEnemy(param);
                    break;
                case Condition.CanGoToPlan:
                    condition = new ConditionCanGoLand(param);
                    break;
                case Condition.BeAttack:
                    condition = new ConditionBeAttack(param);
                    break;
                case Condition.HaveScore:
                    condition = new ConditionHaveScore(param);
                    break;
                case Condition.LavaWillChange:
                    condition = new ConditionLavaWillChange(param);
                    break;
                case Condition.ReceiveGuideMsg:
                    condition = new ConditionReceiveGuideMsg(param);
                    break;
                default:
                    // Unknown condition types return null, which AIBase.CheckCondition treats as a
                    // condition that always passes.
                    break;
            }
            return condition;
        }
    }
}
