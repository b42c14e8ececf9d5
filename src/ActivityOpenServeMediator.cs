/*
 * Drives the player level ranking page: on open it initialises the view, requests ranking data
 * from ActivityOpenServerLevelProxy and clears that proxy's notify flag. Rank updates posted by
 * the proxy fill the list and the player's own rank, heartbeats refresh the countdown, and the
 * rank button leaves the activity dialog for the full rank list.
 */
using proto_structs;
using UnityEngine;

public class ActivityOpenServeMediator : Mediator<ActivityOpenServeView>
{
    public override void OnRegister()
    {
        base.OnRegister();

        UIEventListener.Get(View.btnCheckRank.gameObject).onClick = OnClickShowRank;
        AddListener(EventId.ActivityPlayerLevelRankUpdate, OnLevelRankInfoReceived);
        AddListener(EventId.HeartBeat, View.OnHeartBeat);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        View.Init();
        App.ProxyMgr.ActivityOpenServerLevelProxy.RequestData();
        App.ProxyMgr.ActivityOpenServerLevelProxy.changShowBool(false);
    }

    void OnLevelRankInfoReceived(object param)
    {
        RpPlayerLvRkAcInfo rank = param as RpPlayerLvRkAcInfo;
        View.SetData(rank.rankList);
        View.lblRank.text = rank.rank.ToString();
    }

    void OnClickShowRank(GameObject go)
    {
        // The activity dialog is closed first, then the rank list opens filtered to players by
        // level.
        App.GUIMgr.CloseDialog(GUIDialogId.ActivityDialog);

        Tupple<RankListView.FilterTitleType, RankListView.PlayerFilterType> type = new Tupple<RankListView.FilterTitleType, RankListView.PlayerFilterType>();
        type.Item1 = RankListView.FilterTitleType.Player;
        type.Item2 = RankListView.PlayerFilterType.Level;
        App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.RankListView, type, false);
    }
}
