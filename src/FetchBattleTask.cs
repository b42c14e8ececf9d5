using System.Collections;
using EventKit;

/// <summary>
/// Asks the server, after an optional delay, for the battle running at a tile, answering through
/// the arg's callbacks. The interrupting event, if it comes during the delay, drops the request.
/// </summary>
public class FetchBattleTask : Task, IEventListener
{
    public class Arg
    {
        public int x;
        public int y;
        public float delay;
        public EventId interruptedEventId;
        public SocketMgr.FailCallbak onFail;
        public BattleProxy.OnBattleDataCallback onData;
    }

    private Arg mArg;
    private bool mInterrupted;

    public FetchBattleTask(Arg arg)
    {
        mArg = arg;
    }

    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        App.EventMgr.Register(mArg.interruptedEventId, this);
        if (mArg.delay > 0)
        {
            yield return Task.Wait(mArg.delay);
        }
        App.EventMgr.Remove(mArg.interruptedEventId, this);
        if (mInterrupted)
        {
            mState = TaskState.FAIL;
            yield break;
        }
        App.ProxyMgr.BattleProxy.GetBattleRunningAtTile(mArg.x, mArg.y, mArg.onFail, mArg.onData);
        mState = TaskState.SUCCESS;
    }

    public void OnEvent(EventId eventId, object param)
    {
        mInterrupted = true;
    }
}
