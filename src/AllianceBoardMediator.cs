/*
 * Drives the paged board list. The list view asks for more through hdlRequestData, and the reply
 * arrives as an AllianceListReceived event. mLastPage, set from that reply, decides which page is
 * asked for next.
 */
using proto_structs;

/// <summary>
/// The alliance board tab: the alliances on the board, page by page; join applies to the one
/// picked.
/// </summary>
public class AllianceBoardMediator : ShowHideMediator<AllianceBoardView>
{
    uint mLastPage;

    public override void OnRegister()
    {
        base.OnRegister();
        View.allianceListView.Init();
        // Asks for mLastPage + 1, so the first request after OnShow is for page 1 and the next is
        // for page 2.
        View.allianceListView.hdlRequestData = () => App.ProxyMgr.AllianceProxy.GetAllianceList(AllianceListType.ALLIANCE_LIST_BOARD, mLastPage + 1);
        View.allianceListView.hdlBtnJoinDirectlyClicked = Apply;
        // Direct join and apply both send the same application request.
        View.allianceListView.hdlBtnApplyClicked = Apply;
    }

    public override void OnShow()
    {
        base.OnShow();
        mLastPage = 0;
        View.allianceListView.SetNullData();
        AddListener(EventId.AllianceListReceived, OnAllianceList);
        View.allianceListView.hdlRequestData();
    }

    public override void OnHide()
    {
        base.OnHide();
        RmListener(EventId.AllianceListReceived);
    }

    void Apply(string allianceId)
    {
        App.ProxyMgr.AllianceProxy.ApplyAlliance(allianceId);
    }

    void OnAllianceList(object param)
    {
        RpAllianceList rp = param as RpAllianceList;
        // The event carries other list types too; only board replies move mLastPage or fill this
        // list.
        if (rp.type == AllianceListType.ALLIANCE_LIST_BOARD)
        {
            mLastPage = rp.page;
            View.allianceListView.SetData(rp.allianceList, rp.type);
        }
    }
}
