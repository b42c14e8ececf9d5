using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state a task is in. A task starts as NONE, is RUNNING while its Exec runs, and ends as
/// SUCCESS or FAIL.
/// </summary>
public enum TaskState
{
    NONE,
    RUNNING,
    SUCCESS,
    FAIL,
}

/// <summary>
/// A unit of work written as a coroutine. Exec is handed to TaskMgr.Exec or yielded from another
/// coroutine; the static helpers give waits that work in either.
/// </summary>
public class Task
{
    protected TaskState mState = TaskState.NONE;

    public TaskState State
    {
        get { return mState; }
    }

    public Task()
    {
    }

    public virtual IEnumerator Exec()
    {
        yield break;
    }

    /// <summary>
    /// Waits the given game seconds. At least one frame passes, even for zero.
    /// </summary>
    public static IEnumerator Wait(float seconds)
    {
        float passed = 0f;
        do
        {
            yield return null;
            passed += Time.deltaTime;
        }
        while (passed < seconds);
    }

    /// <summary>
    /// Runs a coroutine with its nested coroutines flattened into one: a yielded IEnumerator is
    /// run to its end in place, any other yielded value is passed on.
    /// </summary>
    public static IEnumerator Recursion(IEnumerator routine)
    {
        Stack<IEnumerator> stack = new Stack<IEnumerator>();
        stack.Push(routine);
        while (stack.Count > 0)
        {
            IEnumerator top = stack.Peek();
            if (!top.MoveNext())
            {
                stack.Pop();
                continue;
            }
            IEnumerator nested = top.Current as IEnumerator;
            if (nested != null)
            {
                stack.Push(nested);
                continue;
            }
            yield return top.Current;
        }
    }

    public static IEnumerator WaitForFrames(int frames)
    {
        for (int i = 0; i < frames; ++i)
        {
            yield return null;
        }
    }
}
