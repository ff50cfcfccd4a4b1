// Stand-in for UnityEngine.MonoBehaviour (the engine is not available here): a script; the frame loop (Engine)
// calls its messages by name, and it runs coroutines and Invoke timers.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool _awoken;
        [NonSerialized] internal bool _started;
        [NonSerialized] internal bool _onEnableCalled;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            return StartRoutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value != null ? 1 : 0) ?? Messages.Find(GetType(), methodName, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            IEnumerator routine = (IEnumerator)Messages.Invoke(m, this, args);
            return routine == null ? null : StartRoutine(routine, methodName);
        }

        Coroutine StartRoutine(IEnumerator routine, string methodName)
        {
            if (_destroyed || _gameObject == null || _gameObject._isAsset || !_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            Engine.AddCoroutine(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.CoroutinesOf(this))
            {
                if (c._root == routine) c.Stop();
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine._owner == this) routine.Stop();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.CoroutinesOf(this))
            {
                if (c._methodName == methodName) c.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.CoroutinesOf(this)) c.Stop();
        }

        // ---- invoke timers ----

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }

        // Calls the method after time, then every repeatRate seconds (once a frame at the most).
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvokes(this, methodName);
        }
    }
}
