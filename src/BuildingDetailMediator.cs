using proto_structs;

/// <summary>
/// Opened with (slot, details only). Shows the building in that slot and its next level from the
/// city_building table; upgrade and instant upgrade ask CityProxy and close the dialog once the
/// server agrees. A new building list refreshes it.
/// </summary>
public class BuildingDetailMediator : Mediator<BuildingDetailDialog>
{
    private uint _slot;
    private bool _infoOnly;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var p = (Tupple<uint, bool>)param;
        _slot = p.Item1;
        _infoOnly = p.Item2;
        UIEventListener.Get(View.btnUpgrade.gameObject).onClick = go =>
            App.ProxyMgr.CityProxy.UpgradeBuilding(_slot, () => View.CloseSelf());
        UIEventListener.Get(View.btnInstantUpgrade.gameObject).onClick = go =>
            App.ProxyMgr.CityProxy.InstanceUpgradeBuilding(_slot, () => View.CloseSelf());
        AddListener(EventId.BuildingListReceived, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        Building b = App.ProxyMgr.CityProxy.GetBuilding(_slot);
        if (b == null)
        {
            return;
        }
        int nextLv = (int)b.level + 1;
        GDSKit.city_building next = GDSKit.city_building.HasInstance(b.name, nextLv) ? GDSKit.city_building.GetInstance(b.name, nextLv) : null;
        int needTime = next != null ? App.ProxyMgr.CityProxy.GetBuildingNeedTime(next) : 0;
        int gold = next != null ? App.ProxyMgr.CityProxy.GetInstantBuildRuby(b.name, nextLv) : 0;
        View.SetData(b.name, b.level, next, needTime, gold, !_infoOnly, App.ProxyMgr.CityProxy.IsBuildingUpgradable(_slot));
    }
}
