using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs tasks as coroutines on its own object, and runs actions handed over from other threads on
/// the main thread, in the order they came, at the next Update.
/// </summary>
public class TaskMgr : MonoBehaviour
{
    private Queue<Action> mMainThreadTasks = new Queue<Action>();

    public Coroutine Exec(IEnumerator task)
    {
        return StartCoroutine(task);
    }

    public Coroutine Exec(Task task)
    {
        return StartCoroutine(task.Exec());
    }

    /// <summary>
    /// May be called from any thread.
    /// </summary>
    public void AddMainThreadTasks(Action task)
    {
        lock (mMainThreadTasks)
        {
            mMainThreadTasks.Enqueue(task);
        }
    }

    /// <summary>
    /// Stops every running coroutine and drops the actions not yet run.
    /// </summary>
    public void ClearAllTasks()
    {
        StopAllCoroutines();
        lock (mMainThreadTasks)
        {
            mMainThreadTasks.Clear();
        }
    }

    void Update()
    {
        while (true)
        {
            Action task;
            lock (mMainThreadTasks)
            {
                if (mMainThreadTasks.Count == 0)
                {
                    break;
                }
                task = mMainThreadTasks.Dequeue();
            }
            try
            {
                task();
            }
            catch (Exception e)
            {
                DebugLogger.LogException(e);
            }
        }
    }
}
