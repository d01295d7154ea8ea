// Stands for the yield instructions of UnityEngine (Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation, ...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class YieldInstruction { }

    /// <summary>A running coroutine: a stack of nested IEnumerators stepped by the frame loop.</summary>
    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal float m_resumeAt;
        internal int m_lastStepFrame = -1;
        internal bool m_done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        internal void Stop() { m_done = true; m_stack.Clear(); }

        /// <summary>True if the thing this coroutine waits on is over (end-of-frame waits only in the end-of-frame phase).</summary>
        internal bool Ready(bool endOfFrame)
        {
            var w = m_wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= m_resumeAt;
            if (w is Coroutine c) return c.m_done;
            if (w is AsyncOperation op) return op.isDone;
            // A yielded Task, or any object with a bool IsCompleted property, is waited on here
            // until it completes. Unity instead resumes after one frame for a yielded object it
            // does not know.
            if (w is System.Threading.Tasks.Task t) return t.IsCompleted;
            var p = w.GetType().GetProperty("IsCompleted");
            if (p != null && p.PropertyType == typeof(bool)) return (bool)p.GetValue(w);
            // A yielded WaitForFixedUpdate also ends up here, so it resumes on the next ordinary
            // step, not after the next FixedUpdate as in Unity.
            return true;
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void Step()
        {
            m_lastStepFrame = Time.frameCount;
            while (!m_done)
            {
                if (m_stack.Count == 0) { m_done = true; return; }
                var top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more)
                {
                    m_stack.Pop();
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator)
                {
                    m_stack.Push((IEnumerator)y);
                    continue;
                }
                m_wait = y;
                if (y is WaitForSeconds ws) m_resumeAt = Time.time + ws.m_Seconds;
                return;
            }
        }
    }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }

    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>An operation that finishes over frames; a coroutine yielding it waits until it is done.</summary>
    public partial class AsyncOperation : YieldInstruction
    {
        bool m_done;
        public virtual bool isDone { get { return m_done; } }
        internal void SetDone() { m_done = true; }
    }
}
