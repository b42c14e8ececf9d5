using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The rankings: a title tab for player and alliance rankings, the filters of the chosen title, and
/// the list of the chosen ranking (players or alliances). A tap on a title or filter goes to
/// hdlTitleSelected or hdlFilterSelected; the mediator asks the ranking and fills the list.
/// </summary>
public class RankListView : GUIView
{
    public enum FilterTitleType
    {
        Player,
        Alliance,
    }

    public enum PlayerFilterType
    {
        Level,
        Power,
        Feats,
        Idle,
        AlliancePlaced,
        AlliancePower,
        TerritoryArea,
        TerritoryScore,
        CityInfluence,
    }

    public static readonly Dictionary<FilterTitleType, PlayerFilterType[]> kFilters = new Dictionary<FilterTitleType, PlayerFilterType[]>()
    {
        { FilterTitleType.Player, new PlayerFilterType[] { PlayerFilterType.Level, PlayerFilterType.Power, PlayerFilterType.Feats, PlayerFilterType.Idle } },
        { FilterTitleType.Alliance, new PlayerFilterType[] { PlayerFilterType.AlliancePlaced, PlayerFilterType.AlliancePower, PlayerFilterType.TerritoryArea, PlayerFilterType.TerritoryScore, PlayerFilterType.CityInfluence } },
    };

    public UIGrid titleGrid;
    public UIGrid filterGrid;
    public UIGrid rankGrid;
    public UIScrollView scrollView;
    public UILabel lblEmpty;

    public Action<FilterTitleType> hdlTitleSelected;
    public Action<PlayerFilterType> hdlFilterSelected;

    public void Init()
    {
        var titles = UIGridItems.Fill<RankFilterTitleItem>(titleGrid, "RankFilterTitleItem", 2);
        titles[0].SetData(DI18n.T("rank.title.player"), "menu_icon_rank_player", FilterTitleType.Player, this);
        titles[1].SetData(DI18n.T("rank.title.alliance"), "menu_icon_rank_alliance", FilterTitleType.Alliance, this);
        lblEmpty.text = DI18n.T("rank.empty");
    }

    public void SetSelection(FilterTitleType title, PlayerFilterType filter)
    {
        foreach (RankFilterTitleItem item in titleGrid.GetComponentsInChildren<RankFilterTitleItem>())
        {
            item.Select(item.titleType == title);
        }
        PlayerFilterType[] filters = kFilters[title];
        var rows = UIGridItems.Fill<RankFilterItem>(filterGrid, "RankFilterItem", filters.Length);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(DI18n.T("rank.filter." + filters[i].ToString().ToLower()), filters[i], this);
            rows[i].Select(filters[i] == filter);
        }
    }

    public void OnSelectTitle(FilterTitleType type)
    {
        if (hdlTitleSelected != null)
        {
            hdlTitleSelected(type);
        }
    }

    public void OnSelectSubFilter(PlayerFilterType type)
    {
        if (hdlFilterSelected != null)
        {
            hdlFilterSelected(type);
        }
    }

    public void SetPlayerRanks(List<RpPlayerRankInfo> ranks)
    {
        ShowRanks<RankInfoItem, RankAllianceInfoItem, RpPlayerRankInfo>(ranks, (row, rank) =>
        {
            row.AddListener();
            row.SetData(rank);
        });
    }

    public void SetAllianceRanks(List<AllianceRankInfo> ranks)
    {
        // A row makes its banner once, the first time it is filled.
        ShowRanks<RankAllianceInfoItem, RankInfoItem, AllianceRankInfo>(ranks, (row, rank) =>
        {
            if (row.bannerRoot.transform.childCount == 0)
            {
                row.InitBanner();
            }
            row.SetData(rank);
        });
    }

    // The rows of the other kind are hidden; one row a rank of this kind.
    void ShowRanks<TRow, TOther, TRank>(List<TRank> ranks, Action<TRow, TRank> setData) where TRow : Component where TOther : Component
    {
        UIGridItems.Fill<TOther>(rankGrid, typeof(TOther).Name, 0);
        var rows = UIGridItems.Fill<TRow>(rankGrid, typeof(TRow).Name, ranks.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            setData(rows[i], ranks[i]);
        }
        lblEmpty.gameObject.SetActive(ranks.Count == 0);
        scrollView.ResetPosition();
    }
}
