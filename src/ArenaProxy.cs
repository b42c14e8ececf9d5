/*
 * Holds the arena state on the client. Listeners registered in DoInit turn replies into the cached
 * ArenaInfo, ArenaSimpleInfo, shop records, arena team and champion, then post events so open
 * screens redraw. DoDestroy removes the same listeners and drops most of the cache. Most requests
 * carry no body and go through SendEmpty; their answers come back only through those listeners.
 * Fight and battle-info requests end in PlaybackFight, which replays whatever arenaFightInfo holds
 * when the success callback runs, so it relies on ARENA_FIGHT_INFO having been stored by then.
 */
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The arena: the player's standing and opponents (ARENA_INFO, posts ArenaInfoUpdated), the
/// attempts left and bought (ARENA_SIMPLE_INFO, ArenaSimpleInfoUpdated), the arena team
/// (ARENA_SQUAD_INFO), the shop purchases (ARENA_BUY_TIMES, ArenaShopInfo) and the last fight
/// (ARENA_FIGHT_INFO). Rank lists, history and challenges are handed on with their events.
/// </summary>
public class ArenaProxy : Proxy
{
    public ArenaInfo ArenaInfo;
    public ArenaSimpleInfo ArenaSimpleInfo;
    public RpArenaFightInfo arenaFightInfo;
    /// <summary>
    /// Replaced as a whole by each ARENA_BUY_TIMES reply; the initial empty list only covers the
    /// time before the first reply.
    /// </summary>
    public List<ArenaShopRecord> ArenaShopTimes = new List<ArenaShopRecord>();
    /// <summary>
    /// The arena's first player and his alliance tag, empty before ARENA_CHAMPION_INFO.
    /// </summary>
    public string ArenaChampionName;
    public string ArenaChampionTag;
    /// <summary>
    /// Seconds until the opponents may be changed again.
    /// </summary>
    public int RefreshCD;
    /// <summary>
    /// The first team in the last ARENA_SQUAD_INFO reply, or null when that reply had none. Null
    /// also makes IsArenaTeamReady false and the power 0.
    /// </summary>
    private MarchTeam mArenaTeam;
    /// <summary>
    /// Kept in step with mArenaTeam by InitArenaGeneralDic; a later general with a duplicate name
    /// overwrites the earlier entry.
    /// </summary>
    private Dictionary<string, General> mArenaGeneralDic = new Dictionary<string, General>();

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.ARENA_RANK_LIST, OnRpArenaRankList);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_HISTORY_LIST, OnRpArenaHistoryList);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_BE_CHALLENGED, OnRpArenaBeChallenged);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_FIGHT_INFO, OnRpArenaFightInfo);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_INFO, OnRpArenaInfo);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_SIMPLE_INFO, OnRpArenaSimpleInfo);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_BUY_TIMES, OnRpArenaShopBuyTimes);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_SQUAD_INFO, OnRpArenaMarchTeamList);
        App.SocketMgr.AddListener(common.ResponseId.ARENA_CHAMPION_INFO, OnRpArenaChampionInfo);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.ARENA_RANK_LIST, OnRpArenaRankList);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_HISTORY_LIST, OnRpArenaHistoryList);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_BE_CHALLENGED, OnRpArenaBeChallenged);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_FIGHT_INFO, OnRpArenaFightInfo);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_INFO, OnRpArenaInfo);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_SIMPLE_INFO, OnRpArenaSimpleInfo);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_BUY_TIMES, OnRpArenaShopBuyTimes);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_SQUAD_INFO, OnRpArenaMarchTeamList);
        App.SocketMgr.RmListener(common.ResponseId.ARENA_CHAMPION_INFO, OnRpArenaChampionInfo);
        ArenaInfo = null;
        ArenaSimpleInfo = null;
        arenaFightInfo = null;
        ArenaShopTimes.Clear();
        mArenaTeam = null;
        mArenaGeneralDic.Clear();
    }

    void OnRpArenaRankList(object rp)
    {
        // Rank list replies are passed on whole and not cached.
        App.EventMgr.Post(EventId.ArenaRankUpdated, rp as RpArenaRankList);
    }

    void OnRpArenaHistoryList(object rp)
    {
        // Only the history list is posted, not the reply itself.
        App.EventMgr.Post(EventId.ArenaHistoryUpdated, (rp as RpArenaHistoryList).historyList);
    }

    void OnRpArenaBeChallenged(object rp)
    {
        App.EventMgr.Post(EventId.ArenaBeChallenged);
    }

    void OnRpArenaFightInfo(object rp)
    {
        // Stored without an event; PlaybackFight reads it when a fight or battle-info request
        // succeeds.
        arenaFightInfo = rp as RpArenaFightInfo;
    }

    public int GetUnlockPlayerLevel()
    {
        return GDSKit.function_unlock.GetInstance("arena").player_level;
    }

    public bool HasUnLock()
    {
        // Unlocks from the configured level upward; for example, level 10 counts as unlocked when
        // the config says 10.
        return App.ProxyMgr.PlayerProxy.player.level >= GetUnlockPlayerLevel();
    }

    /// <summary>
    /// Attempts the player's VIP level lets buy a day.
    /// </summary>
    public int GetMaxBuyTimes()
    {
        // Read from the config row of the player's current VIP level, so it changes as that level
        // changes.
        return App.ProxyMgr.VIPProxy.CurrentLevelGDS().buy_arena_times;
    }

    /// <summary>
    /// Seconds until the next challenge, counted from the last fight (parameter
    /// arena_challenge_cd); 0 when a challenge may start.
    /// </summary>
    public int GetChallengeCD()
    {
        // No arena data yet, or no configured cooldown, counts as ready to fight.
        if (ArenaInfo == null || !GDSKit.parameter.HasInstance("arena_challenge_cd"))
        {
            return 0;
        }
        // long.Parse throws if parameter_value is not a whole number.
        long cd = long.Parse(GDSKit.parameter.GetInstance("arena_challenge_cd").parameter_value);
        // For example, a last fight at 1000, a cooldown of 600 and a server time of 1450 leave 150
        // seconds; at 1600 or later the result is 0.
        long remain = ArenaInfo.LastFightAt + cd - App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        return remain > 0 ? (int)remain : 0;
    }

    public bool IsArenaTeamReady()
    {
        return mArenaTeam != null;
    }

    public bool IsGeneralInArenaTeam(string generalName)
    {
        // Matches by general name, not by id.
        return mArenaTeam != null && mArenaTeam.generalList.Exists(general => general.name == generalName);
    }

    /// <summary>
    /// The arena team's generals by name, for the arena screen.
    /// </summary>
    public void InitArenaGeneralDic()
    {
        // Cleared first, so generals no longer in the team drop out of the lookup too.
        mArenaGeneralDic.Clear();
        if (mArenaTeam == null)
        {
            return;
        }
        foreach (General general in mArenaTeam.generalList)
        {
            mArenaGeneralDic[general.name] = general;
        }
    }

    public ulong CalcArenaPower()
    {
        return mArenaTeam == null ? 0 : App.ProxyMgr.MarchTeamProxy.GetPowerByMarchTeam(mArenaTeam, false, true);
    }

    /// <summary>
    /// A general about to be reborn leaves the arena team, which is saved without it.
    /// </summary>
    public void RemoveAndSaveArenaTeamForRebirth(string generalName)
    {
        if (mArenaTeam == null)
        {
            return;
        }
        // Every general with that name is removed. The remaining members are then rebuilt as
        // squads from their current position and troops.
        mArenaTeam.generalList.RemoveAll(general => general.name == generalName);
        mArenaGeneralDic.Remove(generalName);
        List<ArenaSquadInfo> squads = new List<ArenaSquadInfo>();
        foreach (General general in mArenaTeam.generalList)
        {
            // unitQty is cast to int here and back to uint in SaveArenaTeam.
            squads.Add(ArenaSquadInfo.Create(general.name, general.teamPosition, general.unitType, general.unitLevel, (int)general.unitQty));
        }
        // The team is sent even if no general had that name.
        SaveArenaTeam(squads);
    }

    /// <summary>
    /// The arena team is these squads (general, position and troops); the server answers with
    /// the team saved (ARENA_SQUAD_INFO).
    /// </summary>
    public void SaveArenaTeam(List<ArenaSquadInfo> squads)
    {
        RqUpdateMarchTeam rq = RequestVO.Create<RqUpdateMarchTeam>();
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        rq.marchTeamId = mArenaTeam != null ? mArenaTeam.marchTeamId : null;
        foreach (ArenaSquadInfo squad in squads)
        {
            GeneralInMarchTeam member = new GeneralInMarchTeam();
            // Squads name their general, but the request needs its id, so each name is resolved
            // through GeneralProxy.
            member.generalId = App.ProxyMgr.GeneralProxy.GetGeneralByName(squad.GeneralName).id;
            member.teamPosition = squad.pos;
            member.unitType = squad.TroopType;
            member.unitLevel = (uint)squad.TroopLevel;
            member.unitQty = (uint)squad.TroopQuantity;
            rq.generalInMarchTeam.Add(member);
        }
        // No callbacks are passed. Apart from DoDestroy, OnRpArenaMarchTeamList is the only place
        // mArenaTeam is reassigned.
        App.SocketMgr.SendProto(common.RequestId.H_PUT_SAVE_ARENA_SQUAD, rq.rqData.seqNum, rq, true);
    }

    public void RqArenaInfo(bool showMask)
    {
        // This is the only request where the caller chooses showMask; every other request here
        // passes true.
        SendEmpty(common.RequestId.H_GET_ARENA_INFO, showMask);
    }

    public void RqRankList()
    {
        SendEmpty(common.RequestId.H_GET_ARENA_RANK_LIST, true);
    }

    public void RqHistory()
    {
        SendEmpty(common.RequestId.H_GET_ARENA_HISTORY_LIST, true);
    }

    public void RqBuyTimes()
    {
        SendEmpty(common.RequestId.H_BUY_ARENA_TIMES, true);
    }

    public void RqResetCD()
    {
        SendEmpty(common.RequestId.H_RESET_ARENA_FIGHT_TIME, true);
    }

    public void RqChangeOpponents()
    {
        SendEmpty(common.RequestId.H_PUT_CHANGE_ARENA_OPPONENTS, true);
    }

    public void RqArenaShopInfo()
    {
        SendEmpty(common.RequestId.H_BUY_ARENA_WARE_TIMES, true);
    }

    public void RqArenaTeam()
    {
        SendEmpty(common.RequestId.H_GET_ARENA_SQUAD_INFO, true);
    }

    /// <summary>
    /// A past fight's battle (ARENA_FIGHT_INFO), played back once it comes.
    /// </summary>
    public void RqBattleInfo(string battleId)
    {
        RqArenaBattleInfo rq = RequestVO.Create<RqArenaBattleInfo>();
        rq.id = battleId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_ARENA_BATTLE_INFO, rq.rqData.seqNum, rq, true, PlaybackFight);
    }

    void PlaybackFight()
    {
        GameUtils.PlaybackArenaBattle(arenaFightInfo);
    }

    /// <summary>
    /// Every bodiless request shares this path and differs only in request id and mask.
    /// </summary>
    private void SendEmpty(common.RequestId requestId, bool showMask)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(requestId, rq.seqNum, rq, showMask);
    }

    void OnRpArenaInfo(object rp)
    {
        RpArenaInfo info = rp as RpArenaInfo;
        // The reply is copied into a new ArenaInfo, with unsigned counts cast to int. The new
        // object is assigned only after all its fields and opponents are filled.
        ArenaInfo arenaInfo = new ArenaInfo();
        arenaInfo.Rank = (int)info.rank;
        arenaInfo.Score = (int)info.score;
        arenaInfo.RemainTimes = (int)info.remainTimes;
        arenaInfo.PurchaseTimes = (int)info.purchaseTimes;
        arenaInfo.UpdatedAt = info.updatedAt;
        arenaInfo.LastFightAt = info.lastFightAt;
        arenaInfo.Opponents = new List<ArenaOpponent>();
        // Each opponent is copied field by field, in the order the reply lists them.
        foreach (ArenaPlayerInfo player in info.opponents)
        {
            ArenaOpponent opponent = new ArenaOpponent();
            opponent.id = player.playerId;
            opponent.name = player.playerName;
            opponent.Icon = player.playerIcon;
            opponent.Level = (int)player.level;
            opponent.Rank = (int)player.rank;
            opponent.Power = player.power;
            opponent.camp = player.camp;
            arenaInfo.Opponents.Add(opponent);
        }
        ArenaInfo = arenaInfo;
        App.EventMgr.Post(EventId.ArenaInfoUpdated);
    }

    void OnRpArenaSimpleInfo(object rp)
    {
        RpArenaSimpleInfo info = rp as RpArenaSimpleInfo;
        // A new object is made each time, so references kept from an earlier reply are not
        // updated.
        ArenaSimpleInfo = new ArenaSimpleInfo();
        ArenaSimpleInfo.RemainTimes = (int)info.remainTimes;
        ArenaSimpleInfo.PurchaseTimes = (int)info.purchaseTimes;
        App.EventMgr.Post(EventId.ArenaSimpleInfoUpdated);
    }

    void OnRpArenaShopBuyTimes(object rp)
    {
        RpArenaShopBuyTimes times = rp as RpArenaShopBuyTimes;
        // The reply's own list becomes the cache, and the whole reply goes out with the event.
        ArenaShopTimes = times.records;
        App.EventMgr.Post(EventId.ArenaShopInfo, times);
    }

    void OnRpArenaMarchTeamList(object rp)
    {
        RpArenaMarchTeamList list = rp as RpArenaMarchTeamList;
        // Only the first team of the reply is used; an empty list clears the arena team.
        mArenaTeam = list.marchTeamList.Count > 0 ? list.marchTeamList[0] : null;
        // The name lookup is rebuilt before the event, so listeners see a dictionary that matches
        // the team.
        InitArenaGeneralDic();
        App.EventMgr.Post(EventId.ArenaTeamReceived);
    }

    void OnRpArenaChampionInfo(object rp)
    {
        RpArenaChampionInfo info = rp as RpArenaChampionInfo;
        ArenaChampionName = info.championName;
        // Stored without an event.
        ArenaChampionTag = info.championTag;
    }

    /// <summary>
    /// Challenges the opponent at his rank; the fight's battle (ARENA_FIGHT_INFO) is played back
    /// once it comes, ending in its result and the new rank.
    /// </summary>
    public void RqFight(string opponentId, int rank, SocketMgr.FailCallbak failCallback)
    {
        RqArenaFight rq = RequestVO.Create<RqArenaFight>();
        rq.opponentId = opponentId;
        rq.rank = (uint)rank;
        // On failure only failCallback runs; PlaybackFight is the success path.
        App.SocketMgr.SendProto(common.RequestId.H_POST_ARENA_FIGHT, rq.rqData.seqNum, rq, true, PlaybackFight, failCallback);
    }

    public void RqBuyArenaShop(int wareId, int count)
    {
        RqBuyArenaWare rq = RequestVO.Create<RqBuyArenaWare>();
        rq.wareId = wareId;
        rq.count = (uint)count;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_BUY_ARENA_WARE, rq.rqData.seqNum, rq, true,
            () => App.EventMgr.Post(EventId.ArenaShopOnFinishBuy, new Tupple<int, int>(wareId, count)));
    }
}
