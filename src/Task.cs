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

/// <summary>
/// Runs its sub-tasks side by side and ends when the last of them has ended.
/// </summary>
public class MultiTask : Task
{
    private List<IEnumerator> mSubTasks = new List<IEnumerator>();

    public void AddSubTask(IEnumerator subTask)
    {
        if (subTask != null)
        {
            mSubTasks.Add(subTask);
        }
    }

    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        int running = mSubTasks.Count;
        foreach (IEnumerator subTask in mSubTasks)
        {
            App.TaskMgr.Exec(RunSubTask(subTask, () => --running));
        }
        mSubTasks.Clear();
        while (running > 0)
        {
            yield return null;
        }
        mState = TaskState.SUCCESS;
    }

    private IEnumerator RunSubTask(IEnumerator subTask, System.Action onEnd)
    {
        yield return subTask;
        onEnd();
    }
}

/// <summary>
/// Runs a main coroutine and calls the adjoint action once a frame while it runs, e.g. to move a
/// progress bar along a long load.
/// </summary>
public class AdjointTask : Task
{
    private IEnumerator mMainTask;
    private System.Action mAdjoint;

    public AdjointTask(IEnumerator mainTask, System.Action adjoint)
    {
        mMainTask = mainTask;
        mAdjoint = adjoint;
    }

    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        bool done = false;
        App.TaskMgr.Exec(RunMain(() => done = true));
        while (!done)
        {
            if (mAdjoint != null)
            {
                mAdjoint();
            }
            yield return null;
        }
        mState = TaskState.SUCCESS;
    }

    private IEnumerator RunMain(System.Action onEnd)
    {
        yield return mMainTask;
        onEnd();
    }
}
