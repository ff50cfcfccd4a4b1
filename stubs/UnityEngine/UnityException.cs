// Stand-in for UnityEngine.UnityException (the engine is not available here): the error the engine raises.
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
