/*
 * Keeps the battles that the server pushes through BATTLE_LIST and answers whether the player's
 * own city is under attack. It also sends battle-info requests by tile, battle id or march team
 * id. Replies to those requests come back through BATTLE_INFO and are matched to their callbacks
 * through a first-in, first-out queue, so the order of the replies decides which callback gets
 * each one. DoInit must register both listeners before any push or reply can be handled, and
 * DoDestroy removes them. Each push replaces the cached battle list, and the push also posts the
 * own-city start, end and update events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using common;
using BattleV3;

using proto_structs;

public class BattleProxy : Proxy
{
    public BattleProxy()
	{
	}

    public override void DoInit()
	{
		App.SocketMgr.AddListener(ResponseId.BATTLE_LIST, OnRpBattleList);
		App.SocketMgr.AddListener(ResponseId.BATTLE_INFO, OnRpBattleInfo);
    }
    
    public override void DoDestroy()
	{
         App.SocketMgr.RmListener(ResponseId.BATTLE_LIST, OnRpBattleList);
         App.SocketMgr.RmListener(ResponseId.BATTLE_INFO, OnRpBattleInfo);
	}

    /// <summary>
    /// Illegal battles count as expired. Example: total_turns 300 and startedAt 1000 (scaled by
    /// 1000 to ms) give totalBattleTime 620 and end 1,000,000 + 620*1000/30 = 1,020,666 ms after
    /// integer division, so the battle expires once server time passes that.
    /// </summary>
    public static bool IsBattleExpired(Battle b)
	{
        if (IsIllegalBattle(b))
            return true;

        ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
        ulong totalBattleTime = (ulong)b.result.total_turns + 100ul + 220ul;
        ulong battleBeginAt = b.startedAt * 1000;
        ulong battleEndAt = battleBeginAt + totalBattleTime * 1000 / 30;

        return now > battleEndAt;
    }

    /// <summary>
    /// Returns false for a null or empty list. Own-city battles that have already expired are
    /// ignored.
    /// </summary>
    public bool IsSelfCityInBattle()
    {
        if (_battleList == null)
            return false;
        foreach (var b in _battleList)
        {
            if (IsBattleInSelfCity(b) && !IsBattleExpired(b))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only city and city-mass battles count, and only when they sit on exactly the same tile as
    /// the player's city.
    /// </summary>
    public bool IsBattleInSelfCity(Battle b)
    {
        var mycity = App.ProxyMgr.CityProxy.city;
        return (b.type == BattleType.BATTLE_TYPE_CITY || b.type == BattleType.BATTLE_TYPE_CITY_MASS) && b.x == mycity.x && b.y == mycity.y;
    }

    //获得指定格子的战斗，考虑到行军地块与战斗地块有重叠，即战斗中有攻击方行军队伍
    public void GetBattleRunningAtTile(int x, int y, SocketMgr.FailCallbak failCallback, OnBattleDataCallback dataCallback, bool showMask = true)
    {
        // These asserts come before the uint casts below, where a negative value would wrap around
        // to a huge coordinate.
        Utils.Assert(x >= 0, string.Empty);
        Utils.Assert(y >= 0, string.Empty);

        RqBattle proto = RequestVO.Create<RqBattle>();
        proto.x = (uint)x;
        proto.y = (uint)y;

        SendRqBattle(proto, failCallback, dataCallback, showMask);
    }

    /// <summary>
    /// The local march state is checked first, so an expired notice is shown without any request.
    /// Failures are dropped through the empty callback, and the scene switches only if the reply
    /// holds a battle that is still not expired.
    /// </summary>
    public void WatchBattle(Coord co)
    {
        if (!App.ProxyMgr.MarchProxy.IsInBattle(co))
        {
            App.GUIMgr.OpenConfirmation(DI18n.T("battle-is-expired"), null);
            return;
        }

        GetBattleRunningAtTile(co.x, co.y, () => { }, (RpBattleInfo bi) =>
        {
            if (bi.info != null && !IsBattleExpired(bi.info))
            {
                GameUtils.SwitchToRealtimeBattleScene(bi.info);
            }
        });
    }

    //获得指定战斗ID的数据
    public void GetBattleInfoByBattleId(string battleId, SocketMgr.FailCallbak failCallback, OnBattleDataCallback dataCallback)
    {
        Utils.Assert(!string.IsNullOrEmpty(battleId), string.Empty);

        RqBattle proto = RequestVO.Create<RqBattle>();
        proto.battleId = battleId;

        SendRqBattle(proto, failCallback, dataCallback, true);
    }

    //获得指定行军队伍ID的战斗数据
    public void GetBattleInfoByMarchTeamId(string marchTeamId, SocketMgr.FailCallbak failCallback, OnBattleDataCallback dataCallback)
    {
        Utils.Assert(!string.IsNullOrEmpty(marchTeamId), string.Empty);

        RqBattle proto = RequestVO.Create<RqBattle>();
        proto.teamId = marchTeamId;

        SendRqBattle(proto, failCallback, dataCallback, true);
    }

    /// <summary>
    /// Replies are matched to requests only by arrival order. Each call enqueues its data callback
    /// and OnRpBattleInfo dequeues the oldest. On failure the wrapper drops the head of the queue,
    /// if there is one, and then calls failCallback directly, so failCallback must not be null.
    /// </summary>
    private void SendRqBattle(RqBattle proto, SocketMgr.FailCallbak failCallback, OnBattleDataCallback dataCallback, bool showMask = true)
    {
        callbacks.Enqueue(dataCallback);
        SocketMgr.FailCallbak failCallback1 = () => {
            if (callbacks.Count > 0)
            {
                callbacks.Dequeue();
            }
            failCallback();
        };
        // The reply is handled by OnRpBattleInfo, which DoInit registers for BATTLE_INFO.
        App.SocketMgr.SendProto(RequestId.H_GET_BATTLE_INFO, proto.rqData.seqNum, proto, showMask, null, failCallback1);
    }

    /// <summary>
    /// Each push replaces this list outright. A caller holding the old BattleList reference does
    /// not see later pushes.
    /// </summary>
    private List<Battle> _battleList = new List<Battle>();
    public List<Battle> BattleList { get { return _battleList; } }

    /// <summary>
    /// Removes every entry with the same id. For an own-city battle it posts SelfCityBattleEnded
    /// even if nothing was removed.
    /// </summary>
    public void DeleteBattleData(Battle b)
    {
        if (b == null)
            return;
        _battleList.RemoveAll((Battle obj) => { return b.id == obj.id; });
        if (IsBattleInSelfCity(b))
        {
            App.EventMgr.Post(EventId.SelfCityBattleEnded, null);
        }
    }

    public delegate void OnBattleDataCallback(RpBattleInfo battle);

    /// <summary>
    /// The do/while(false) lets each check break out with illegal still true, so only a battle that
    /// passes every check is legal. Example: total_turns 300 gives a duration of 520*1000/30 =
    /// 17,333 ms. With startedAt 1000 the battle turns illegal after 1,017,333 + 300,000 ms.
    /// </summary>
    static private bool IsIllegalBattle(Battle b)
    {
        bool illegal = true;

        do
        {
            if (b.attacker == null)
                break;

            if (b.defender == null)
                break;

            if (b.result == null)
                break;

            if (b.status == BattleStatus.BATTLE_STATUS_NOT_STARTED)
                break;

            ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
            ulong duration = (ulong)((b.result.total_turns + 220L) * 1000L) / 30;
            ulong end = b.startedAt * 1000 + duration;
            ulong overdue = 5 * 60 * 1000;
            if (now > end + overdue)
                break;

            illegal = false;
        } while (false);

        return illegal;
    }

    /// <summary>
    /// Holds one data callback per outstanding request. Null entries can be enqueued, and
    /// OnRpBattleInfo skips them when they come up.
    /// </summary>
    private Queue<OnBattleDataCallback> callbacks = new Queue<OnBattleDataCallback>();

	//服务器的战斗列表更新推送
	//1.自己的所有战斗
	//2.自己城市的战斗(城主可以观战其他方的战斗)
	//3.同一个联盟内的所有战斗
	private void OnRpBattleList(object vo)
    {
        RpBattleList proto = vo as RpBattleList;

        // In FTE mode, when the FTE battle is hidden, only a result dialog for the first battle is
        // shown. The cached list and the events are left untouched.
        if (AppEnv.IsFTE && !FTEUtils.CheckShowFTEBattle())
        {
            if (proto.battleList != null && proto.battleList.Count > 0)
            {
                BattleUtil.ShowResultDialog(proto.battleList[0], true, false, AfterCloseResultDialogInFteNoShowBattle());
            }
            return;
        }

        // Challenge missions bypass the cache and are played back. Skipping starts once the
        // mission level reaches the unlock level, and a defender win raises that level by one.
        // Example: unlock level 5 and a defender win means level 6 is needed.
        if (proto.battleList != null && proto.battleList.Count > 0 && proto.battleList[0].type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
        {
            App.ProxyMgr.BattleShareProxy.Reset();

            BattleSpectatorModule.BattleEndCallback callback = delegate()
            {
                App.ProxyMgr.GameLevelProxy.OnEnterCityFromBattle();
            };
            App.EventMgr.Post(EventId.BattleSpectatorAddCallback, callback);
            int skip_battle_view_level = GDSKit.function_unlock.GetInstance("unlock_skip_battle_view").game_level;
            if (proto.battleList[0].result.winner_faction_id == (int)FactionID.FactionID_Defender)
            {
                skip_battle_view_level++;
            }
            if (App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() >= skip_battle_view_level)
            {
                GameUtils.SwitchToPlaybackBattleScene(proto.battleList, true);
            }
            else
            {
                GameUtils.SwitchToPlaybackBattleScene(proto.battleList);
            }
            return;
        }


        if (AppEnv.BattleVerbose)
        {
            Debug.LogError("OnRpBattleList");
            Debug.LogError(Newtonsoft.Json.JsonConvert.SerializeObject(vo, Newtonsoft.Json.Formatting.Indented));
        }

        // Illegal battles are dropped before the comparisons and before caching.
        proto.battleList.RemoveAll((Battle obj) => { return IsIllegalBattle(obj); });
        var end = Utils.ComplementList(proto.battleList, _battleList, (lhr, rhr) => {
            if (lhr == null || rhr == null)
                return false;
            return lhr.id == rhr.id;
        });

		var suspend = Utils.ComplementList(_battleList, proto.battleList, (lhr, rhr) => {
            if (lhr == null || rhr == null)
                return false;
            return lhr.id == rhr.id;
        });
        
        // Each scan posts its event at most once per push. Both events can fire in the same push
        // when one own-city battle is open and another is closed.
        for (int i = 0; i < proto.battleList.Count; i++) {
            var b = proto.battleList[i];
            if (IsBattleInSelfCity(b) && b.status != BattleStatus.BATTLE_STATUS_CLOSED) {
                App.EventMgr.Post(EventId.SelfCityBattleStarted, null);
                break;
            }
        }

        
        for (int i = 0; i < proto.battleList.Count; i++) {
            var b = proto.battleList[i];
            if (IsBattleInSelfCity(b) && b.status == BattleStatus.BATTLE_STATUS_CLOSED) {
                App.EventMgr.Post(EventId.SelfCityBattleEnded, null);
                break;
            }
        }
        
        _battleList = proto.battleList;

        App.EventMgr.Post(EventId.BattleDataUpdated, null);
    }

	//服务器推送战斗数据
    private void OnRpBattleInfo(object vo)
    {
		RpBattleInfo proto = vo as RpBattleInfo;

        // A reply that arrives with no pending callback is dropped.
        if (callbacks.Count > 0)
        {
            OnBattleDataCallback cb = callbacks.Dequeue();
            if (cb != null)
                cb(proto);
        }
    }

    /// <summary>
    /// Posts the close event when the enumerator is first advanced, then ends.
    /// </summary>
    private System.Collections.IEnumerator AfterCloseResultDialogInFteNoShowBattle()
    {
        App.EventMgr.Post(EventId.FteNoShowBattleCloseResultDialog, null);
        yield break;
    }

    //General
    public void InitGeneralTempList()
    {
        // Takes a separate copy of the general list. HasGeneral answers from this copy, as of the
        // last call here.
        generalTempList.Clear();
        generalTempList.AddRange(App.ProxyMgr.GeneralProxy.GeneralList.generalList);
    }

    public bool HasGeneral(string name)
    {
        return generalTempList.Exists((General g) => { return g.name == name; });
    }

    private List<General> generalTempList = new List<General>();
}
