/*
 * Tracks when the game-level-number rank activity ends and relays its rank data. DoInit registers
 * with ActivityDataManager and adds two socket listeners, which DoDestroy removes.
 * RK_ACTIVITY_SHOW supplies endAt, and GAME_LEVEL_NUM_RK_ACTIVITY_INFO replies to RequestData are
 * re-posted as ActivityGameLevelRankUpdate events. The activity counts as open only while endAt is
 * in the future, so it stays closed until a show message has arrived.
 */
using System;
using proto_structs;
using GDSKit;
using UnityEngine;
using common;

public class ActivityGameLevelRankProxy : Proxy, IActivityProxy
{
    private ulong endAt;
    /// <summary>
    /// Notification flag, true until the panel's mediator clears it on open.
    /// </summary>
    private bool showPoint = true;

    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.GameLevelRank, this);
        RegistNetWorkHandle();
    }

    public override void DoDestroy()
    {
        UnregisterNetWorkHandle();
    }

    void RegistNetWorkHandle()
    {
        App.SocketMgr.AddListener(ResponseId.GAME_LEVEL_NUM_RK_ACTIVITY_INFO, OnGameLevelRankInfoReceived);
        App.SocketMgr.AddListener(ResponseId.RK_ACTIVITY_SHOW, OnActInfoReceived);
    }

    void UnregisterNetWorkHandle()
    {
        App.SocketMgr.RmListener(ResponseId.GAME_LEVEL_NUM_RK_ACTIVITY_INFO, OnGameLevelRankInfoReceived);
        App.SocketMgr.RmListener(ResponseId.RK_ACTIVITY_SHOW, OnActInfoReceived);
    }

    public bool IsOpen()
    {
        return endAt > App.ProxyMgr.ApplicationProxy.CurrentServerTime;
    }

    public bool HasNotify()
    {
        return showPoint;
    }

    public ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.GameLevelRank)
        {
            icon = "icon_activity_zombie",
            name = DI18n.T("button.new_tournament.game_level"),
            subViewID = GUIViewId.ActivityGameLevelRankView,
        };
    }

    public ulong GetStartTime()
    {
        return 0;
    }

    public bool IsShowCountDown()
    {
        return true;
    }

    /// <summary>
    /// Seconds left, 0 once ended; for example, endAt 1000 and server time 400 give 600.
    /// </summary>
    public int GetRemainingTime()
    {
        var cur = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        if (endAt <= cur)
            return 0;
        return Convert.ToInt32(endAt - cur);
    }

    void OnGameLevelRankInfoReceived(object param)
    {
        RpGameLevelNumRkAcInfo info = param as RpGameLevelNumRkAcInfo;
        App.EventMgr.Post(EventId.ActivityGameLevelRankUpdate, info);
    }

    /// <summary>
    /// Takes endAt from the first GameLevelNum entry; without one, endAt keeps its previous value.
    /// </summary>
    void OnActInfoReceived(object param)
    {
        RpRkActivityShow info = param as RpRkActivityShow;
        for (int i = 0; i < info.info.Count; i++)
        {
            if (info.info[i].typ.Equals(RankActivityType.GameLevelNum))
            {
                endAt = (ulong)info.info[i].endat;
                break;
            }
        }
    }

    public string GetRemainTimeText()
    {
        var cur = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        var ed = this.endAt;
        // When endAt is already past, the ulong subtraction wraps and the default unchecked cast
        // gives a negative number: endAt 400 and server time 1000 give -600, which Max clamps to
        // 0.
        int dt = (int)(ed - cur);
        dt = Mathf.Max(dt, 0);
        return TimeFormatter.FormatH2M2S2Trim(dt);
    }

    public void changShowBool(bool show)
    {
        showPoint = show;
    }

    public void RequestData()
    {
        var request = RequestVO.Create<RqRankActivityInfo>();
        request.actyp = RankActivityType.GameLevelNum;
        App.SocketMgr.SendProto(RequestId.H_GET_RANK_ACTIVITY_INFO, request.rqData.seqNum, request);
    }
}
