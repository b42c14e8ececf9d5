/// <summary>
/// The alliance's territory tab: shows the flags placed, whether the player stands in the
/// territory and whether a ranking reward waits, again when the territory list changes.
/// </summary>
public class AllianceTerritoryViewMediator : ShowHideMediator<AllianceTerritoryView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.AllianceTrerritoryListUpdate, param => Refresh());
    }

    public override void OnShow()
    {
        base.OnShow();
        Refresh();
    }

    void Refresh()
    {
        AllianceTerritoryProxy proxy = App.ProxyMgr.AllianceTerritoryProxy;
        View.lblFlagCount.text = proxy.GetAllianceFlagCount().ToString();
        View.lblInArea.text = DI18n.T(proxy.IsInTerritoryArea() ? "alliance.territory.in_area" : "alliance.territory.out_area");
        View.objRewardNotify.SetActive(proxy.IsTerritoryRankRewardNotClaimed());
    }
}
