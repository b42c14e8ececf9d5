/*
 * Drives the capital war main dialog: the countdown, the unlock level, the fortress and capital
 * buttons, each camp's occupation progress and the player's score and rank. Init builds the
 * fortress items and fills every section with placeholders, and if the war is running it asks the
 * proxy for fortress and player data. The mediator calls the three On...Update methods when that
 * data arrives, and each replaces the placeholders with real values. On each heartbeat UpdateTime
 * redraws the countdown, ticks every fortress item and advances the defending camp's bar. Clicking
 * a fortress closes the dialog and moves the map to that fortress.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class CapitalWarMainDialog : GUIDialog
{
    public UILabel lbl_title;

    public UILabel lbl_remain_time;

    public UILabel lbl_limit_level;

    public UILabel lbl_rule_introduce;

    public UILabel lbl_progress;

    /// <summary>
    /// Indexed by camp number 0 to 3, in step with progress_list and spr_camp_list, so all three
    /// arrays need at least four entries.
    /// </summary>
    public UILabel[] progress_label_list;

    public UIProgressBar[] progress_list;

    public UISprite[] spr_camp_list;

    public UILabel lbl_my_score;

    public UILabel lbl_war_score_text;

    public UILabel lbl_camp_rank_text;

    public UILabel lbl_war_score;

    public UILabel lbl_camp_rank;

    public CapitarWarMainDialogFortressItem fortress_template;

    /// <summary>
    /// Only the last anchor in fortress_anchor_list is filled from this template; every other
    /// anchor gets a fortress_template clone.
    /// </summary>
    public CapitarWarMainDialogFortressItem capital_template;
    [HideInInspector]
    public List<CapitarWarMainDialogFortressItem> fortress_list;

    public List<GameObject> fortress_anchor_list;

    private RpCapitalBuildings capital_war_buildings_info = null;
    private RpCapitalWarPlayerInfo capital_war_player_info = null;
    private RpCapitalCampTakenTime capital_war_taken_time = null;
    /// <summary>
    /// Placeholder text for the score, rank and progress labels while no live data is shown.
    /// </summary>
    private string unopen_rank_info = "--";

    public bool is_open;

    private long open_time;

    private string remain_time_text;

    /// <summary>
    /// Read from the config parameter in InitCampTakenTime, so it is zero until that method has run
    /// once. Init calls it before the first heartbeat.
    /// </summary>
    private long MAX_TAKEN_TIME;

    /// <summary>
    /// Map coordinates for the seven buildings in anchor order. The last entry, index 6, belongs to
    /// the capital, and InitBuildingInfo indexes this list by anchor position, so there must be no
    /// more than seven anchors.
    /// </summary>
    List<Coord> fortress_position_list = new List<Coord>()
    {
        new Coord(409, 418),
        new Coord(418, 400),
        new Coord(409, 382),
        new Coord(391, 382),
        new Coord(382, 400),
        new Coord(391, 418),
        new Coord(400, 400)
    };

    /// <summary>
    /// -1 means the war duration has not been read from config yet. UpdateTime loads it on the
    /// first tick while the war is open and keeps it afterwards.
    /// </summary>
    private int longest_war_time = -1;

    public void Init()
    {
        // Templates are hidden so that only their clones show. The clones are activated one by one
        // in the loop below.
        Utils.SetActive(this.fortress_template.gameObject, false);
        Utils.SetActive(this.capital_template.gameObject, false);
        this.lbl_title.text = DI18n.T("dialog.capital_war.main.title");
        // Players below the configured level see the unlock hint, with the level put into the
        // text's player_level placeholder. At or above it, the hint is hidden.
        int limit_level = int.Parse(GDSKit.parameter.GetInstance("capital_war_level_limit").parameter_value);
        if (App.ProxyMgr.PlayerProxy.player.level >= limit_level)
        {
            Utils.SetActive(this.lbl_limit_level.gameObject, false);
        }
        else
        {
            Utils.SetActive(this.lbl_limit_level.gameObject, true);
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("player_level", limit_level);
            this.lbl_limit_level.text = DI18n.T("dialog.capital_war.main.unlock_level", dictionary);

        }
        lbl_progress.text = DI18n.T("dialog.capital_war.main.occupy_time");
        lbl_rule_introduce.text = DI18n.T("button.capital_war_rule");

        lbl_my_score.text = DI18n.T("button.capital_war_score");

        // openAt of -1 means no opening is scheduled. Otherwise the war counts as open once server
        // time reaches openAt. For example, openAt 1000 and server time 1000 gives is_open true.
        if (App.ProxyMgr.CapitalWarProxy.ActivityInfo.openAt != -1)
        {
            open_time = App.ProxyMgr.CapitalWarProxy.ActivityInfo.openAt;
            is_open = open_time <= App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        }
        else
        {
            open_time = 0;
            is_open = false;
        }

        // One item per anchor. Each gets the same click handler, which receives that item's
        // coordinate.
        for (int i = 0; i < fortress_anchor_list.Count; ++i)
        {
            CapitarWarMainDialogFortressItem item;
            if (i == (fortress_anchor_list.Count - 1))
            {
                item = GameObject.Instantiate(capital_template) as CapitarWarMainDialogFortressItem;

            }
            else
            {
                item = GameObject.Instantiate(fortress_template) as CapitarWarMainDialogFortressItem;
            }
            Utils.AddChildAndReset(fortress_anchor_list[i], item.gameObject, true, true);
            fortress_list.Add(item);
            Utils.SetActive(item.gameObject, true);
            item.guide_to_fortress_handler = OnGuideToFortressButtonClick;
        }

        // The prefix chosen here decides whether UpdateTime's label reads as time left or time
        // until start. Only an open war requests live fortress and player data, and a closed war
        // shows "--" at once.
        if (is_open)
        {
            remain_time_text = DI18n.T("common.time_left") + " ";
            UpdateTime();
            App.ProxyMgr.CapitalWarProxy.RequestCapitalWarFortressAndPlayerInfo();
        }
        else
        {
            remain_time_text = DI18n.T("common.time_to_begin") + " ";
            UpdateTime();
            InitPlayerRankInfo(false);
        }

        // Both run with false whatever is_open is, so the dialog starts with placeholder buildings
        // and full bars. Real values only appear when the proxy events reach the update handlers.
        InitBuildingInfo(false);
        InitCampTakenTime(false);
    }

    public void OnTipButtonClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarRule);
    }

    public void OnCheckRewardButtonClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarRankReward);
    }

    public void OnCloseButtonClick()
    {
        CloseSelf();
    }

    /// <summary>
    /// Called by the mediator on every heartbeat, and once from Init after remain_time_text is set.
    /// </summary>
    public void UpdateTime()
    {
        if (is_open)
        {
            for (var i = 0; i < fortress_list.Count; i++)
            {
                fortress_list[i].UpdateTime();
            }
            if (longest_war_time < 0)
            {
                longest_war_time = int.Parse(GDSKit.parameter.GetInstance("capital_war_last_time_limit").parameter_value);
            }
            // While open, the time left is the open time plus the war length minus server time.
            // For example, open 1000, length 7200 and now 2000 give 6200 seconds shown as hours,
            // minutes and seconds.
            lbl_remain_time.text = remain_time_text + TimeFormatter.FormatH2M2S2Trim(
                (int)open_time + longest_war_time - 
                (int)App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            // Only the camp that currently defends the capital has its bar moved each tick. This
            // is skipped when the capital is neutral or no taken-time data has arrived yet.
            CampType camp = App.ProxyMgr.CapitalWarProxy.GetCapitalDefCamp();
            if (camp != CampType.CAMP_TYPE_NEUTRAL && capital_war_taken_time != null)
            {
                int index = (int)camp;
                long last_time = capital_war_taken_time.AccTime[index];
                long taken_time = App.ProxyMgr.CapitalWarProxy.GetCapitalTakenTime() - App.ProxyMgr.ApplicationProxy.CurrentServerTime;
                // pass_time is the full occupation time minus the seconds left on the capital's
                // taken time. For example, MAX 3600 with 600 left gives 3000, shown as that time,
                // and a bar value of 1 - 3000/3600, about 0.17.
                long pass_time = MAX_TAKEN_TIME - taken_time;
                progress_label_list[index].text = TimeFormatter.FormatH2M2S2Trim((int)pass_time);
                progress_list[index].value = 1f - pass_time / (float)MAX_TAKEN_TIME;
            }
        }
        else
        {
            // Before opening, it counts down to open_time. If no opening is scheduled, open_time
            // is 0 and the result is negative.
            lbl_remain_time.text = remain_time_text + TimeFormatter.FormatH2M2S2Trim(
                (int)open_time - (int)App.ProxyMgr.ApplicationProxy.CurrentServerTime);
        }
    }

    /// <summary>
    /// The parameter hides the field of the same name. Callers pass true only after
    /// capital_war_player_info has been set by OnCampWarPlayerInfoUpdate. A rank of 0 shows an
    /// empty label rather than "--".
    /// </summary>
    private void InitPlayerRankInfo(bool is_open)
    {
        lbl_war_score.text = is_open ? capital_war_player_info.score.ToString() : unopen_rank_info;
        lbl_camp_rank.text = is_open ? (capital_war_player_info.rank == 0 ? string.Empty 
            : capital_war_player_info.rank.ToString()) : unopen_rank_info;
        lbl_war_score_text.text = DI18n.T("dialog.capital_war.main.score");
        lbl_camp_rank_text.text = DI18n.T("dialog.capital_war.main.rank");
    }

    /// <summary>
    /// With false, every item gets its position and name and null data. With true, each server
    /// building goes to its slot instead.
    /// </summary>
    private void InitBuildingInfo(bool is_open)
    {
        if (!is_open)
        {
            for (int i = 0; i < fortress_list.Count; i++)
            {
                fortress_list[i].Init(fortress_position_list[i], GetFortressName(i), null);
            }
        }
        else
        {
            for (int i = 0; i < capital_war_buildings_info.buildings.Count; i++)
            {
                RpCapitalBuildingInfo info = capital_war_buildings_info.buildings[i];
                // A fortress with id n goes to slot n - 1, so ids 1 to 6 fill slots 0 to 5. Every
                // other building type goes to slot 6, the capital.
                if (info.bid.typ == CapitalBuildingType.FORTRESS)
                {
                    fortress_list[info.bid.id - 1].Init(fortress_position_list[info.bid.id - 1], GetFortressName(info.bid.id - 1), info);                    
                }
                else
                {
                    fortress_list[6].Init(fortress_position_list[6], GetFortressName(6), info);
                }
            }
        }
    }

    private void InitCampTakenTime(bool is_open)
    {
        // Camp icons come from RankListProxy.CampIcon by camp index, in step with the progress
        // arrays.
        for (int i = 0; i < 4; i++)
        {
            spr_camp_list[i].spriteName = RankListProxy.CampIcon[i];
        }
        MAX_TAKEN_TIME = long.Parse(GDSKit.parameter.GetInstance("capital_occupy_cumulative_time").parameter_value);
        if (is_open)
        {
            List<long> taken_time_list = App.ProxyMgr.CapitalWarProxy.capital_war_taken_time.AccTime;
            for (int i = 0; i < 4; i++)
            {
                long last_time = taken_time_list[i];
                progress_label_list[i].text = TimeFormatter.FormatH2M2S2Trim((int)last_time);
                // The bar empties as accumulated time grows. For example, 900 seconds out of 3600
                // gives a value of 0.75. This path reads the proxy's list directly, not the cached
                // capital_war_taken_time.
                progress_list[i].value = 1f - last_time / (float)MAX_TAKEN_TIME;
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                progress_label_list[i].text = unopen_rank_info;
                progress_list[i].value = 1f;
            }
        }
    }

    /// <summary>
    /// The three handlers below are wired to proxy events by CapitalWarMainMediator. Each caches
    /// the proxy's latest data and redraws its section with live values.
    /// </summary>
    public void OnCampWarPlayerInfoUpdate(object param)
    {
        capital_war_player_info = App.ProxyMgr.CapitalWarProxy.capital_war_player_info;
        InitPlayerRankInfo(true);
    }

    public void OnCapitalWarBuildingInfoUpdate(object param)
    {
        capital_war_buildings_info = App.ProxyMgr.CapitalWarProxy.capital_war_buildings_info;
        InitBuildingInfo(true);
    }

    public void OnCapitalWarCampTakenTimeUpdate(object param)
    {
        capital_war_taken_time = App.ProxyMgr.CapitalWarProxy.capital_war_taken_time;
        InitCampTakenTime(true);
    }

    /// <summary>
    /// The dialog closes first, then the map is driven to the coordinate and the tile is
    /// highlighted.
    /// </summary>
    private void OnGuideToFortressButtonClick(Coord coord)
    {
        CloseSelf();
        if (App.SceneMgr.IsInMapScene)
        {
            // At Lod1 the highlight is deferred to the callback, so it only shows once the switch
            // to Lod0 at that coordinate has finished.
            if (MapView.Current.State == MapView.LodState.Lod1)
            {
                MapView.Current.SwithToLod0ByCoord(coord, () =>
			    {
				    MapView.Current.ShowHighLight(coord);
			    });

            }
            else
            {
                MapView.Current.MoveTo(coord);
                MapView.Current.ShowHighLight(coord);
            }
        }
        else
        {
            // Outside the map scene, the map is loaded focused on the tile, and the highlight
            // waits for the load callback.
            GameUtils.SwitchToMapScene(new SceneMap.EnterArg() { action = SceneMap.EnterArg.Action.FocusOnTile, coord = coord }, null, () =>
            {
                MapView.Current.ShowHighLight(coord);
            });
        }
    }

    /// <summary>
    /// Index 6 is the capital. Other indexes map to 1-based fortress keys, so index 0 reads
    /// "capital_war.fortress_1.name".
    /// </summary>
    private string GetFortressName(int index)
    {
        if (index == 6)
        {
            return DI18n.T("capital_war.capital.name");
        }
        else
        {
            return DI18n.T("capital_war.fortress_" + (index + 1) + ".name");
        }
    }
}
