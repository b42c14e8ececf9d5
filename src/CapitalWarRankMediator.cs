/*
 * Feeds the rank dialog. On open it builds the dialog and requests the rank list. When the list
 * arrives, it sorts it by score and redraws the rank tab if that tab is showing. Player-info
 * events go straight to the dialog's score handler.
 */
using System;
using proto_structs;

public class CapitalWarRankMediator : Mediator<CapitalWarRankDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.OnCapitalWarPlayerRankListReward, OnRankListReceived);
        AddListener(EventId.OnCapitalWarPlayerInfoReceived, View.OnCampWarPlayerInfoUpdate);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        App.ProxyMgr.CapitalWarProxy.RequestCapitalWarRankList();
    }

    private void OnRankListReceived(object obj)
    {
        RpCapitalWarPlayerRank rank_result = obj as RpCapitalWarPlayerRank;
        View.player_rank_list = rank_result.players;
        View.player_rank_list.Sort((x, y) =>
        {
            // Sorted by score, highest first. For example, scores 50 and 80 list 80 first.
            return (int)y.score - (int)x.score;
        });
        // Clearing the flag makes the next SwitchToRankView rebuild the list. If another tab is
        // showing, the rebuild waits until the player returns to the rank tab.
        View.rank_view_inited = false;
        if (View.in_rank_view)
        {
            View.SwitchToRankView();
        }
    }
}
