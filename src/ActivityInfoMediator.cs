/// <summary>
/// The mediator of an activity view opened by the activity dialog with (view id, ActivityData):
/// shows the activity and counts its time down once a second from its proxy.
/// </summary>
public class ActivityInfoMediator<T> : Mediator<T> where T : ActivityInfoView
{
    protected ActivityData mData;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        mData = args != null && args.Length > 1 ? args[1] as ActivityData : null;
        if (mData == null)
        {
            return;
        }
        View.SetData(mData);
        AddListener(EventId.HeartBeat, OnHeartBeat);
        OnHeartBeat(null);
    }

    void OnHeartBeat(object param)
    {
        IActivityProxy proxy = ActivityDataManager.GetInstance().GetProxy(mData.type);
        View.SetRemainingTime(proxy != null && proxy.IsShowCountDown(), proxy != null ? proxy.GetRemainingTime() : 0);
    }
}
