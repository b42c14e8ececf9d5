/*
 * Lists recommended alliances in the alliance panel, with paging, and lets the player join one
 * directly. If a sanction is active, the sanction dialog opens instead. Each show starts from page
 * 1 with an empty list, and the list and apply-result listeners exist only while the view is
 * shown.
 */
using UnityEngine;

public class AllianceRecommendMediator : ShowHideMediator<AllianceRecommendView>
{
    uint mLastPage;

    public override void OnRegister()
    {
        base.OnRegister();
        View.allianceListView.Init();
        View.allianceListView.hdlRequestData = RequestData;
        View.allianceListView.hdlBtnJoinDirectlyClicked = onBtnJoinDirectlyClicked;
    }

    public override void OnHide()
    {
        // Resetting the page here makes the next OnShow request page 1.
        mLastPage = 0;
        base.OnHide();
        RmListener(EventId.AllianceListReceived);
        RmListener(EventId.AllianceApplyResult);
    }

    public override void OnShow()
    {
        View.allianceListView.ClearData();
        View.allianceListView.SetNullData();
        RequestData();
        base.OnShow();
        AddListener(EventId.AllianceListReceived, OnGetAllianceDate);
        AddListener(EventId.AllianceApplyResult, OnApplyResultReceived);
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    void RequestData()
    {
        App.ProxyMgr.AllianceProxy.GetAllianceList(proto_structs.AllianceListType.ALLIANCE_LIST_RECOMMENDED, mLastPage + 1);
    }

    void onBtnJoinDirectlyClicked(string allianceId)
    {
        if (App.ProxyMgr.PlayerProxy.IsInAllianceSanction())
        {
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceSanction);
            return;
        }
        App.ProxyMgr.AllianceProxy.ApplyAlliance(allianceId, () =>
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.join_alliance_successfully"));
        });
    }

    void OnGetAllianceDate(object param)
    {
        proto_structs.RpAllianceList rp = param as proto_structs.RpAllianceList;
        // The same event also carries other list types, such as searched lists, so only
        // recommended replies are applied here.
        if (rp.type != proto_structs.AllianceListType.ALLIANCE_LIST_RECOMMENDED)
        {
            return;
        }

        mLastPage = rp.page;
        View.allianceListView.SetData(rp.allianceList, proto_structs.AllianceListType.ALLIANCE_LIST_RECOMMENDED);
    }

    void OnApplyResultReceived(object param)
    {
        var rp = param as proto_structs.RpApplyAlliance;
        // A direct join only shows a toast; otherwise the row's apply state is refreshed with the
        // application time.
        if (rp.isDirectlyJoin)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.join_alliance_successfully"));
        }
        else
        {
            View.allianceListView.RefreshApplyInfo(rp.allianceId, rp.appliedTime);
        }
    }
}
