/*
 * Base for AI start conditions; each subclass parses its own parameter string and tests one
 * character.
 */
using UnityEngine;
namespace AI
{
    public abstract class ConditionBase
    {
        public ConditionBase(string param)
        {
        }

        public abstract bool CheckCondition(CharacterBaseCtrl ctrl);
    }
}
