/// <summary>
/// Shows the seven-day activity: asks for the login rewards as it opens, shows them as they come
/// and as the player changes, and its button claims today's.
/// </summary>
public class ActivitySevenDayMediator : ActivityInfoMediator<ActivitySevenDayView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.ActivityLoginReward, p => View.SetDays());
        AddListener(EventId.PlayerUpdate, p => View.SetDays());
        UIEventListener.Get(View.btnGet.gameObject).onClick = go => App.ProxyMgr.ActivityLoginProxy.ClaimReward(() =>
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.loginreward.success")));
        View.SetDays();
        App.ProxyMgr.ActivityLoginProxy.GetRewardList();
    }
}
