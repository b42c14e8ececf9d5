// Stand-in for the Unity engine: coroutines and what they can wait on. A coroutine runs until its
// first yield when started, then resumes each frame once what it yielded is over: null (the next
// frame), WaitForSeconds (game time), WaitForEndOfFrame, another Coroutine, an AsyncOperation, or a
// nested IEnumerator (run to its end first, the caller going on the next frame if it ended as it
// started; CustomYieldInstruction is one).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_IsDone ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        object m_Wait;
        int m_WaitFrame;
        float m_ResumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        internal void Stop() { m_Done = true; m_Stack.Clear(); }

        internal bool WaitsForEndOfFrame { get { return m_Wait is WaitForEndOfFrame; } }

        internal bool Ready
        {
            get
            {
                if (m_Done) return false;
                switch (m_Wait)
                {
                    case WaitForSeconds _: return Time.time >= m_ResumeAt;
                    case WaitForEndOfFrame _: return true;
                    case Coroutine c: return c.m_Done;
                    case AsyncOperation op: return op.isDone;
                    default: return Time.frameCount > m_WaitFrame;
                }
            }
        }

        // Runs the routine until it yields something to wait on or ends.
        internal void Step()
        {
            // The nested routines started in this step: one that ends before it waits on anything
            // hands back to its caller on the next frame, as the engine's do.
            int startedNow = 0;
            while (!m_Done)
            {
                if (m_Stack.Count == 0) { m_Done = true; return; }
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (startedNow > 0) { m_Wait = null; m_WaitFrame = Time.frameCount; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { m_Stack.Push(nested); startedNow++; continue; }
                m_Wait = y;
                m_WaitFrame = Time.frameCount;
                if (y is WaitForSeconds w) m_ResumeAt = Time.time + w.m_Seconds;
                return;
            }
        }
    }
}
