/*
 * Abstract interrupt rule that reports an AiLogicState.
 */
using UnityEngine;

namespace AI
{
    public abstract class InterruptBase
    {
        public abstract AiLogicState GetState();
    }
}
