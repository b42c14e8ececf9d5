/*
 * A cache of the local player's treasures and hijack count, filled by three socket listeners that
 * DoInit registers and DoDestroy removes. Own treasures are kept twice: in a list sorted newest
 * first by createdAt, and in a dictionary keyed by id for ownership checks. Each handler posts an
 * event after it updates the state, so views re-read through the getters. The helpers also combine
 * this state with config tables: remaining hijacks, the attack cap, the spy gate and the cap on
 * active treasures.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using common;

/// <summary>
/// 自己的宝藏数据
/// 别人地图上宝藏是否是自己的
/// </summary>
public class TreasureProxy : Proxy
{
    /// <summary>
    /// The list and treasureInfoDic must hold the same entries. Both handlers update them together.
    /// </summary>
    List<TreasureInfo> selfTreasureInfoList = new List<TreasureInfo>();
    /// <summary>
    /// The last own treasure received one at a time. List replies do not change it.
    /// </summary>
    TreasureInfo lastUpdateTreasureInfo;
    RpTreasureHijackInfo treasureHijackInfo;
    Dictionary<string ,TreasureInfo> treasureInfoDic = new Dictionary<string ,TreasureInfo>();

    public override void DoInit()
    {
        RegisterNetworkHandler();
    }
    public override void DoDestroy()
    {
        UnRegisterNetworkHandler();
    }
    void RegisterNetworkHandler()
    {
        App.SocketMgr.AddListener(ResponseId.TREASURE_INFO, OnRecvTreasureInfo);
        App.SocketMgr.AddListener(ResponseId.TREASURE_LIST, OnRecvTreasureInfoList);
        App.SocketMgr.AddListener(ResponseId.TREASURE_HIJACK_INFO, OnRecvTreasureHijackinfo);
    }
    void UnRegisterNetworkHandler()
    {
        App.SocketMgr.RmListener(ResponseId.TREASURE_INFO, OnRecvTreasureInfo);
        App.SocketMgr.RmListener(ResponseId.TREASURE_LIST, OnRecvTreasureInfoList);
        App.SocketMgr.RmListener(ResponseId.TREASURE_HIJACK_INFO, OnRecvTreasureHijackinfo);
    }

    public void ReqTreasureInfo(Coord c , bool showMask = true, SocketMgr.SuccessCallback scb = null, SocketMgr.FailCallbak fcb = null)
    {
        RqTreasureInfo req = RequestVO.Create<RqTreasureInfo>();
        req.x = (uint)c.x;
        req.y = (uint)c.y;
        // The reply arrives through OnRecvTreasureInfo via the TREASURE_INFO listener. scb and fcb
        // are only passed on to SocketMgr.
        App.SocketMgr.SendProto(RequestId.H_GET_TREASURE_INFO, req.rqData.seqNum, req , showMask, scb, fcb);
    }
    /// <summary>
    /// Only treasures whose playerId matches the local player change the caches. Any other player's
    /// treasure is just forwarded through RecvTreasureInfo.
    /// </summary>
    void OnRecvTreasureInfo(object praram)
    {
        RpTreasureInfo rp = praram as RpTreasureInfo;
        if(rp == null)
        {
            return;
        }
        TreasureInfo info = rp.info;
        if(info.playerId.Equals(App.ProxyMgr.PlayerProxy.playerId))
        {

            if(selfTreasureInfoList == null)
            {
                selfTreasureInfoList = new List<TreasureInfo>();
            }

            bool added = true;
            for (int i = 0; i < selfTreasureInfoList.Count; i++)
            {
                var item = selfTreasureInfoList[i];
                if(item.id.Equals(info.id))
                {
                    // A known id is replaced in place without re-sorting, so its position stays
                    // the same.
                    selfTreasureInfoList[i] = info;
                    treasureInfoDic[info.id] = info;
                    added = false;
                    break;
                }
            }
            if(added)
            {
                // A new id is appended and the list is re-sorted descending. For example,
                // createdAt 200 ends up before createdAt 100, and equal times compare as 0.
                selfTreasureInfoList.Add(info);
                treasureInfoDic.Add(info.id,info);
                selfTreasureInfoList.Sort(delegate(TreasureInfo x, TreasureInfo y)
                    {
                        if(x.createdAt > y.createdAt)return -1;
                        else if(x.createdAt < y.createdAt) return 1;
                        else return 0;
                    }
                );
            }
            lastUpdateTreasureInfo = info;
            App.EventMgr.Post(EventId.TreasureInfoUpdate,null);
            App.EventMgr.Post(EventId.RecvTreasureInfo, info);
        }
        else
        {
            App.EventMgr.Post(EventId.RecvTreasureInfo, info);
        }
    }

    /// <summary>
    /// The reply replaces the whole cache: both collections are cleared and rebuilt from rp.list.
    /// Since Dictionary.Add throws on a repeated key, the ids in the list must be unique.
    /// </summary>
    void OnRecvTreasureInfoList(object param)
    {
        if (param == null)
        {
            return;
        }
        if(selfTreasureInfoList == null)
        {
            selfTreasureInfoList = new List<TreasureInfo>();
        }
        selfTreasureInfoList.Clear();
        treasureInfoDic.Clear();
        var rp = param as RpTreasureInfoList;
        selfTreasureInfoList.AddRange(rp.list);
        for (int i = 0; i < selfTreasureInfoList.Count; i++)
        {
            treasureInfoDic.Add(selfTreasureInfoList[i].id , selfTreasureInfoList[i]);
        }
		selfTreasureInfoList.Sort(delegate(TreasureInfo x, TreasureInfo y)
			{
				if(x.createdAt > y.createdAt)return -1;
				else if(x.createdAt < y.createdAt) return 1;
				else return 0;
			}
		);
        App.EventMgr.Post(EventId.TreasureInfoUpdate, null);
    }
    void OnRecvTreasureHijackinfo(object param)
    {
        // A reply that is not an RpTreasureHijackInfo leaves this null, and GetHijackTimes then
        // reports 0.
        treasureHijackInfo =  param as RpTreasureHijackInfo;
        App.EventMgr.Post(EventId.TreasureHijackInfo, null);
    }

    public TreasureInfo GetLastTreasureInfo()
    {
        if(lastUpdateTreasureInfo!=null)
        {
            return lastUpdateTreasureInfo;
        }
        return null;
    }
    /// <summary>
    /// Returns a new list, so callers can sort or change it without touching the cache. Closed
    /// treasures are left out, and the newest-first order is kept.
    /// </summary>
    public List<TreasureInfo> GetTreasureList()
    {
        List<TreasureInfo> infoList = new List<TreasureInfo>();
        for (int i = 0; i < selfTreasureInfoList.Count; i++)
        {
            var info = selfTreasureInfoList[i];
            if (info.status != TreasureStatus.TREASURE_CLOSED)
            {
                infoList.Add(info);
            }
        }
        return infoList;
    }

    /// <summary>
    /// Returns the first own treasure at exactly (x, y), or null.
    /// </summary>
    public TreasureInfo FindMyTreasure( uint x, uint y)
    {
        if(selfTreasureInfoList == null)
        {
            return null;
        }
        for (int i = 0; i < selfTreasureInfoList.Count; i++)
        {
            TreasureInfo info = selfTreasureInfoList[i];
            if(info.x == x && info.y == y)
            {
                return info;
            }
        }
        return null;
    }
    /// <summary>
    /// 是否是自己的宝藏
    /// </summary>
    /// <returns><c>true</c>, if is my treasure was checked, <c>false</c> otherwise.</returns>
    /// <param name="infoId">Info identifier.</param>
    public bool CheckIsMyTreasure(string infoId)
    {
        return treasureInfoDic.ContainsKey(infoId);
    }
    public TreasureInfo GetMyTreasureInfo(string infoId)
    {
        if(treasureInfoDic.ContainsKey(infoId))
        {
            return treasureInfoDic[infoId];
        }
        return null;
    }


    /// <summary>
    /// Falls back to 3 when the parameter table has no limit entry. Example: limit 3 and 5 recorded
    /// hijacks gives -2, which is clamped to 0.
    /// </summary>
    public int GetLeftHijackTimes()
    {
        int maxTimes = 3;
        if(GDSKit.parameter.HasInstance("treasure_attack_times_limit"))
        {
             maxTimes = System.Convert.ToInt32(GDSKit.parameter.GetInstance("treasure_attack_times_limit").parameter_value);
        }
        int left = maxTimes - GetHijackTimes();
        left = left < 0 ? 0 : left;
        return left;
    }
    public int GetHijackTimes()
    {
        if(treasureHijackInfo == null)
        {
            return 0;
        }
        return (int)treasureHijackInfo.hijackTimes;
    }
    //自己劫持过该宝藏
    public bool AlreadyHijackThisTreasure(proto_structs.MapTreasure mapdata)
    {
        return mapdata.hijackPlayerIds.Contains(App.ProxyMgr.PlayerProxy.playerId);
    }

    /// <summary>
    /// The comparison is inclusive. With be_attacked_times 3, an attack count of 3 already counts
    /// as the maximum.
    /// </summary>
    public bool IsBeAttackMaxTimes(int beAttackedTimes , int treasureId)
    {
        GDSKit.treasure treasure = GDSKit.treasure.GetInstance(treasureId);
        int maxAttackTime = treasure.be_attacked_times;
        if(beAttackedTimes >= maxAttackTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns an empty string when spying is allowed, or a localized reason otherwise. A sentry at
    /// level 0 gives spy level 0. Find is used only to visit every sentry config and keep the
    /// smallest spy_level, starting from 100. If the player's level is below that minimum, the
    /// message gets that minimum as building_level.
    /// </summary>
    public string AbleToSpy()
    {
        Building sentry = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Sentry.ToString().ToLower());
        GDSKit.building_sentry sentryConf = (sentry.level == 0) ? null
                    : GDSKit.building_sentry.GetInstance((int)sentry.level);
        int level = (sentryConf == null) ? 0 : sentryConf.spy_level;
        int lowestLevel = 100;
        var confs = GDSKit.building_sentry.Find((bs) =>
        {
            if (bs.spy_level < lowestLevel)
            {
                lowestLevel = bs.spy_level;
            }
            return true;
        });

        if (level < lowestLevel)
        {
            var data4Tip = new Dictionary<string, object>();
            data4Tip.Add("building_level", lowestLevel);

            return DI18n.T("spy.cannot_spy_locked", data4Tip);
        }
        return string.Empty;
    }
    /// <summary>
    ///获取宝藏挖矿限制数量GDS表里没有数据表示无限制 
    /// </summary>
    public int GetTreasureItemLimit()
    {
        // A return value of 0 means there is no limit. IsTreasureItemUseLimit relies on this.
        if(GDSKit.parameter.HasInstance("treasure_item_limit"))
        {
            var maxCnt = System.Convert.ToInt32(GDSKit.parameter.GetInstance("treasure_item_limit").parameter_value);
            return maxCnt;
        }
        return 0;
    }
    /// <summary>
    /// 挖矿数量是否满了
    /// </summary>
    /// <returns><c>true</c>, if treasure item use limit was ised, <c>false</c> otherwise.</returns>
    public bool IsTreasureItemUseLimit()
    {
        // With no limit set, the answer is false. Otherwise, treasures that are not closed are
        // counted against the limit. For example, limit 2 with two open treasures gives true.
        int maxCnt = GetTreasureItemLimit();
        if (maxCnt <= 0)
        {
            return false;
        }
        if (selfTreasureInfoList == null)
        {
            return false;
        }
        int cnt = 0;
        for (int i = 0; i < selfTreasureInfoList.Count; i++)
        {
            var info = selfTreasureInfoList[i];
            if (info.status != TreasureStatus.TREASURE_CLOSED)
            {
                cnt++;
            }
        }
        return cnt >= maxCnt;
    }
}
