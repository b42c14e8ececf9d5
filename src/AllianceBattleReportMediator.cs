using proto_structs;

/// <summary>
/// The alliance battle reports tab: the raids on and by the alliance's members, and the alliance's
/// history; a tab asks AllianceProxy for its first page, the arrival fills it.
/// </summary>
public class AllianceBattleReportMediator : ShowHideMediator<AllianceBattleReportView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.initList();
        EventDelegate.Add(View.togRaidButton.onChange, () => { if (View.togRaidButton.value) ShowRaids(); });
        EventDelegate.Add(View.togRaidHistroy.onChange, () => { if (View.togRaidHistroy.value) ShowHistory(); });
        AddListener(EventId.AllianceRaidList, param => View.SetPvpReportList(App.ProxyMgr.AllianceProxy.raidList));
        AddListener(EventId.AllianceRaidHistroyList, param => View.SetHistroyReportList(App.ProxyMgr.AllianceProxy.raidHistoryList));
    }

    public override void OnShow()
    {
        base.OnShow();
        ShowRaids();
    }

    void ShowRaids()
    {
        View.pageType = AllianceBattleReportView.PAGE_TYPE.RAID;
        App.ProxyMgr.AllianceProxy.GetRaidList(1);
    }

    void ShowHistory()
    {
        View.pageType = AllianceBattleReportView.PAGE_TYPE.RAID_HISTROY;
        App.ProxyMgr.AllianceProxy.GetRaidHistroy(1);
    }
}
