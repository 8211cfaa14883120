// Stand-in for the Unity engine API: coroutines and what they can wait for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // Waits in scaled time: a zero timeScale holds it.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        private int m_resumeFrame;
        private double m_resumeTime;
        private Coroutine m_waitFor;
        private AsyncOperation m_waitOperation;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }

        internal bool Ready =>
            !m_done && Time.frameCount >= m_resumeFrame && Time.s_time + 1e-5 >= m_resumeTime
            && (m_waitFor == null || m_waitFor.m_done) && (m_waitOperation == null || m_waitOperation.isDone);

        // Runs until the routine yields something to wait for, or ends.
        internal void Step()
        {
            try
            {
                while (m_stack.Count > 0 && !m_done)
                {
                    IEnumerator routine = m_stack.Peek();
                    if (!routine.MoveNext())
                    {
                        m_stack.Pop();
                        continue;
                    }
                    object current = routine.Current;
                    if (current is IEnumerator nested)
                    {
                        m_stack.Push(nested);
                        continue;
                    }
                    // null and anything unknown: the next frame.
                    m_resumeFrame = Time.frameCount + 1;
                    m_resumeTime = current is WaitForSeconds wait ? Time.s_time + wait.m_Seconds : 0;
                    m_waitFor = current as Coroutine;
                    m_waitOperation = current as AsyncOperation;
                    return;
                }
                m_done = true;
            }
            catch
            {
                m_done = true;
                // When stepped from Tick, the exception escapes the whole frame here, whereas
                // Unity logs it, ends the coroutine and carries on.
                throw;
            }
        }
    }
}
