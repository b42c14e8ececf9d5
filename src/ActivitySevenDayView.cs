/// <summary>
/// The view of the seven-day activity: each login day's reward (the login rewards the server lists,
/// a day of sevendays_login each), the days taken marked, and the button that takes today's.
/// </summary>
public class ActivitySevenDayView : ActivityInfoView
{
    public UIGrid dayGrid;
    public UIButton btnGet;
    public UILabel lblBtnGet;

    public void SetDays()
    {
        ActivityLoginProxy proxy = App.ProxyMgr.ActivityLoginProxy;
        var rows = UIGridItems.Fill<ActivityLoginRewardItem>(dayGrid, "ActivityLoginRewardItem", proxy.GetRewardCount());
        for (int i = 0; i < rows.Count; i++)
        {
            if (rows[i].dropRoot.transform.childCount == 0)
            {
                rows[i].Init(i, App.ResMgr.LoadSync<UnityEngine.GameObject>("DropItem"));
            }
            rows[i].UpdateInfo();
        }
        btnGet.isEnabled = !proxy.IsTodayClaimed();
        lblBtnGet.text = DI18n.T(proxy.IsTodayClaimed() ? "button.claimed" : "button.claim");
    }
}
