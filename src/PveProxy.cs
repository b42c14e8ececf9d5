/*
 * Caches how many super-PVE attacks are left and how many were bought, per level, from server
 * replies. The first reply of each kind becomes the cache, and later replies merge into it by
 * level. Each reply posts an update event. A new-day event with value 4 requests a fresh count of
 * attacks left. DoInit and DoDestroy add and remove the same listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using common;
using proto_structs;
using EventKit;
using GDSKit;


public class PveProxy : Proxy, IEventListener {

    private RpLeftSuperPveAttackTimes superPveLeftAttackTimes;
    private RpBoughtSuperPveTimes boughtSuperPveTimes;

	public PveProxy() {}

    public override void DoInit() {
        App.SocketMgr.AddListener(ResponseId.SUPER_PVE_LEFT_ATK_TIMES, OnSuperPveLeftAttackTimes);
        App.SocketMgr.AddListener(ResponseId.SUPER_PVE_BOUGHT_ATK_TIMES, OnSuperPveBoughtAttackTimes);
        App.EventMgr.Register(EventId.OnEnterNewDay, this);
    }

    public override void DoDestroy() {
        App.SocketMgr.RmListener(ResponseId.SUPER_PVE_LEFT_ATK_TIMES, OnSuperPveLeftAttackTimes);
        App.SocketMgr.RmListener(ResponseId.SUPER_PVE_BOUGHT_ATK_TIMES, OnSuperPveBoughtAttackTimes);
        App.EventMgr.Remove(EventId.OnEnterNewDay, this);
    }

    public RpLeftSuperPveAttackTimes SuperPveLeftAttackTimes {
        get {
            return superPveLeftAttackTimes;
        }
    }

    public RpBoughtSuperPveTimes BoughtSuperPveTimes {
        get {
            return boughtSuperPveTimes;
        }
    }


    /// <summary>
    /// Returns 0 both when no reply has arrived yet and when the level is not in the list, so
    /// callers cannot tell the two apart. GetBoughtSuperPveTimesByLv works the same way.
    /// </summary>
    public int GetSuperPveLeftAttackTimesByLv(int level) {
        if (superPveLeftAttackTimes == null) {
            return 0;
        }

        for (int i = 0; i < superPveLeftAttackTimes.list.Count; ++i) {
            if (superPveLeftAttackTimes.list[i].lv == level) {
                return superPveLeftAttackTimes.list[i].times;
            }
        }
        return 0;
    }
    
    public int GetBoughtSuperPveTimesByLv(int level) {
        if (boughtSuperPveTimes == null) {
            return 0;
        }

        for (int i = 0; i < boughtSuperPveTimes.list.Count; ++i) {
            if (boughtSuperPveTimes.list[i].lv == level) {
                return boughtSuperPveTimes.list[i].times;
            }
        }
        return 0;
    }

    public void OnEvent(EventId eventId, object param) {
        if (eventId == EventId.OnEnterNewDay) {
            // The day value is cast straight to int, so the posted parameter must be a boxed int.
            int dayOfWeek = (int)param;
            // A refresh is requested only when the posted value equals 4; other days keep the
            // cached counts.
            if (dayOfWeek == 4) {
                GetSuperPveLeftAttackTimes();
            }
        }
    }

    private void GetSuperPveLeftAttackTimes() {
        RqData msg = RequestVO.CreateEmpty();
        // Sends an empty request. The cache changes only when a SUPER_PVE_LEFT_ATK_TIMES response
        // reaches OnSuperPveLeftAttackTimes.
        App.SocketMgr.SendProto(RequestId.H_GET_SUPER_PVE_LEFT_ATK_TIMES, msg.seqNum, msg, true);
    }

    public void BuySuperPveAttackTimes(int level, int buyTimes, SocketMgr.SuccessCallback sc) {
        RqBuySuperPveTimes msg = RequestVO.Create<RqBuySuperPveTimes>();
        msg.lv = level;
        msg.qty = buyTimes;
        // The success callback goes to SendProto. The bought-times cache is not touched here and
        // changes only when a SUPER_PVE_BOUGHT_ATK_TIMES reply arrives.
        App.SocketMgr.SendProto(RequestId.H_BUY_SUPER_PVE_TIMES, msg.rqData.seqNum, msg, true, sc);
    }

    private void OnSuperPveLeftAttackTimes(object vo) {
        RpLeftSuperPveAttackTimes rp = vo as RpLeftSuperPveAttackTimes;
        // The first reply is kept whole. Later replies overwrite levels already cached and add
        // levels not yet cached.
        if (superPveLeftAttackTimes == null) {
            // The reply object itself becomes the cache, so later merges change that same object.
            superPveLeftAttackTimes = rp;
        }
        else {
            superPveLeftAttackTimes.dayLeft = (vo as RpLeftSuperPveAttackTimes).dayLeft;
            MergeByLevel(superPveLeftAttackTimes.list, rp.list);
        }

        // The update event is posted for every reply, whether it was stored whole or merged.
        App.EventMgr.Post(EventId.SuperPveLeftAttackTImesUpdated, null);
    }

    private void OnSuperPveBoughtAttackTimes(object vo) {
        RpBoughtSuperPveTimes rp = vo as RpBoughtSuperPveTimes;
        if (boughtSuperPveTimes == null) {
            boughtSuperPveTimes = rp;
        }
        else {
            // Merges by level into the cached list, but this reply carries no dayLeft.
            MergeByLevel(boughtSuperPveTimes.list, rp.list);
        }
        App.EventMgr.Post(EventId.SuperPveBoughtTImesUpdated, null);
    }

    /// <summary>
    /// Each entry of the reply overwrites the cached entry of its level, or is added when that
    /// level is not cached yet.
    /// </summary>
    private static void MergeByLevel(List<SuperPveTime> cached, List<SuperPveTime> reply) {
        for (int i = 0; i < reply.Count; ++i) {
            SuperPveTime serverTime = reply[i];
            bool found = false;
            for (int j = 0; j < cached.Count; ++j) {
                if (cached[j].lv == serverTime.lv) {
                    // Only the first cached entry with a matching level is replaced. If a reply
                    // repeats a level, its later entry wins.
                    cached[j] = serverTime;
                    found = true;
                    break;
                }
            }
            if (!found) {
                cached.Add(serverTime);
            }
        }
    }

    /// <summary>
    /// Configuration keys are the prefix plus the level; level 3 reads "pvetile3" or
    /// "super_pvetile3". Tile types other than PVE and SuperPVE cost 0.
    /// </summary>
    public static uint GetEnergyCostPVE(MapTileType type, int level) {
        if (type == MapTileType.PVE) {
			GDSKit.pve_configuration pveConf = GDSKit.pve_configuration.GetInstance("pvetile" + level);
			return (uint)pveConf.stamina_cost;
        } else if (type == MapTileType.SuperPVE) {
			GDSKit.super_pve_configuration pveConf = GDSKit.super_pve_configuration.GetInstance("super_pvetile" + level);
			return (uint)pveConf.stamina_cost;
        }
        return 0;
    }

}
