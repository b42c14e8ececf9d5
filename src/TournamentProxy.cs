using System.Collections.Generic;
using System;
using UnityEngine;
using proto_structs;

/// <summary>
/// The tournaments the server lists (TOURNAMENT_LIST replaces them and posts
/// TournamentListUpdated), whether one is new since the player last looked, and the summary and
/// the player, alliance and alliance member rank lists, each handed to the callback of the request
/// that asked for it.
/// </summary>
public class TournamentProxy : Proxy
{
    private const string LAST_NEW_TOURNAMENT_KEY = "LastNewTournamentTimeStamp";

    private Dictionary<string, TournamentInfo> mTournaments = new Dictionary<string, TournamentInfo>();
    private Action<object> mPlayerRankCallback;
    private Action<object> mSummaryCallback;
    private Action<object> mAllianceRankCallback;
    private Action<object> mMemberRankCallback;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.TOURNAMENT_PLAYER_RANK_LIST, OnRpTournamentPlayerRankList);
        App.SocketMgr.AddListener(common.ResponseId.TOURNAMENT_SUMMARY, OnRpTournamentSummary);
        App.SocketMgr.AddListener(common.ResponseId.TOURNAMENT_LIST, OnRpTournamentList);
        App.SocketMgr.AddListener(common.ResponseId.TOURNAMENT_ALLIANCE_RANK_LIST, OnRpTournamentAllianceRankList);
        App.SocketMgr.AddListener(common.ResponseId.TOURNAMENT_MEMBER_RANK_LIST, OnRpTournamentMemberRankList);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.TOURNAMENT_PLAYER_RANK_LIST, OnRpTournamentPlayerRankList);
        App.SocketMgr.RmListener(common.ResponseId.TOURNAMENT_SUMMARY, OnRpTournamentSummary);
        App.SocketMgr.RmListener(common.ResponseId.TOURNAMENT_LIST, OnRpTournamentList);
        App.SocketMgr.RmListener(common.ResponseId.TOURNAMENT_ALLIANCE_RANK_LIST, OnRpTournamentAllianceRankList);
        App.SocketMgr.RmListener(common.ResponseId.TOURNAMENT_MEMBER_RANK_LIST, OnRpTournamentMemberRankList);
        mTournaments.Clear();
        mPlayerRankCallback = null;
        mSummaryCallback = null;
        mAllianceRankCallback = null;
        mMemberRankCallback = null;
    }

    public Dictionary<string, TournamentInfo> Tournaments
    {
        get { return mTournaments; }
    }

    void OnRpTournamentPlayerRankList(object rp)
    {
        HandOn(ref mPlayerRankCallback, rp);
    }

    void OnRpTournamentSummary(object rp)
    {
        HandOn(ref mSummaryCallback, rp);
    }

    void OnRpTournamentAllianceRankList(object rp)
    {
        HandOn(ref mAllianceRankCallback, rp);
    }

    void OnRpTournamentMemberRankList(object rp)
    {
        HandOn(ref mMemberRankCallback, rp);
    }

    /// <summary>
    /// The answer goes to the callback its request left, once.
    /// </summary>
    private static void HandOn(ref Action<object> callback, object rp)
    {
        Action<object> waiting = callback;
        callback = null;
        if (waiting != null)
        {
            waiting(rp);
        }
    }

    /// <summary>
    /// The player's score and ranks in one tournament, handed to the callback when they come.
    /// </summary>
    public void RequestTournamentSummary(string tournamentId, TournamentCategory category, Action<object> callback)
    {
        mSummaryCallback = callback;
        RqTournamentSummary rq = RequestVO.Create<RqTournamentSummary>();
        rq.tournamentId = tournamentId;
        rq.category = category;
        App.SocketMgr.SendProto(common.RequestId.H_GET_TOURNAMENT_SUMMARY, rq.rqData.seqNum, rq, true);
    }

    public void RequestTournamentTotalRankPlayer(string tournamentId, Action<object> callback)
    {
        RequestPlayerRank(tournamentId, true, callback);
    }

    public void RequestTournamentTierRankPlayer(string tournamentId, Action<object> callback)
    {
        RequestPlayerRank(tournamentId, false, callback);
    }

    private void RequestPlayerRank(string tournamentId, bool isTotal, Action<object> callback)
    {
        mPlayerRankCallback = callback;
        RqTournamentPlayerRankList rq = RequestVO.Create<RqTournamentPlayerRankList>();
        rq.tournamentId = tournamentId;
        rq.isTotal = isTotal;
        rq.playerId = App.ProxyMgr.PlayerProxy.playerId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_TOURNAMENT_PLAYER_RANK_LIST, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// The alliances' ranking in one tournament (total or of the player's tier), with the player's
    /// alliance's rank.
    /// </summary>
    public void RequestTournamentAllianceRank(string tournamentId, bool isTotal, Action<object> callback)
    {
        mAllianceRankCallback = callback;
        RqTournamentAllianceRankList rq = RequestVO.Create<RqTournamentAllianceRankList>();
        rq.tournamentId = tournamentId;
        rq.isTotal = isTotal;
        rq.allianceId = App.ProxyMgr.PlayerProxy.player.allianceId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_TOURNAMENT_ALLIANCE_RANK_LIST, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// The ranking of the player's alliance's members in one tournament.
    /// </summary>
    public void RequestTournamentMemberRank(string tournamentId, Action<object> callback)
    {
        mMemberRankCallback = callback;
        RqTournamentMemberRankList rq = RequestVO.Create<RqTournamentMemberRankList>();
        rq.tournamentId = tournamentId;
        rq.playerId = App.ProxyMgr.PlayerProxy.playerId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_TOURNAMENT_RANK_ALLIANCE_MEMBER, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// A tournament running or to come that opened after the last look counts as unread.
    /// </summary>
    public bool HasUnreadTournament()
    {
        long lastSeen = long.Parse(PlayerPrefs.GetString(LAST_NEW_TOURNAMENT_KEY, "0"));
        foreach (TournamentInfo info in mTournaments.Values)
        {
            TournamentStage stage = info.GetStage();
            if ((stage == TournamentStage.RUNNING || stage == TournamentStage.NOT_START) && (long)info.openAt > lastSeen)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The player has seen the tournaments listed now.
    /// </summary>
    public void SetLastNewTournamentTimeStamp()
    {
        ulong latest = 0;
        foreach (TournamentInfo info in mTournaments.Values)
        {
            latest = Math.Max(latest, info.openAt);
        }
        PlayerPrefs.SetString(LAST_NEW_TOURNAMENT_KEY, latest.ToString());
        PlayerPrefs.Save();
    }

    void OnRpTournamentList(object rp)
    {
        RpTournamentList list = rp as RpTournamentList;
        mTournaments.Clear();
        foreach (TournamentInfo info in list.tournamentList)
        {
            mTournaments[info.id] = info;
        }
        App.EventMgr.Post(EventId.TournamentListUpdated);
    }
}
