/// <summary>
/// The alliance's territory tab: shows the flags placed, whether the player stands in the
/// territory and whether a ranking reward waits, again when the territory list changes. Opened from
/// an open tile's alliance building menu (AllianceTerritoryProxy.buildBuildingPos), its build button
/// builds a stronghold there and goes back to the map once the server agrees.
/// </summary>
public class AllianceTerritoryViewMediator : ShowHideMediator<AllianceTerritoryView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.AllianceTrerritoryListUpdate, param => Refresh());
        UIEventListener.Get(View.btnBuild.gameObject).onClick = go => App.ProxyMgr.AllianceTerritoryProxy.ReqCreateBuilding(AllianceTerritoryProxy.STRONGHOLD_TYPE, () =>
        {
            App.ProxyMgr.AllianceTerritoryProxy.buildBuildingPos = default(Coord);
            App.GUIMgr.MainChrome.CloseEventMenu(null);
        });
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
        View.btnBuild.gameObject.SetActive(proxy.buildBuildingPos != default(Coord));
        View.lblBuild.text = AllianceTerritoryProxy.GetAllianceBuildingName(AllianceTerritoryProxy.STRONGHOLD_TYPE) + " X:" + proxy.buildBuildingPos.x + " Y:" + proxy.buildBuildingPos.y;
    }
}
