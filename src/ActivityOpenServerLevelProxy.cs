/*
 * Tracks the player level ranking activity and registers it with ActivityDataManager. The end time
 * stays 0, so the activity counts as closed, until a RK_ACTIVITY_SHOW message carries an entry of
 * the player level type; rank info messages are re-posted as ActivityPlayerLevelRankUpdate events
 * for the page. The notify flag starts true and is cleared through changShowBool when the page
 * opens.
 */
using System;
using SLua;
using UnityEngine;
using proto_structs;
using common;
using GDSKit;

public class ActivityOpenServerLevelProxy : Proxy,IActivityProxy
{
    ulong endAt = 0;

    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.PlayerLevelRank, this);
        RegistNetWorkHandle();
    }

    public override void DoDestroy()
    {
        UnregisterNetWorkHandle();
    }

    private void RegistNetWorkHandle()
    {
        App.SocketMgr.AddListener(ResponseId.PLAYER_LV_RK_ACTIVITY_INFO, OnLevelRankInfoReceived);
        App.SocketMgr.AddListener(ResponseId.RK_ACTIVITY_SHOW, OnActInfoReceived);
    }

    private void UnregisterNetWorkHandle()
    {
        App.SocketMgr.RmListener(ResponseId.PLAYER_LV_RK_ACTIVITY_INFO, OnLevelRankInfoReceived);
        App.SocketMgr.RmListener(ResponseId.RK_ACTIVITY_SHOW, OnActInfoReceived);
    }

    public bool IsOpen()
    {
        return endAt > App.ProxyMgr.ApplicationProxy.CurrentServerTime;
    }

    bool showPoint = true;
    public bool HasNotify()
    {
        return showPoint;
    }

    public ActivityData GetActivityData()
    {
	    return new ActivityData(ActivityType.PlayerLevelRank)
		{
			icon = "icon_activity_playerlevel",
            name = DI18n.T("button.new_tournament.player_level"),
            subViewID = GUIViewId.ActivityPlayerLevelRankView,
		};
    }

    public ulong GetStartTime()
    {
        // No start time is kept for this activity; only the end time from the server matters.
        return 0;
    }

    public bool IsShowCountDown()
    {
        return true;
    }

    public int GetRemainingTime()
    {
        ulong currTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        if (endAt <= currTime)
            return 0;
        return Convert.ToInt32(endAt - currTime);
    }

    void OnLevelRankInfoReceived(object param)
    {
        RpPlayerLvRkAcInfo rank = param as RpPlayerLvRkAcInfo;
        App.EventMgr.Post(EventId.ActivityPlayerLevelRankUpdate, rank);
    }

    void OnActInfoReceived(object param)
    {
        RpRkActivityShow actInfo = param as RpRkActivityShow;
        // Only the first entry of the player level type is used; other types are ignored, and
        // endAt keeps its value if none match.
        for (int i = 0; i < actInfo.info.Count; i++)
        {
            if (actInfo.info[i].typ.Equals(RankActivityType.PlayerLevel))
            {
                endAt = (ulong)actInfo.info[i].endat;
                break;
            }
        }
    }

    public string GetRemainTimeText()
    {
        ulong current = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        ulong end = endAt;
        // If the end has passed, the unsigned difference wraps and the unchecked cast to int makes
        // it negative, e.g. end 100 and now 105 give -5, which Mathf.Max raises to 0.
        int totalTime = (int)(end - current);
        totalTime = Mathf.Max(totalTime, 0);

        return TimeFormatter.FormatH2M2S2Trim(totalTime);
    }

    public void changShowBool(bool show)
    {
        showPoint = show;
    }

    public void RequestData()
    {
        // Nothing waits for a reply here; the page updates only when a rank info message arrives
        // and is re-posted.
        var rq = RequestVO.Create<RqRankActivityInfo>();
        rq.actyp = RankActivityType.PlayerLevel;
        App.SocketMgr.SendProto(RequestId.H_GET_RANK_ACTIVITY_INFO, rq.rqData.seqNum, rq);
    }
}
