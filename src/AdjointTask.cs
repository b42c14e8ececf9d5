using System.Collections;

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
