/*
 * Holds the latest player and alliance rankings sent by the server. GetRankList sends a request,
 * and each response handler replaces its list and posts RankListReceived. MyRank and
 * MyAllianceRankInfo pick the player's own entry by its 1-based rank when it lies within the
 * received list. Otherwise they build one from the player and alliance proxies. Feature unlock
 * uses a level read once from the parameter table.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class RankListProxy: Proxy
{
    public const int MaxRankCount = 100;
    public const int MaxSortCount = 2000;

    public const string RankPlayerType = "player";
    public const string RankAllianceType = "alliance";

    /// <summary>
    /// Both start as empty objects, so the getters work before any response arrives.
    /// </summary>
    private RpPlayerRankList mPlayerRankList = new RpPlayerRankList();
    private RpAllianceRankList mAllianceRankList = new RpAllianceRankList();

    public static string[] CampText = {"common.camp0", "common.camp1", "common.camp2", "common.camp3"};
    public static string[] CampIcon = {"logo_nortera1", "logo_lannister1", "logo_targaryon1", "logo_baratheon1", string.Empty};

    public RpPlayerRankList PlayerRankList
    {
        get { return mPlayerRankList; }
    }

    public RpAllianceRankList AllianceRankList
    {
        get { return mAllianceRankList; }
    }

    public AllianceRankInfo MyAllianceRankInfo
    {
        get
        {
            // A null or empty alliance list yields null, even when a rank is known.
            if (mAllianceRankList == null || mAllianceRankList.rankList.Count == 0)
            {
                return null;
            }

            // The rank is 1-based: rank 3 in a 10-entry list returns index 2, while rank 0 or 15
            // falls through to a built entry.
            if (mAllianceRankList.rank > 0 && mAllianceRankList.rank <= mAllianceRankList.rankList.Count)
            {
                return mAllianceRankList.rankList[mAllianceRankList.rank - 1];
            }

            // Outside the list, the entry is built from the player's own alliance with its power
            // as the info text; without an alliance this returns null.
            AllianceRankInfo info = new AllianceRankInfo();

            //add self info
            if (App.ProxyMgr.AllianceProxy.HasAlliance())
            {
                var allianceInfo = App.ProxyMgr.AllianceProxy.allianceInfo;

                info.rank = mAllianceRankList.rank;
                info.camp = (int)App.ProxyMgr.PlayerProxy.player.campType;
                info.name = allianceInfo.name;
                info.tag = allianceInfo.tag;
                info.info = allianceInfo.power.ToString();
                info.flag = allianceInfo.flag;
            }
            else
            {
                return null;
            }

            return info;
        }
    }

    public RpPlayerRankInfo MyRank
    {
        get
        {
            if (mPlayerRankList == null)
            {
                return null;
            }

            // Same 1-based lookup as the alliance list; here an empty list also falls through to a
            // built entry.
            if (mPlayerRankList.rank > 0 && mPlayerRankList.rank <= mPlayerRankList.rankList.Count)
            {
                return mPlayerRankList.rankList[mPlayerRankList.rank - 1];
            }

            // The built entry takes rank and info from the response and the name, camp and
            // alliance fields from the other proxies.
            return new RpPlayerRankInfo
            {
                rank = mPlayerRankList.rank,
                camp = (int)App.ProxyMgr.PlayerProxy.player.campType,
                name = App.ProxyMgr.PlayerProxy.player.name,
                info = mPlayerRankList.info,
                allianceName = App.ProxyMgr.AllianceProxy.allianceInfo.name,
                allianceTag = App.ProxyMgr.AllianceProxy.allianceInfo.tag,
                allianceFlag = App.ProxyMgr.AllianceProxy.allianceInfo.flag
            };
        }
    }
    
    #region Function Lockedast
    private int funcUnlockedLevel = int.MinValue;

    public bool IsFuncUnlocked
    {
        get
        {
            int level = FuncUnlockedLevel;
            return App.ProxyMgr.PlayerProxy.player.level >= level;
        }
    }

    public int FuncUnlockedLevel
    {
        get
        {
            if (funcUnlockedLevel == int.MinValue)
            {
                // Cached after the first parse; int.Parse throws if the parameter is not numeric.
                funcUnlockedLevel = int.Parse(GDSKit.parameter.GetInstance("unlock_rank_need_level").parameter_value);
            }

            return funcUnlockedLevel;
        }
    }


    #endregion

    #region Network Handler

    public override void DoInit()
    {
        RegisterNetworkHandlers();
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
    }

    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(common.ResponseId.RANK_LIST, OnRpPlayerRankList);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_RANK_LIST, OnRpAllianceRankList);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(common.ResponseId.RANK_LIST, OnRpPlayerRankList);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_RANK_LIST, OnRpAllianceRankList);
    }
    #endregion

    #region local logic

    public void ShowUnlockedToaster()
    {
        var format = new Dictionary<string, object>
            {
                {"function_unlock_level", App.ProxyMgr.RankListProxy.FuncUnlockedLevel}
            };
        // Shows the unlock level through the localized key with the function_unlock_level
        // placeholder filled in.
        App.GUIMgr.ShowTextToaster(DI18n.T("toaster.guide_book.lock", format));
    }

    #endregion

    #region Handle Request

    /// <summary>
    /// No callbacks are passed, so the result arrives only through OnRpPlayerRankList or
    /// OnRpAllianceRankList; filter defaults to "all".
    /// </summary>
    public void GetRankList(string type, string subtype, string filter = "all")
    {
        var request = RequestVO.Create<RqRankList>();
        request.typ = type;
        request.subtyp = subtype;
        request.playerId = App.ProxyMgr.PlayerProxy.player.id;
        request.filter = filter;
        App.SocketMgr.SendProto(common.RequestId.H_GET_RANK_LIST, request.rqData.seqNum, request);
    }

    #endregion

    #region Handle Response

    void OnRpPlayerRankList(object vo)
    {
        // The as cast stores null for a mismatched type; MyRank checks for that null.
        mPlayerRankList = vo as RpPlayerRankList;
        App.EventMgr.Post(EventId.RankListReceived);
    }

    void OnRpAllianceRankList(object vo)
    {
        mAllianceRankList = vo as RpAllianceRankList;
        App.EventMgr.Post(EventId.RankListReceived);
    }
    #endregion
    public string GetAllianceText(string tag,string name)
    {
        if (string.IsNullOrEmpty(tag))
        {
            // An empty tag shows "--" and ignores the name; otherwise tag "ABC" and name "Foo"
            // give "[ABC]Foo".
            return "--";
        }
        else
            return "[" + tag + "]" + name;
    }
}
