/*
 * Keeps the client's copy of camp leadership state and sends the leadership requests. DoInit
 * registers socket listeners and DoDestroy removes them. Each response handler either caches the
 * response in a public field or passes it straight on, and then posts an event. The campaign info
 * response seeds a local election phase and end time. CanVoteLeader later moves that phase forward
 * against server time, so the client can follow phase changes between responses.
 */
using UnityEngine;
using System;

using proto_structs;
using common;

public class CampLeadershipProxy : Proxy
{
    /// <summary>
    /// Null until the first campaign info response arrives; OnLeaderShipElectViewReceived replaces
    /// it each time one does.
    /// </summary>
    public RpCampLeaderShipCampaignInfo sign_in_view_info;
    public RpGetCampVoteInfo piror_vote_info;
    public RpCampLeaderShipInfo camp_leaders_info;

    /// <summary>
    /// Starting at FINISHED makes CanVoteLeader return false until campaign info has been received.
    /// </summary>
    private CampLeaderShipStatus mCurState = CampLeaderShipStatus.FINISHED;
    /// <summary>
    /// Compared with CurrentServerTime in CanVoteLeader and extended by the configured duration of
    /// each phase as the local phase advances.
    /// </summary>
    private UInt64 mCurStateEndTime;
    /// <summary>
    /// Set only from campaign info; a local phase change in CanVoteLeader leaves it unchanged.
    /// </summary>
    private bool mHasVoted;
    // 当前的投票等级要求
    private int voteLimitLevel = int.MinValue;

    public CampLeadershipProxy()
    {

    }

    /// <summary>
    /// Registration here and removal in DoDestroy come in pairs, so no socket listener outlives the
    /// proxy.
    /// </summary>
    public override void DoInit()
    {
        RegisterNetworkHandlers();
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
    }


