using System.Collections;

/// <summary>
/// Loads the game design tables from the mirrored files, starts the proxies that read them, and
/// posts GdsInitFinish when they are in.
/// </summary>
public class InitGDSTask : Task
{
    public override IEnumerator Exec()
    {
        mState = TaskState.RUNNING;
        yield return App.GDSMgr.StartInit();
        yield return App.GDSMgr.InitGDSData();
        yield return App.GDSMgr.FinishInit();
        App.ProxyMgr.InitGDSDependentProxys();
        App.ProxyMgr.PaymentProxy.OnGDSInitFinish();
        mState = App.GDSMgr.IsDataCorrupted ? TaskState.FAIL : TaskState.SUCCESS;
        App.EventMgr.Post(EventId.GdsInitFinish, null);
    }
}
