using System;
using System.Collections;

/// <summary>
/// A tutorial sub-step made of actions: the first runs as the step starts, the second (when given)
/// one frame later, after what the first set going has had a frame to take effect.
/// </summary>
public class AsyncExec : FTEStepBase
{
    private Action mFirst;
    private Action mSecond;

    public AsyncExec(Action first, Action second = null)
    {
        mFirst = first;
        mSecond = second;
    }

    public override IEnumerator Exec()
    {
        mFirst();
        if (mSecond != null)
        {
            yield return null;
            mSecond();
        }
    }
}
