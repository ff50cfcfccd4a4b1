// Stand-in for UnityEngine.Coroutine and the yield instructions (the engine is not available here): a running
// coroutine resumes on the frame loop according to what it yielded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public void Reset()
        {
        }
    }

    // Waits on the unscaled clock, which here advances by the fixed frame step too, so runs repeat.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _waitTime;
        double _until = -1;

        public WaitForSecondsRealtime(float time)
        {
            _waitTime = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (_until < 0) _until = Engine._unscaledTime + _waitTime;
                if (Engine._unscaledTime < _until - Engine.TimeEpsilon) return true;
                _until = -1;
                return false;
            }
        }
    }

    // An operation that completes later (scene or web loads); a coroutine that yields it waits until isDone.
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; protected internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait
        {
            Frame,
            Seconds,
            EndOfFrame,
            FixedUpdate,
            Routine,
            Async,
            Custom
        }

        internal readonly MonoBehaviour _owner;
        internal readonly IEnumerator _root;
        internal readonly string _methodName;
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _done;
        bool _running;
        Wait _wait;
        int _resumeFrame;
        double _until;
        Coroutine _waitOn;
        AsyncOperation _async;
        CustomYieldInstruction _custom;
        readonly List<Coroutine> _waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            _owner = owner;
            _root = routine;
            _methodName = methodName;
            _stack.Push(routine);
        }

        internal void Stop()
        {
            if (_done) return;
            Finish();
        }

        void Finish()
        {
            _done = true;
            _stack.Clear();
            Engine.RemoveCoroutine(this);
            foreach (Coroutine w in _waiters.ToArray())
            {
                if (!w._done && w._waitOn == this) w.Advance();
            }
            _waiters.Clear();
        }

        // Whether what it waits for has come, in the given phase of the frame.
        internal bool IsReady(Engine.Phase phase)
        {
            if (_done || _running) return false;
            switch (_wait)
            {
                case Wait.Frame:
                    return phase == Engine.Phase.Coroutines && Time.frameCount >= _resumeFrame;
                case Wait.Seconds:
                    return phase == Engine.Phase.Coroutines && Time.frameCount >= _resumeFrame && Engine._time >= _until - Engine.TimeEpsilon;
                case Wait.EndOfFrame:
                    return phase == Engine.Phase.EndOfFrame && Time.frameCount >= _resumeFrame;
                case Wait.FixedUpdate:
                    return phase == Engine.Phase.FixedUpdate && Time.frameCount >= _resumeFrame;
                case Wait.Routine:
                    return phase == Engine.Phase.Coroutines && _waitOn._done;
                case Wait.Async:
                    return phase == Engine.Phase.Coroutines && (_async == null || _async.isDone);
                case Wait.Custom:
                    return phase == Engine.Phase.Coroutines && !_custom.keepWaiting;
            }
            return false;
        }

        // Runs the coroutine up to its next yield.
        internal void Advance()
        {
            if (_done || _running) return;
            _running = true;
            try
            {
                while (_stack.Count > 0)
                {
                    IEnumerator top = _stack.Peek();
                    bool moved;
                    try
                    {
                        moved = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        _running = false;
                        Finish();
                        return;
                    }
                    if (_done) return;
                    if (!moved)
                    {
                        _stack.Pop();
                        continue;
                    }
                    if (SetWait(top.Current)) return;
                }
            }
            finally
            {
                _running = false;
            }
            Finish();
        }

        // Records what the coroutine waits on; false when it goes on at once (a nested routine was pushed).
        bool SetWait(object y)
        {
            Engine.Phase phase = Engine.CurrentPhase;
            int next = Time.frameCount + 1;
            _async = null;
            _custom = null;
            _waitOn = null;
            if (y == null)
            {
                _wait = Wait.Frame;
                _resumeFrame = next;
            }
            else if (y is WaitForSeconds)
            {
                _wait = Wait.Seconds;
                _resumeFrame = next;
                _until = Engine._time + ((WaitForSeconds)y)._seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                _wait = Wait.EndOfFrame;
                _resumeFrame = Engine.InFrame && phase < Engine.Phase.EndOfFrame ? Time.frameCount : next;
            }
            else if (y is WaitForFixedUpdate)
            {
                _wait = Wait.FixedUpdate;
                _resumeFrame = Engine.InFrame && phase < Engine.Phase.FixedUpdate ? Time.frameCount : next;
            }
            else if (y is Coroutine)
            {
                Coroutine other = (Coroutine)y;
                if (other._done) return false;
                _wait = Wait.Routine;
                _waitOn = other;
                other._waiters.Add(this);
            }
            else if (y is AsyncOperation)
            {
                _async = (AsyncOperation)y;
                if (_async.isDone) return false;
                _wait = Wait.Async;
            }
            else if (y is CustomYieldInstruction)
            {
                _custom = (CustomYieldInstruction)y;
                if (!_custom.keepWaiting) return false;
                _wait = Wait.Custom;
            }
            else if (y is IEnumerator)
            {
                _stack.Push((IEnumerator)y);
                return false;
            }
            else
            {
                // any other value waits one frame, as the engine does
                _wait = Wait.Frame;
                _resumeFrame = next;
            }
            return true;
        }
    }
}
