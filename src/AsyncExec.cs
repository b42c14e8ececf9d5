using System;
using System.Collections;

/// <summary>
/// A tutorial sub-step made of actions: the first runs as the step starts, the second (when given)
/// once the event waited for comes, or with none one frame later, after what the first set going
/// has had a frame to take effect.
/// </summary>
public class AsyncExec : FTEStepBase
{
    private Action mFirst;
    private Action mSecond;
    private EventId mWaitEventId;

    public AsyncExec(Action first, Action second = null, EventId waitEventId = EventId.None)
    {
        mFirst = first;
        mSecond = second;
        mWaitEventId = waitEventId;
    }

    public override IEnumerator Exec()
    {
        mFirst();
        if (mSecond != null)
        {
            if (mWaitEventId != EventId.None)
            {
                SetWaitEventId(mWaitEventId);
                yield return WaitEventId();
            }
            else
            {
                yield return null;
            }
            mSecond();
        }
    }
}
