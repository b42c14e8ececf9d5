using proto_structs;

/// <summary>
/// Opened with (slot, details only). Shows the building in that slot and its next level from the
/// city_building table. The upgrade finishes at once when its time fits the VIP free time, as the
/// building list's does, else starts a job; instant upgrade pays gold (the gold shortage opens
/// without it); both close the dialog once the server agrees. While the building's job runs, the
/// free button finishes it and the speed-up button opens the instant finish dialog. A new building
/// list or job refreshes it.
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
        UIEventListener.Get(View.btnUpgrade.gameObject).onClick = go => Upgrade();
        UIEventListener.Get(View.btnInstantUpgrade.gameObject).onClick = go => InstantUpgrade();
        UIEventListener.Get(View.btnFree.gameObject).onClick = go =>
            App.ProxyMgr.JobProxy.RequestInstantJob(App.ProxyMgr.JobProxy.GetJobBySlotId(_slot).JobID, () => View.CloseSelf());
        UIEventListener.Get(View.btnSpeedUp.gameObject).onClick = go =>
            App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish, new Tupple<string, System.Action>(App.ProxyMgr.JobProxy.GetJobBySlotId(_slot).JobID, Refresh),
                null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        FTEMask.AddTrigger("BuildingDialogBuildButton", View.btnUpgrade.gameObject);
        FTEMask.AddTrigger("BuildingDialogFreeButton", View.btnFree.gameObject);
        FTEMask.AddTrigger("BuildingDialogSpeedUpButton", View.btnSpeedUp.gameObject);
        AddListener(EventId.BuildingListReceived, param1 => Refresh());
        AddListener(EventId.OneJobAdded, param1 => Refresh());
        AddListener(EventId.OneJobRemoving, param1 => Refresh());
        Refresh();
    }

    void Upgrade()
    {
        Building b = App.ProxyMgr.CityProxy.GetBuilding(_slot);
        GDSKit.city_building next = GDSKit.city_building.GetInstance(b.name, (int)b.level + 1);
        if (App.ProxyMgr.CityProxy.GetBuildingNeedTime(next) <= App.ProxyMgr.VIPProxy.GetJobFreeTime())
        {
            App.ProxyMgr.CityProxy.FreeInstanceUpgradeBuilding(_slot, () => View.CloseSelf());
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.upgrade_job_finish"));
        }
        else
        {
            App.ProxyMgr.CityProxy.UpgradeBuilding(_slot, () => View.CloseSelf());
        }
    }

    /// <summary>
    /// As the instant finish does: without the gold the price shows, the gold shortage opens.
    /// </summary>
    void InstantUpgrade()
    {
        Building b = App.ProxyMgr.CityProxy.GetBuilding(_slot);
        if (!App.ProxyMgr.PlayerProxy.IsEnoughGold(App.ProxyMgr.CityProxy.GetInstantBuildRuby(b.name, (int)b.level + 1)))
        {
            App.GUIMgr.OpenGoldNotEnough();
            return;
        }
        App.ProxyMgr.CityProxy.InstanceUpgradeBuilding(_slot, () => View.CloseSelf());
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
        View.SetData(b.name, b.level, next, needTime, gold, !_infoOnly, App.ProxyMgr.CityProxy.IsBuildingUpgradable(_slot), App.ProxyMgr.JobProxy.GetJobBySlotId(_slot));
    }
}
