/*
 * Drives the game-level rank activity panel. On open it initializes the view, requests rank data
 * from ActivityGameLevelRankProxy and clears the proxy's notification flag. The reply arrives as
 * an ActivityGameLevelRankUpdate event that fills the reward list and the player's own rank, while
 * heartbeat events refresh the remaining time.
 */
using UnityEngine;
using GDSKit;
using proto_structs;
using common;
public class ActivityGameLevelRankMediator : Mediator<ActivityGameLevelRankView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        UIEventListener.Get(View.btn_check_rank.gameObject).onClick = OnClickShowRank;
        AddListener(EventId.ActivityGameLevelRankUpdate, OnGameLevelRankInfoReceived);
        AddListener(EventId.HeartBeat, View.OnHeartBeat);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        App.ProxyMgr.ActivityGameLevelRankProxy.RequestData();
        App.ProxyMgr.ActivityGameLevelRankProxy.changShowBool(false);
    }

    public override void OnOpened()
    {
        base.OnOpened();
    }

    public override void OnBeforeRemove()
    {
        base.OnBeforeRemove();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    private void OnGameLevelRankInfoReceived(object param)
    {
        RpGameLevelNumRkAcInfo info = param as RpGameLevelNumRkAcInfo;
        View.InitRankList(info.rankList);
        View.lbl_rank.text = info.rank.ToString();
        View.lbl_text_rank.text = DI18n.T("dialog.new_tournament.my_rank");
    }

    /// <summary>
    /// Closes the activity dialog, then opens the rank list with the Player title filter and the
    /// Idle player filter.
    /// </summary>
    void OnClickShowRank(GameObject go)
    {
        App.GUIMgr.CloseDialog(GUIDialogId.ActivityDialog);
        Tupple<RankListView.FilterTitleType, RankListView.PlayerFilterType> filterI = new Tupple<RankListView.FilterTitleType, RankListView.PlayerFilterType>();
        filterI.Item1 = RankListView.FilterTitleType.Player;
        filterI.Item2 = RankListView.PlayerFilterType.Idle;
        App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.RankListView, filterI, false);
    }
}
