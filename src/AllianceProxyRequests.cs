using proto_structs;

/// <summary>
/// The alliance responses whose contents AllianceProxy keeps, and the requests that carry
/// arguments.
/// </summary>
public partial class AllianceProxy
{
    partial void RegisterDataListeners(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_INFO, OnRpAllianceInfo);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RAID_COUNT, OnRpAllianceRaidCount);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RAID_LIST, OnRpAllianceRaidList);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RAID_HISTORY, OnRpAllianceRaidHistory);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_HELP, OnRpAllianceHelp);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_MEMBERS_SHORTCUTS, OnRpAllianceMembersShortcut);
            App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_GIFT_LIST, OnRpAllianceGiftList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_INFO, OnRpAllianceInfo);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RAID_COUNT, OnRpAllianceRaidCount);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RAID_LIST, OnRpAllianceRaidList);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RAID_HISTORY, OnRpAllianceRaidHistory);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_HELP, OnRpAllianceHelp);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_MEMBERS_SHORTCUTS, OnRpAllianceMembersShortcut);
            App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_GIFT_LIST, OnRpAllianceGiftList);
        }
    }

    void OnRpAllianceInfo(object rp)
    {
        allianceInfo = (rp as RpAllianceInfo).allianceInfo;
        App.EventMgr.Post(EventId.AllianceInfoReceived, allianceInfo);
    }

    void OnRpAllianceRaidCount(object rp)
    {
        raidCount = (int)(rp as RpAllianceRaidCount).count;
        App.EventMgr.Post(EventId.AllianceRaidCount, raidCount);
    }

    void OnRpAllianceRaidList(object rp)
    {
        RpAllianceRaidList list = rp as RpAllianceRaidList;
        nowRaidPage = list.page;
        totalRaidPage = list.totalPage;
        App.EventMgr.Post(EventId.AllianceRaidList, list);
    }

    void OnRpAllianceRaidHistory(object rp)
    {
        RpAllianceRaidHistoryList list = rp as RpAllianceRaidHistoryList;
        nowRaidHistroyPage = list.page;
        totalRaidHistroyPage = list.totalPage;
        App.EventMgr.Post(EventId.AllianceRaidHistroyList, list);
    }

    void OnRpAllianceHelp(object rp)
    {
        mAllianceHelpCount = (int)(rp as RpAllianceHelp).helpCount;
        App.EventMgr.Post(EventId.AllianceHelpUpdated, mAllianceHelpCount);
    }

    void OnRpAllianceMembersShortcut(object rp)
    {
        RpAllianceMembersShortcut shortcut = rp as RpAllianceMembersShortcut;
        memberShortCutList = shortcut.members;
        mainHallShortCutList = shortcut.mainHalls;
        App.EventMgr.Post(EventId.AllianceMemberShortCutChanged, shortcut);
    }

    void OnRpAllianceGiftList(object rp)
    {
        RpAllianceGiftList list = rp as RpAllianceGiftList;
        mAllianceGiftCount = list.giftList.Count;
        App.EventMgr.Post(EventId.AllianceGiftOperationUpdate, list);
    }

    public void GetAllianceList(AllianceListType type, uint page, string tag = null)
    {
        RqAllianceList rq = RequestVO.Create<RqAllianceList>();
        rq.type = type;
        rq.page = page;
        rq.tag = tag;
        App.SocketMgr.SendProto(common.RequestId.H_ALLIANCE_LIST, rq.rqData.seqNum, rq, true);
    }

    public void ApplyAlliance(string allianceId, SocketMgr.SuccessCallback successCallback = null)
    {
        RqApplyAlliance rq = RequestVO.Create<RqApplyAlliance>();
        rq.allianceId = allianceId;
        App.SocketMgr.SendProto(common.RequestId.H_APPLY_ALLIANCE, rq.rqData.seqNum, rq, true, successCallback);
    }

    public void GetAllianceMemberList(uint page)
    {
        RqAllianceMemberList rq = RequestVO.Create<RqAllianceMemberList>();
        rq.page = page;
        App.SocketMgr.SendProto(common.RequestId.H_ALLIANCE_MEMBER_LIST, rq.rqData.seqNum, rq, true);
    }

    public void GetRaidList(uint page = 1)
    {
        RqAllianceRaidList rq = RequestVO.Create<RqAllianceRaidList>();
        rq.page = page;
        App.SocketMgr.SendProto(common.RequestId.H_GET_ALLIANCE_RAID_LIST, rq.rqData.seqNum, rq, true);
    }

    public void GetRaidHistroy(uint page)
    {
        RqAllianceRaidHistoryList rq = RequestVO.Create<RqAllianceRaidHistoryList>();
        rq.page = page;
        App.SocketMgr.SendProto(common.RequestId.H_GET_ALLIANCE_RAID_HISTORY_LIST, rq.rqData.seqNum, rq, true);
    }

    public void RequestAllianceRecruitInfo(string allianceId)
    {
        RqAllianceSummaryInfo rq = RequestVO.Create<RqAllianceSummaryInfo>();
        rq.allianceId = allianceId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_ALLIANCE_SUMMARY_INFO, rq.rqData.seqNum, rq, true);
    }

    public void AllianceMemberManagement(MemberManagementType type, string playerId, AllianceTitle title, SocketMgr.SuccessCallback successCallback)
    {
        RqAllianceMemberManagement rq = RequestVO.Create<RqAllianceMemberManagement>();
        rq.type = type;
        rq.playerId = playerId;
        rq.title = title;
        App.SocketMgr.SendProto(common.RequestId.H_ALLIANCE_MEMBER_MANAGEMENT, rq.rqData.seqNum, rq, true, successCallback);
    }
}
