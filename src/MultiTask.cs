/*
 * Wraps each sub-task so that its end lowers a shared counter, hands it to App.TaskMgr, and Exec
 * yields until that counter reaches zero before it reports SUCCESS.
 */
using System.Collections;
using System.Collections.Generic;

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
        // The list is emptied once every sub-task is handed over, so a later Exec runs only
        // sub-tasks added since; with none, running starts at 0 and Exec succeeds at once.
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
