/*
 * Searches alliances by tag in the alliance panel. A new search starts again at page 1, and
 * scrolling requests further pages with the same tag. The join and apply buttons send an
 * application unless a sanction is active. Replies of other list types on the shared event are
 * ignored, and the listeners exist only while the view is shown.
 */
using UnityEngine;

public class AllianceSearchMediator : ShowHideMediator<AllianceSearchView>
{
    uint mLastPage;
    /// <summary>
    /// The tag is kept across hide and show, so OnShow repeats the last search.
    /// </summary>
    string mSearchTag = string.Empty;

    public override void OnRegister()
    {
        base.OnRegister();
        View.allianceListView.Init();
        View.allianceListView.hdlRequestData = RequestData;
        View.allianceListView.hdlBtnJoinDirectlyClicked = onBtnJoinDirectlyClicked;
        View.allianceListView.hdlBtnApplyClicked = onBtnApplyClicked;

        View.hdlSearchBtnClicked = OnBtnSearchClicked;

        // The label, the typed text and the caret all share one color.
        View.lblSearchTag.color = new Color(1.0f, 0.972549f, 0.7921569f, 1.0f);
        View.input.activeTextColor = new Color(1.0f, 0.972549f, 0.7921569f, 1.0f);
        View.input.caretColor = new Color(1.0f, 0.972549f, 0.7921569f, 1.0f);
    }

    public override void OnHide()
    {
        // Reset here so the next show requests page 1.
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
        App.ProxyMgr.AllianceProxy.GetAllianceList(proto_structs.AllianceListType.ALLIANCE_LIST_SEARCHED, mLastPage + 1, mSearchTag);
    }

    void OnBtnSearchClicked(string searchTag)
    {
        mSearchTag = searchTag;
        // Page 1 is requested directly and also recorded as the last page, so a scroll before the
        // reply arrives asks for page 2.
        mLastPage = 1;
        View.allianceListView.ClearData();
        App.ProxyMgr.AllianceProxy.GetAllianceList(proto_structs.AllianceListType.ALLIANCE_LIST_SEARCHED, mLastPage, mSearchTag);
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

    void onBtnApplyClicked(string allianceId)
    {
        if (App.ProxyMgr.PlayerProxy.IsInAllianceSanction())
        {
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceSanction);
            return;
        }
        // Sends the same request as the direct join, but without the success toast callback.
        App.ProxyMgr.AllianceProxy.ApplyAlliance(allianceId);
    }

    void OnGetAllianceDate(object param)
    {
        proto_structs.RpAllianceList rp = param as proto_structs.RpAllianceList;
        if (rp.type != proto_structs.AllianceListType.ALLIANCE_LIST_SEARCHED)
        {
            return;
        }

        // The reply's page number replaces the local one, so paging follows the server.
        mLastPage = rp.page;
        View.allianceListView.SetData(rp.allianceList, proto_structs.AllianceListType.ALLIANCE_LIST_RECOMMENDED);
    }

    void OnApplyResultReceived(object param)
    {
        var rp = param as proto_structs.RpApplyAlliance;
        // A direct join only shows a toast; otherwise the row shows its application time.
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
