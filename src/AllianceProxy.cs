using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The player's alliance: its info, the members' and main halls' map positions, raid reports,
/// help requests, and the rank rights. ALLIANCE_INFO posts AllianceInfoReceived,
/// ALLIANCE_MEMBERS_SHORTCUTS AllianceMemberShortCutChanged, each with no param (the listeners read
/// what is kept here); the lists asked for page by page (ALLIANCE_LIST, ALLIANCE_MEMBER_LIST,
/// APPLY_ALLIANCE, ALLIANCE_SUMMARY_INFO, ALLIANCE_APPLICATION_LIST) are handed on with their
/// events as they came.
/// </summary>
public class AllianceProxy : Proxy
{
    /// <summary>
    /// The rank columns of the rights table, leader first.
    /// </summary>
    private static readonly AllianceTitle[] TITLE_ORDER =
    {
        AllianceTitle.ALLIANCE_TITLE_LEADER,
        AllianceTitle.ALLIANCE_TITLE_VICE_LEADER,
        AllianceTitle.ALLIANCE_TITLE_OFFICER,
        AllianceTitle.ALLIANCE_TITLE_ELITE,
        AllianceTitle.ALLIANCE_TITLE_MEMBER,
    };

    /// <summary>
    /// The lowest rank that holds each right; every higher rank holds it too. Quitting is open to
    /// all but the leader, who must hand the alliance on or dismiss it.
    /// </summary>
    private static readonly Dictionary<AlliancePurview, AllianceTitle> PURVIEW_LOWEST_TITLE = new Dictionary<AlliancePurview, AllianceTitle>
    {
        { AlliancePurview.change_flag, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.dismiss_alliance, AllianceTitle.ALLIANCE_TITLE_LEADER },
        { AlliancePurview.change_leader, AllianceTitle.ALLIANCE_TITLE_LEADER },
        { AlliancePurview.boss_summon, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.distribute_boss_drop, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.edit_inside_announcement, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.edit_outside_announcement, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.join_set, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.require_level_set, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.change_alliance_language, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.kick_off_alliance_member, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.upgrade_science, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.change_rank, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.deal_application, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.invite_to_join, AllianceTitle.ALLIANCE_TITLE_ELITE },
        { AlliancePurview.mail_whole_alliance, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.quit_alliance, AllianceTitle.ALLIANCE_TITLE_MEMBER },
        { AlliancePurview.upgrade_alliance, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.build_territory_build, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.build_territory_flag, AllianceTitle.ALLIANCE_TITLE_OFFICER },
        { AlliancePurview.remove_territory_build, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.remove_territory_flag, AllianceTitle.ALLIANCE_TITLE_VICE_LEADER },
        { AlliancePurview.territory_award_cadre_rights, AllianceTitle.ALLIANCE_TITLE_LEADER },
    };

