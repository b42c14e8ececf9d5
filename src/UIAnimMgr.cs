using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the interface animations, one at a time per animation type. When a task starts while one
/// of its type runs, the new task's conflict handler, given the running task's conflict
/// parameter, decides: None runs both, Queue runs the new one after, InterrputAndInsert
/// interrupts the running one's animations, lets it end (its interrupt handler waits for that)
/// and then runs the new one, Reject drops the new one.
/// </summary>
public class UIAnimMgr
{
    private Dictionary<UIAnimTask.UIAnimType, UIAnimTask> mRunning = new Dictionary<UIAnimTask.UIAnimType, UIAnimTask>();
    private Dictionary<UIAnimTask.UIAnimType, Queue<UIAnimTask>> mQueued = new Dictionary<UIAnimTask.UIAnimType, Queue<UIAnimTask>>();

    public void StartAnim(UIAnimTask task)
    {
        UIAnimTask running;
        if (!mRunning.TryGetValue(task.animType, out running))
        {
            Run(task);
            return;
        }
        UIAnimTask.UIAnimConflictType conflict = UIAnimTask.UIAnimConflictType.None;
        if (task.checkConflictHandler != null)
        {
            conflict = task.checkConflictHandler(running.conflictPara);
        }
        switch (conflict)
        {
            case UIAnimTask.UIAnimConflictType.None:
                Run(task);
                break;
            case UIAnimTask.UIAnimConflictType.Queue:
                Queue<UIAnimTask> queue;
                if (!mQueued.TryGetValue(task.animType, out queue))
                {
                    queue = new Queue<UIAnimTask>();
                    mQueued.Add(task.animType, queue);
                }
                queue.Enqueue(task);
                break;
            case UIAnimTask.UIAnimConflictType.InterrputAndInsert:
                App.TaskMgr.Exec(InterruptAndRun(running, task));
                break;
            case UIAnimTask.UIAnimConflictType.Reject:
                break;
        }
    }

    /// <summary>
    /// Forgets the running and queued animations without stopping them, e.g. when the scene
    /// changes under them.
    /// </summary>
    public void ResetFlags()
    {
        mRunning.Clear();
        mQueued.Clear();
    }

    public void DoCleanUp()
    {
        ResetFlags();
    }

    private void Run(UIAnimTask task)
    {
        mRunning[task.animType] = task;
        App.TaskMgr.Exec(RunCo(task));
    }

    private IEnumerator RunCo(UIAnimTask task)
    {
        yield return task.Exec();
        UIAnimTask running;
        if (mRunning.TryGetValue(task.animType, out running) && running == task)
        {
            mRunning.Remove(task.animType);
            Queue<UIAnimTask> queue;
            if (mQueued.TryGetValue(task.animType, out queue) && queue.Count > 0)
            {
                Run(queue.Dequeue());
            }
        }
    }

    private IEnumerator InterruptAndRun(UIAnimTask running, UIAnimTask task)
    {
        mRunning[task.animType] = task;
        yield return running.Interrupt();
        Run(task);
    }
}
