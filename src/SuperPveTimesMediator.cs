/// <summary>
/// Opened with the tile level. Shows the attacks left and bought for it; buy asks PveProxy for one
/// more attack and closes once the server agrees.
/// </summary>
public class SuperPveTimesMediator : Mediator<SuperPveTimesDialog>
{
    private int _level;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        _level = (int)param;
        View.SetTexts(DI18n.T("dialog.super_pve.buy_times.title"), DI18n.T("dialog.super_pve.buy_times.desc"), DI18n.T("button.buy"));
        View.hdlOk = () => App.ProxyMgr.PveProxy.BuySuperPveAttackTimes(_level, 1, () => View.CloseSelf());
        AddListener(EventId.SuperPveLeftAttackTImesUpdated, param1 => Refresh());
        AddListener(EventId.SuperPveBoughtTImesUpdated, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        int bought = App.ProxyMgr.PveProxy.GetBoughtSuperPveTimesByLv(_level);
        View.lblLeft.text = App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(_level).ToString();
        View.lblBought.text = bought.ToString();
    }
}
