using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The arena responses whose contents ArenaProxy keeps, and the requests that carry arguments.
/// </summary>
public partial class ArenaProxy
{
    partial void RegisterDataListeners(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.ARENA_INFO, OnRpArenaInfo);
            App.SocketMgr.AddListener(common.ResponseId.ARENA_SIMPLE_INFO, OnRpArenaSimpleInfo);
            App.SocketMgr.AddListener(common.ResponseId.ARENA_BUY_TIMES, OnRpArenaShopBuyTimes);
            App.SocketMgr.AddListener(common.ResponseId.ARENA_SQUAD_INFO, OnRpArenaMarchTeamList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.ARENA_INFO, OnRpArenaInfo);
            App.SocketMgr.RmListener(common.ResponseId.ARENA_SIMPLE_INFO, OnRpArenaSimpleInfo);
            App.SocketMgr.RmListener(common.ResponseId.ARENA_BUY_TIMES, OnRpArenaShopBuyTimes);
            App.SocketMgr.RmListener(common.ResponseId.ARENA_SQUAD_INFO, OnRpArenaMarchTeamList);
        }
    }

    void OnRpArenaInfo(object rp)
    {
        RpArenaInfo info = rp as RpArenaInfo;
        ArenaInfo arenaInfo = new ArenaInfo();
        arenaInfo.Rank = (int)info.rank;
        arenaInfo.Score = (int)info.score;
        arenaInfo.RemainTimes = (int)info.remainTimes;
        arenaInfo.PurchaseTimes = (int)info.purchaseTimes;
        arenaInfo.UpdatedAt = info.updatedAt;
        arenaInfo.LastFightAt = info.lastFightAt;
        arenaInfo.Opponents = new List<ArenaOpponent>();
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
        App.EventMgr.Post(EventId.ArenaInfoUpdated, ArenaInfo);
    }

    void OnRpArenaSimpleInfo(object rp)
    {
        RpArenaSimpleInfo info = rp as RpArenaSimpleInfo;
        ArenaSimpleInfo = new ArenaSimpleInfo();
        ArenaSimpleInfo.RemainTimes = (int)info.remainTimes;
        ArenaSimpleInfo.PurchaseTimes = (int)info.purchaseTimes;
        App.EventMgr.Post(EventId.ArenaSimpleInfoUpdated, ArenaSimpleInfo);
    }

    void OnRpArenaShopBuyTimes(object rp)
    {
        RpArenaShopBuyTimes times = rp as RpArenaShopBuyTimes;
        ArenaShopTimes = times.records;
        App.EventMgr.Post(EventId.ArenaShopInfo, times);
    }

    void OnRpArenaMarchTeamList(object rp)
    {
        RpArenaMarchTeamList list = rp as RpArenaMarchTeamList;
        mArenaTeam = list.marchTeamList.Count > 0 ? list.marchTeamList[0] : null;
        InitArenaGeneralDic();
    }

    public void RqFight(string opponentId, int rank, SocketMgr.FailCallbak failCallback)
    {
        RqArenaFight rq = RequestVO.Create<RqArenaFight>();
        rq.opponentId = opponentId;
        rq.rank = (uint)rank;
        App.SocketMgr.SendProto(common.RequestId.H_POST_ARENA_FIGHT, rq.rqData.seqNum, rq, true, null, failCallback);
    }

    public void RqBuyArenaShop(int wareId, int count)
    {
        RqBuyArenaWare rq = RequestVO.Create<RqBuyArenaWare>();
        rq.wareId = wareId;
        rq.count = (uint)count;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_BUY_ARENA_WARE, rq.rqData.seqNum, rq, true,
            () => App.EventMgr.Post(EventId.ArenaShopOnFinishBuy, wareId));
    }
}