    /// <summary>
    /// The player's alliance; a blank one, with no id, outside an alliance or before its info
    /// comes, as MarchProxy reads its id with every march list.
    /// </summary>
    public AllianceInfo allianceInfo = new AllianceInfo();
    public List<AllianceMemberShortcut> memberShortCutList = new List<AllianceMemberShortcut>();
    public List<AllianceMainHall> mainHallShortCutList = new List<AllianceMainHall>();
    public uint raidCount;
    public uint nowRaidPage;
    public uint totalRaidPage;
    public uint nowRaidHistroyPage;
    public uint totalRaidHistroyPage;
    /// <summary>
    /// The last page of raids and of the alliance's history the server sent.
    /// </summary>
    public List<AllianceRaid> raidList = new List<AllianceRaid>();
    public List<AllianceRaidHistory> raidHistoryList = new List<AllianceRaidHistory>();
    /// <summary>
    /// Set by whoever opens a text input over the alliance screens; the next screen tap clears it
    /// instead of acting.
    /// </summary>
    public bool cancelInputFlag;
    /// <summary>
    /// Set when the player reaches the level that opens alliances, so the guide shows once.
    /// </summary>
    public bool isShouldLevelupCheck;
    /// <summary>
    /// The player's contribution points, as the server last sent them.
    /// </summary>
    public ulong donatePoints;
    private int mAllianceHelpCount;
    private int mAllianceGiftCount;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_LIST, OnRpAllianceList);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_MEMBER_LIST, OnRpAllianceMemberList);
        App.SocketMgr.AddListener(common.ResponseId.APPLY_ALLIANCE, OnRpApplyAlliance);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_SUMMARY_INFO, OnRpAllianceSummaryInfo);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_INFO, OnRpAllianceInfo);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RAID_COUNT, OnRpAllianceRaidCount);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RAID_LIST, OnRpAllianceRaidList);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RAID_HISTORY, OnRpAllianceRaidHistory);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_HELP, OnRpAllianceHelp);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_MEMBERS_SHORTCUTS, OnRpAllianceMembersShortcut);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_GIFT_LIST, OnRpAllianceGiftList);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_APPLICATION_LIST, OnRpAllianceApplicationList);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_PLAYER_DONATE_POINTS, OnRpAlliancePlayerDonatePoints);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_LIST, OnRpAllianceList);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_MEMBER_LIST, OnRpAllianceMemberList);
        App.SocketMgr.RmListener(common.ResponseId.APPLY_ALLIANCE, OnRpApplyAlliance);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_SUMMARY_INFO, OnRpAllianceSummaryInfo);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_INFO, OnRpAllianceInfo);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RAID_COUNT, OnRpAllianceRaidCount);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RAID_LIST, OnRpAllianceRaidList);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RAID_HISTORY, OnRpAllianceRaidHistory);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_HELP, OnRpAllianceHelp);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_MEMBERS_SHORTCUTS, OnRpAllianceMembersShortcut);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_GIFT_LIST, OnRpAllianceGiftList);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_APPLICATION_LIST, OnRpAllianceApplicationList);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_PLAYER_DONATE_POINTS, OnRpAlliancePlayerDonatePoints);
        ClearCacheData();
    }

    void OnRpAllianceList(object rp)
    {
        App.EventMgr.Post(EventId.AllianceListReceived, rp as RpAllianceList);
    }

    void OnRpAllianceMemberList(object rp)
    {
        App.EventMgr.Post(EventId.AllianceMemberReceived, rp as RpAllianceMemberList);
    }

    void OnRpApplyAlliance(object rp)
    {
        App.EventMgr.Post(EventId.AllianceApplyResult, rp as RpApplyAlliance);
    }

    void OnRpAllianceSummaryInfo(object rp)
    {
        App.EventMgr.Post(EventId.AllianceRecruitInfoReceived, rp as RpAllianceSummaryInfo);
    }

    void OnRpAllianceApplicationList(object rp)
    {
        App.EventMgr.Post(EventId.AllianceApplicationstReceived, rp as RpAllianceApplicationList);
    }

    void OnRpAlliancePlayerDonatePoints(object rp)
    {
        donatePoints = (rp as RpAlliancePlayerDonatePoints).points;
    }

    /// <summary>
    /// Drops what was kept of the alliance, before it is asked for again.
    /// </summary>
    public void ClearCacheData()
    {
        allianceInfo = new AllianceInfo();
        memberShortCutList.Clear();
        mainHallShortCutList.Clear();
        raidCount = 0;
        nowRaidPage = 0;
        totalRaidPage = 0;
        nowRaidHistroyPage = 0;
        totalRaidHistroyPage = 0;
        mAllianceHelpCount = 0;
        mAllianceGiftCount = 0;
    }

    public bool HasAlliance()
    {
        return !string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId);
    }

    /// <summary>
    /// A player whose alliance tag is shown belongs to an alliance.
    /// </summary>
    public static bool HasAlliance(string allianceTag)
    {
        return !string.IsNullOrEmpty(allianceTag);
    }

    public bool IsSameAlliance(string allianceId)
    {
        return HasAlliance() && allianceId == App.ProxyMgr.PlayerProxy.player.allianceId;
    }

    public int GetAllianceHelpCount()
    {
        return mAllianceHelpCount;
    }

    /// <summary>
    /// Alliance gifts waiting to be claimed.
    /// </summary>
    public int GetAllianceGiftCount()
    {
        return mAllianceGiftCount;
    }

    /// <summary>
    /// The player level that opens alliances.
    /// </summary>
    public long alliancePlayerLimitedLevel
    {
        get { return GDSKit.function_unlock.GetInstance("alliance").player_level; }
    }

    /// <summary>
    /// A player with no alliance who could join one is guided to; returns whether the guide
    /// opened.
    /// </summary>
    public bool checkAllianceGuideWhenMoveCityFail()
    {
        if (HasAlliance() || App.ProxyMgr.PlayerProxy.player.level < alliancePlayerLimitedLevel)
        {
            return false;
        }
        App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
        return true;
    }

    public bool isPlayerHasPurView(AlliancePurview purview)
    {
        return HasAlliance() && TitleHasPurview(App.ProxyMgr.PlayerProxy.player.allianceTitle, purview);
    }

    /// <summary>
    /// Which ranks hold the right, leader first.
    /// </summary>
    public bool[] getPurviewTitleData(AlliancePurview purview)
    {
        bool[] data = new bool[TITLE_ORDER.Length];
        for (int i = 0; i < TITLE_ORDER.Length; i++)
        {
            data[i] = TitleHasPurview(TITLE_ORDER[i], purview);
        }
        return data;
    }

    private static bool TitleHasPurview(AllianceTitle title, AlliancePurview purview)
    {
        AllianceTitle lowest;
        if (title == AllianceTitle.ALLIANCE_TITLE_NONE || !PURVIEW_LOWEST_TITLE.TryGetValue(purview, out lowest))
        {
            return false;
        }
        if (purview == AlliancePurview.quit_alliance)
        {
            return title != AllianceTitle.ALLIANCE_TITLE_LEADER;
        }
        return title <= lowest;
    }

    public static string getPurviewKey(AlliancePurview purview)
    {
        return "alliance.purview." + purview;
    }

    /// <summary>
    /// The leader is rank 1; a lower number is a higher rank, and no rank is higher than none.
    /// </summary>
    public static bool isTitleHigher(AllianceTitle title, AllianceTitle other)
    {
        if (title == AllianceTitle.ALLIANCE_TITLE_NONE)
        {
            return false;
        }
        return other == AllianceTitle.ALLIANCE_TITLE_NONE || title < other;
    }

    public static string getTitle(AllianceTitle title)
    {
        return DI18n.T("alliance.rank_" + (int)title);
    }

    public static string getTitleIcon(AllianceTitle title)
    {
        return "alliance_rank_" + (int)title;
    }

    /// <summary>
    /// "[TAG]Name", or nothing for a player outside any alliance.
    /// </summary>
    public static string GetAllianceShowNameText(string allianceName, string allianceTag)
    {
        if (string.IsNullOrEmpty(allianceName))
        {
            return string.Empty;
        }
        return "[" + allianceTag + "]" + allianceName;
    }

    public void GetAllianceInfo()
    {
        SendEmpty(common.RequestId.H_ALLIANCE_INFO, null);
    }

    public void QuiteAlliance()
    {
        SendEmpty(common.RequestId.H_LEAVE_ALLIANCE, null);
    }

    public void DoAllianceHelp()
    {
        SendEmpty(common.RequestId.H_PUT_DO_ALLIANCE_HELP, null);
    }

    private void SendEmpty(common.RequestId requestId, SocketMgr.SuccessCallback successCallback)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(requestId, rq.seqNum, rq, true, successCallback);
    }

    void OnRpAllianceInfo(object rp)
    {
        allianceInfo = (rp as RpAllianceInfo).allianceInfo;
        App.EventMgr.Post(EventId.AllianceInfoReceived, null);
    }

    void OnRpAllianceRaidCount(object rp)
    {
        raidCount = (rp as RpAllianceRaidCount).count;
        App.EventMgr.Post(EventId.AllianceRaidCount, null);
    }

    void OnRpAllianceRaidList(object rp)
    {
        RpAllianceRaidList list = rp as RpAllianceRaidList;
        nowRaidPage = list.page;
        totalRaidPage = list.totalPage;
        raidList = list.raidList;
        App.EventMgr.Post(EventId.AllianceRaidList, null);
    }

    void OnRpAllianceRaidHistory(object rp)
    {
        RpAllianceRaidHistoryList list = rp as RpAllianceRaidHistoryList;
        nowRaidHistroyPage = list.page;
        totalRaidHistroyPage = list.totalPage;
        raidHistoryList = list.historyList;
        App.EventMgr.Post(EventId.AllianceRaidHistroyList, null);
    }

    void OnRpAllianceHelp(object rp)
    {
        mAllianceHelpCount = (int)(rp as RpAllianceHelp).helpCount;
        App.EventMgr.Post(EventId.AllianceHelpUpdated, null);
    }

    void OnRpAllianceMembersShortcut(object rp)
    {
        RpAllianceMembersShortcut shortcut = rp as RpAllianceMembersShortcut;
        memberShortCutList = shortcut.members;
        mainHallShortCutList = shortcut.mainHalls;
        App.EventMgr.Post(EventId.AllianceMemberShortCutChanged, null);
    }

    void OnRpAllianceGiftList(object rp)
    {
        RpAllianceGiftList list = rp as RpAllianceGiftList;
        mAllianceGiftCount = list.giftList.Count;
        App.EventMgr.Post(EventId.AllianceGiftOperationUpdate, null);
    }

    /// <summary>
    /// Founds an alliance of that name, tag and banner; the server answers with the alliance and
    /// the player as its leader.
    /// </summary>
    public void CreateAlliance(string name, string tag, string flag, SocketMgr.SuccessCallback successCallback = null)
    {
        RqCreateAlliance rq = RequestVO.Create<RqCreateAlliance>();
        rq.name = name;
        rq.tag = tag;
        rq.flag = flag;
        App.SocketMgr.SendProto(common.RequestId.H_CREATE_ALLIANCE, rq.rqData.seqNum, rq, true, successCallback);
    }

    /// <summary>
    /// Gives the player's alliance a new banner; the server answers with the alliance.
    /// </summary>
    public void ChangeAllianceFlag(string flag)
    {
        RqAllianceManagement rq = RequestVO.Create<RqAllianceManagement>();
        rq.type = AllianceManagementType.MANAGEMENT_CHANGE_FLAG;
        rq.flag = flag;
        App.SocketMgr.SendProto(common.RequestId.H_ALLIANCE_MANAGEMENT, rq.rqData.seqNum, rq, true);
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