    /// <summary>
    /// Each listener must be removed with the same delegate in UnRegisterNetworkHandlers, so a
    /// response added here needs a matching RmListener there.
    /// </summary>
    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(ResponseId.CAMP_LEADER_SHIP_SKILL_INFO, OnRpCampLeaderSkills);
        App.SocketMgr.AddListener(ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, OnLeaderShipElectViewReceived);
        App.SocketMgr.AddListener(ResponseId.CAMP_LEADER_SHIP_VOTE_INFO, OnPirorLeaderListReceived);
        App.SocketMgr.AddListener(ResponseId.CAMP_LEADER_SHIP_INFO, OnCampLeadersInfoReceived);
        App.SocketMgr.AddListener(ResponseId.CAMP_LEADER_SHIP_SUITABLE_ROLES, OnPositionSuitableListReceived);
        App.SocketMgr.AddListener(ResponseId.CAMP_DIARY_LIST, OnRpCampHistroy);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.CAMP_LEADER_SHIP_SKILL_INFO, OnRpCampLeaderSkills);
        App.SocketMgr.RmListener(ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, OnLeaderShipElectViewReceived);
        App.SocketMgr.RmListener(ResponseId.CAMP_LEADER_SHIP_VOTE_INFO, OnPirorLeaderListReceived);
        App.SocketMgr.RmListener(ResponseId.CAMP_LEADER_SHIP_INFO, OnCampLeadersInfoReceived);
        App.SocketMgr.RmListener(ResponseId.CAMP_LEADER_SHIP_SUITABLE_ROLES, OnPositionSuitableListReceived);
        App.SocketMgr.RmListener(ResponseId.CAMP_DIARY_LIST, OnRpCampHistroy);
    }

    /// <summary>
    /// The raw response is posted as the event payload and is not cached.
    /// </summary>
    protected void OnRpCampHistroy(System.Object rp)
    {
        App.EventMgr.Post(EventId.OnCampHistroyUpdate, rp);
    }

    protected void OnRpCampLeaderSkills(System.Object rp)
    {
        App.EventMgr.Post(EventId.OnCampSkillInfoUpdate, rp);
    }

    /// <summary>
    /// Replaces the cached campaign info and resets the local phase, end time and vote flag. The
    /// event carries a null payload, so listeners read sign_in_view_info.
    /// </summary>
    private void OnLeaderShipElectViewReceived(System.Object rp)
    {
        sign_in_view_info = rp as RpCampLeaderShipCampaignInfo;
        mCurState = sign_in_view_info.status;
        mCurStateEndTime = (UInt64)sign_in_view_info.roundLeftTime;
        // True only in the VOTE phase with a non-empty myVotePlayerId. For example, a SIGN status
        // with an id present still gives false.
        mHasVoted = sign_in_view_info.status == CampLeaderShipStatus.VOTE && !string.IsNullOrEmpty(sign_in_view_info.myVotePlayerId);
        App.EventMgr.Post(EventId.OnLeaderSignInfoUpdate, null);
    }

    private void OnPirorLeaderListReceived(System.Object rp)
    {
        piror_vote_info = rp as RpGetCampVoteInfo;
        App.EventMgr.Post(EventId.OnPirorLeaderSignListUpdate, null);
    }

    private void OnCampLeadersInfoReceived(System.Object rp)
    {
        camp_leaders_info = rp as RpCampLeaderShipInfo;
        App.EventMgr.Post(EventId.OnCampLeadersInfoUpdate, null);
    }

    /// <summary>
    /// Unlike the cached responses, the suitable-role list is handed only to event listeners.
    /// </summary>
    private void OnPositionSuitableListReceived(System.Object rp)
    {
        RpCampPositionSuitableRoles suitablelist = rp as RpCampPositionSuitableRoles;
        App.EventMgr.Post(EventId.OnPositoionSuitableListUpdate, suitablelist);
    }

    /// <summary>
    /// Every request method follows one pattern: create the request object, fill its fields, and
    /// send it with its own rqData.seqNum.
    /// </summary>
    public void RequestHistory(uint page)
    {
        RqGetCampDiaryList rq = RequestVO.Create<RqGetCampDiaryList>();
        rq.page = page;
        App.SocketMgr.SendProto(RequestId.H_GET_CAMP_DIARY_LIST, rq.rqData.seqNum, rq);
    }

    public void RequestUseSkill(uint skillId)
    {
        RqCampLeaderUseSkill rq = RequestVO.Create<RqCampLeaderUseSkill>();
        rq.skillId = skillId;
        App.SocketMgr.SendProto(RequestId.H_USE_CAMP_LEADER_SKILL, rq.rqData.seqNum, rq);
    }

    public void RequestBannedWord(String playerId, SocketMgr.SuccessCallback sc)
    {
        RqCampLeaderBanTalk rq = RequestVO.Create<RqCampLeaderBanTalk>();
        rq.pid = playerId;
        // This overload takes a flag and a success callback; the callback receives the reply for
        // this request only.
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_BAN_TALK, rq.rqData.seqNum, rq, false, sc);
    }

    /// <summary>
    /// Sends the same request id and fields as RequestSetDownCampPosition, but here the callback is
    /// required.
    /// </summary>
    public void RequestDeposeOffice(CampPosition office, SocketMgr.SuccessCallback sc)
    {
        RqCampLeaderSetDownPosition rq = RequestVO.Create<RqCampLeaderSetDownPosition>();
        rq.position = office;
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_SET_DOWN_POSITION, rq.rqData.seqNum, rq, false, sc);
    }

    public void RequestSkillInfo()
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_CAMP_LEADER_SKILL_INFO, rq.seqNum, rq);
    }

    public void RequestSignUpInfo(SocketMgr.SuccessCallback sc = null)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_CAMP_LEADER_SHIP_CAMPAIGN_INFO, rq.seqNum, rq, false, sc);
    }

    public void RequestSignCampLeader(String content, SocketMgr.SuccessCallback sc = null)
    {
        RqCampLeaderShipSignUp rq = RequestVO.Create<RqCampLeaderShipSignUp>();
        // The player id is always the local player's, so this can only sign up the current player.
        rq.pid = App.ProxyMgr.PlayerProxy.playerId;
        rq.declaration = content;
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_SHIP_SIGN_UP, rq.rqData.seqNum, rq, false, sc);
    }

    public void RequestVoteCampLeader(String id, SocketMgr.SuccessCallback sc = null)
    {
        RqCampLeaderShipVote rq = RequestVO.Create<RqCampLeaderShipVote>();
        rq.pid = id;
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_SHIP_VOTE, rq.rqData.seqNum, rq, false, sc);
    }

    public void RequestPirorVoteList(SocketMgr.SuccessCallback sc = null)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_CAMP_LEADER_VOTE_INFO, rq.seqNum, rq, false, sc);
    }

    public void RequestCampLeaderShipInfo(SocketMgr.SuccessCallback sc = null)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_CAMP_LEADER_SHIP_INFO, rq.seqNum, rq, false, sc);
    }

    public void RequestCampPositionSuitableList(SocketMgr.SuccessCallback sc = null)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_CAMP_POSITION_SUITABLE_ROLES, rq.seqNum, rq, false, sc);
    }

    public void RequestAppointCampPosition(string id, CampPosition pos, SocketMgr.SuccessCallback sc = null)
    {
        RqCampLeaderSetUpPosition rq = RequestVO.Create<RqCampLeaderSetUpPosition>();
        rq.pid = id;
        rq.position = pos;
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_SET_UP_POSITION, rq.rqData.seqNum, rq, false, sc);
    }

    public void RequestSetDownCampPosition(CampPosition pos, SocketMgr.SuccessCallback sc = null)
    {
        RqCampLeaderSetDownPosition rq = RequestVO.Create<RqCampLeaderSetDownPosition>();
        rq.position = pos;
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_SET_DOWN_POSITION, rq.rqData.seqNum, rq, false, sc);
    }

    public void RequestChangeCampAnnouncement(string desc, SocketMgr.SuccessCallback sc = null)
    {
        RqCampLeaderSetAnnouncement rq = RequestVO.Create<RqCampLeaderSetAnnouncement>();
        rq.announcement = desc;
        App.SocketMgr.SendProto(RequestId.H_CAMP_LEADER_SET_ANNOUNCEMENT, rq.rqData.seqNum, rq, false, sc);
    }

    #region 候选者竞选

    /// <summary>
    /// Parses the config value on first read and caches it, using int.MinValue as the "not loaded"
    /// marker.
    /// </summary>
    public int VoteLimitLevel {
        get {
            if (voteLimitLevel == int.MinValue)
            {
                voteLimitLevel = int.Parse(GDSKit.parameter.GetInstance("camp_leadership_vote_need_level").parameter_value);
            }
            return voteLimitLevel;
        }
    }

    /// <summary>
    /// Returns true only when the local phase is VOTE, the player has not voted, and the player's
    /// level reaches VoteLimitLevel. It may first advance the local phase as a side effect.
    /// </summary>
    public bool CanVoteLeader()
    {
        // FINISHED is terminal here: no phase advance happens and voting is refused.
        if (mCurState == CampLeaderShipStatus.FINISHED)
        {
            return false;
        }

        UInt64 now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        // Moves forward at most one phase per call; if several phases have passed, later calls
        // keep advancing. Example: state SIGN, end 1000, now 1005, vote duration 600 gives end
        // 1600 and state VOTE.
        if (now > mCurStateEndTime)
        {
            switch(mCurState)
            {
                case CampLeaderShipStatus.PREPARE:
                    // Adds the duration to the old end time, not to now, so phase boundaries stay
                    // on schedule however late the check runs.
                    mCurStateEndTime = mCurStateEndTime + UInt64.Parse(GDSKit.parameter.GetInstance("camp_leadership_sign_up_duration").parameter_value);
                    mCurState = CampLeaderShipStatus.SIGN;
                    break;
                case CampLeaderShipStatus.SIGN:
                    mCurStateEndTime = mCurStateEndTime + UInt64.Parse(GDSKit.parameter.GetInstance("camp_leadership_vote_duration").parameter_value);
                    mCurState = CampLeaderShipStatus.VOTE;
                    break;
                case CampLeaderShipStatus.VOTE:
                    // 计算一下进入到下一个阶段的持续时间要算准
                    DateTime dt = App.ProxyMgr.ApplicationProxy.ServerDateTime;
                    UInt64 s = UInt64.Parse(GDSKit.parameter.GetInstance("camp_leadership_sign_up_start_time").parameter_value);
                    UInt64 d = UInt64.Parse(GDSKit.parameter.GetInstance("camp_leadership_start_day").parameter_value);

                    // Sets the end to today's midnight plus d days and s hours, then subtracts how
                    // far now has passed the old end. Example: now 100000, old end 99900, time
                    // 10:00:00, d=1, s=2 gives 100000+86400+7200-36000-100 = 157500.
                    mCurStateEndTime = now + d * 60 * 60 * 24 + s * 60 * 60 - (UInt64)dt.Hour * 60 * 60 - (UInt64)dt.Minute * 60 - (UInt64)dt.Second - (now - mCurStateEndTime);
                    mCurState = CampLeaderShipStatus.PREPARE;
                    break;
                // The end time is not changed, so every later call past it takes this branch again
                // and stays WAITING.
                case CampLeaderShipStatus.WAITING:
                    mCurState = CampLeaderShipStatus.WAITING;
                    break;
                // Any other state is logged and left as it is, so voting is refused.
                default:
                    DebugLogger.LogError("官职当前不应该是 " + mCurState.ToString());
                    break;
            }
        }

        // The level is widened to long before the comparison with the int limit.
        return mCurState == CampLeaderShipStatus.VOTE && !mHasVoted && (long)App.ProxyMgr.PlayerProxy.player.level >= VoteLimitLevel;
    }
    #endregion

    public bool IsLeader()
    {
        return App.ProxyMgr.PlayerProxy.player.campPosition == CampPosition.POSITION_LEADER;
    }

    /// <summary>
    /// Every position except MASSES counts as an office, the leader included.
    /// </summary>
    public static bool IsOffice(CampPosition office)
    {
        return office != CampPosition.POSITION_MASSES;
    }


    /// <summary>
    /// LEADER outranks every position, including LEADER. Each listed minister outranks only MASSES.
    /// MASSES and any position not listed outrank nothing. For example, a finance minister checking
    /// PRIMEMINISTER gets false.
    /// </summary>
    public bool IsOfficeHigherThan(CampPosition office)
    {
        CampPosition myOffice = App.ProxyMgr.PlayerProxy.player.campPosition;
        bool retValue = false;
        switch (myOffice)
        {
            case CampPosition.POSITION_LEADER:
                retValue = true;
                break;
            case CampPosition.POSITION_MASSES:
                retValue = false;
                break;
            case CampPosition.POSITION_PRIMEMINISTER:
            case CampPosition.POSITION_INTERIORMINISTER:
            case CampPosition.POSITION_FINANCEMINISTER:
            case CampPosition.POSITION_FOREIGNMINISTER:
            case CampPosition.POSITION_ENERGYMINISTER:
            case CampPosition.POSITION_DEFENSEMINISTER:
                retValue = office == CampPosition.POSITION_MASSES;
                break;
            default:
                break;
        }
        return retValue;
    }

    /// <summary>
    /// Builds a localization key from the type number; type 3 gives "camp_leader.3.name".
    /// </summary>
    public static String GetLeadershipName(int leadershipType)
    {
        return DI18n.T("camp_leader." + leadershipType.ToString() + ".name");
    }

    public static String GetLeadershipDesc(int leadershipType)
    {
        return DI18n.T("camp_leader." + leadershipType.ToString() + ".desc");
    }

    /// <summary>
    /// Reads and parses the config value on every call; unlike VoteLimitLevel it is not cached.
    /// </summary>
    public int GetMaxSkillTimes()
    {
        return Int32.Parse(GDSKit.parameter.GetInstance("camp_skill_times_limit").parameter_value);
    }
}
