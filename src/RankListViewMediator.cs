/*
 * Holds one ranking selection, a title and a filter, and keeps the view and RankListProxy in step
 * with it. OnOpen wires both view handlers and the RankListReceived listener, calls View.Init,
 * then makes the first selection. Every later pick also goes through Select, and each reply is
 * routed by whichever title is current when it arrives.
 */
using UnityEngine;

/// <summary>
/// Opened from the event menu, optionally with a (title, filter) to show first (player level by
/// default). A title or filter picked asks RankListProxy for that ranking; its arrival fills the
/// list.
/// </summary>
public class RankListViewMediator : Mediator<RankListView>
{
    private RankListView.FilterTitleType _title = RankListView.FilterTitleType.Player;
    private RankListView.PlayerFilterType _filter = RankListView.PlayerFilterType.Level;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        // The starting pair is read only from the second element of an object[]; a shorter array,
        // or another type in that slot, keeps Player and Level.
        if (args != null && args.Length > 1)
        {
            var choice = args[1] as Tupple<RankListView.FilterTitleType, RankListView.PlayerFilterType>;
            if (choice != null)
            {
                _title = choice.Item1;
                _filter = choice.Item2;
            }
        }
        // A new title always restarts at the first filter that kFilters lists for it.
        View.hdlTitleSelected = title => Select(title, RankListView.kFilters[title][0]);
        View.hdlFilterSelected = filter => Select(_title, filter);
        AddListener(EventId.RankListReceived, OnRankListReceived);
        View.Init();
        Select(_title, _filter);
    }

    void Select(RankListView.FilterTitleType title, RankListView.PlayerFilterType filter)
    {
        _title = title;
        _filter = filter;
        View.SetSelection(title, filter);
        string type = title == RankListView.FilterTitleType.Player ? RankListProxy.RankPlayerType : RankListProxy.RankAllianceType;
        App.ProxyMgr.RankListProxy.GetRankList(type, filter.ToString().ToLower());
    }

    void OnRankListReceived(object param)
    {
        // A null list for the current title leaves the view as it was.
        if (_title == RankListView.FilterTitleType.Player)
        {
            if (App.ProxyMgr.RankListProxy.PlayerRankList != null)
                View.SetPlayerRanks(App.ProxyMgr.RankListProxy.PlayerRankList.rankList);
        }
        else if (App.ProxyMgr.RankListProxy.AllianceRankList != null)
        {
            View.SetAllianceRanks(App.ProxyMgr.RankListProxy.AllianceRankList.rankList);
        }
    }
}
