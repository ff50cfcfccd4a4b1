// Part of the UnityEngine stand-in (the engine is not available here): calls a script's messages (Awake, Update,
// SendMessage targets, Invoke targets, ...) by name, whatever their visibility, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, MethodInfo> _cache = new Dictionary<string, MethodInfo>();

        // The most derived method of that name taking argCount parameters (a one-argument call also accepts a
        // method without parameters).
        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + argCount;
            MethodInfo found;
            if (_cache.TryGetValue(key, out found)) return found;
            found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount)
                    {
                        found = m;
                        break;
                    }
                    if (n == 0 && argCount == 1 && found == null) found = m;
                }
            }
            _cache[key] = found;
            return found;
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                throw;
            }
        }

        // Calls the message if the script has it; an exception is logged and the loop goes on. A message that
        // returns IEnumerator (such as Start) runs as a coroutine.
        internal static bool Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m == null) return false;
            Run(mb, m, null);
            return true;
        }

        internal static bool Send(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = Find(mb.GetType(), name, value == null ? 0 : 1);
            if (m == null && value == null) m = Find(mb.GetType(), name, 1);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            Run(mb, m, args);
            return true;
        }

        static void Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(mb, args);
                IEnumerator routine = result as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }
    }
}
