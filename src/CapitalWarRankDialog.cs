/*
 * Shows capital war rankings in three tabs: the player rank list, the rank reward list and the
 * player's own score. Init sets the caption texts and opens the rank tab. Each Switch method shows
 * one panel and builds that panel the first time only, using a flag. The two lists are ListViews
 * that pull rows through handlers and reuse hidden row objects from a queue.
 * CapitalWarRankMediator supplies the sorted rank list and clears rank_view_inited so the rank tab
 * rebuilds.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class CapitalWarRankDialog : GUIDialog
{
    public UILabel lbl_title;

    public UILabel lbl_player_rank;

    public UILabel lbl_rank_reward;

    public UILabel lbl_player_score;

    public UILabel lbl_player_rank_select;

    public UILabel lbl_rank_reward_select;

    public UILabel lbl_player_score_select;

    public GameObject obj_player_rank;

    public UILabel lbl_rank_title;

    public UILabel lbl_player_name_title;

    public UILabel lbl_alliance_title;

    public UILabel lbl_score_title;

    public ListView rank_list_view;

    public GameObject obj_rank_item_template;

    public GameObject obj_ply_rank_bg;

    public GameObject obj_rank_reward;

    public ListView reward_list_view;

    public GameObject obj_reward_item_template;

    public GameObject obj_player_score;

    public CapitalWarRankMyScoreContent score_content;

    /// <summary>
    /// Read by CapitalWarRankMediator to decide whether a newly arrived rank list is redrawn at
    /// once.
    /// </summary>
    public bool in_rank_view = true;

    /// <summary>
    /// Filled and sorted by score by CapitalWarRankMediator. Row index i shows rank i + 1.
    /// </summary>
    public List<CapitalWarPlayer> player_rank_list = new List<CapitalWarPlayer>();

    public RpCapitalWarPlayerInfo capital_war_player_info;

    /// <summary>
    /// Public so the mediator can clear it, which makes the next SwitchToRankView rebuild the list
    /// from the new data.
    /// </summary>
    public bool rank_view_inited = false;
    bool reward_view_inited = false;
    List<GDSKit.capital_war_reward> rewards_list;
    bool score_view_inited = false;

    /// <summary>
    /// Rows handed back by a ListView are deactivated and queued here, and taken from here before
    /// any new clone is made.
    /// </summary>
    Queue<GameObject> pool_rank_item = new Queue<GameObject>();
    Queue<GameObject> pool_reward_item = new Queue<GameObject>();

    public void Init()
    {
        Utils.SetActive(obj_rank_item_template, false);
        Utils.SetActive(obj_reward_item_template, false);
        lbl_title.text = DI18n.T("dialog.capital_war.rank.title");
        lbl_player_rank.text = DI18n.T("button.capital_war_rank");
        lbl_rank_reward.text = DI18n.T("button.capital_war_reward");
        lbl_player_score.text = DI18n.T("button.capital_war_score");
        lbl_player_rank_select.text = DI18n.T("button.capital_war_rank");
        lbl_rank_reward_select.text = DI18n.T("button.capital_war_reward");
        lbl_player_score_select.text = DI18n.T("button.capital_war_score");
        lbl_rank_title.text = DI18n.T("common.order");
        lbl_player_name_title.text = DI18n.T("common.player_name");
        lbl_alliance_title.text = DI18n.T("common.alliance");
        lbl_score_title.text = DI18n.T("common.score");
        SwitchToRankView();
    }

    public void SwitchToRankView()
    {
        Utils.SetActive(obj_player_rank, true);
        Utils.SetActive(obj_rank_reward, false);
        Utils.SetActive(obj_player_score, false);
        // The rank-header background is shown only with the rank tab. The other two switches hide
        // it.
        Utils.SetActive(obj_ply_rank_bg, true);
        if (!rank_view_inited)
        {
            InitRankListView();
        }
    }

    public void SwitchToRewardView()
    {
        Utils.SetActive(obj_player_rank, false);
        Utils.SetActive(obj_rank_reward, true);
        Utils.SetActive(obj_player_score, false);
        Utils.SetActive(obj_ply_rank_bg, false);
        if (!reward_view_inited)
        {
            InitRewardListView();
        }
    }

    public void SwitchToScoreView()
    {
        Utils.SetActive(obj_player_rank, false);
        Utils.SetActive(obj_rank_reward, false);
        Utils.SetActive(obj_player_score, true);
        Utils.SetActive(obj_ply_rank_bg, false);
        if (!score_view_inited)
        {
            InitScoreListView();
        }
    }

    private void InitRankListView()
    {
        rank_view_inited = true;
        // Reuses a pooled row if there is one, otherwise clones the template. Either way the row
        // is activated before the list places it.
        rank_list_view.getItemHandler = (index) => {
            GameObject go;
            if (pool_rank_item.Count > 0)
            {
                go = pool_rank_item.Dequeue();
            }
            else
            {
                go = GameObject.Instantiate(obj_rank_item_template) as GameObject;
            }
            Utils.SetActive(go, true);
            return go;
        };
        rank_list_view.returnItemHandler = (go, index) => {
            Utils.SetActive(go, false);
            pool_rank_item.Enqueue(go);
        };
        rank_list_view.getItemCountHandler = () => {
            return player_rank_list.Count;
        };
        rank_list_view.updateItemDataHandler = (go, index) => {
            CapitalWarRankItem item = go.GetComponent<CapitalWarRankItem>();
            // List indexes start at 0, so index + 1 is the displayed rank, and CapitalWarRankItem
            // uses it to pick medal icons for ranks 1 to 3.
            item.SetData(player_rank_list[index], index + 1);
        };
        rank_list_view.getItemHeightHandler = (index) => {
            // Every rank row is given a fixed height of 60.
            return 60;
        };
        rank_list_view.ReloadData();
    }

    void InitRewardListView()
    {
        reward_view_inited = true;
        // The predicate accepts every entry, so all reward rows from config are listed.
        rewards_list = GDSKit.capital_war_reward.Find(obj => { return true; });
        // Sorted by reward_id read as an integer in ascending order, so "10" comes after "9"
        // rather than after "1".
        rewards_list.Sort((x, y) =>
        {
            return int.Parse(x.reward_id) - int.Parse(y.reward_id);
        });
        reward_list_view.getItemHandler = (index) => {
            GameObject go;
            if (pool_reward_item.Count > 0)
            {
                go = pool_reward_item.Dequeue();
            }
            else
            {
                go = GameObject.Instantiate(obj_reward_item_template) as GameObject;
            }
            Utils.SetActive(go, true);
            return go;
        };
        reward_list_view.returnItemHandler = (go, index) => {
            Utils.SetActive(go, false);
            pool_reward_item.Enqueue(go);
        };
        reward_list_view.getItemCountHandler = () => {
            return rewards_list.Count;
        };
        reward_list_view.updateItemDataHandler = (go, index) => {
            CapitalWarRewardItem item = go.GetComponent<CapitalWarRewardItem>();
            item.SetData(rewards_list[index]);
        };
        reward_list_view.getItemHeightHandler = (index) => {
            // Every reward row is given a fixed height of 380.
            return 380;
        };
        reward_list_view.ReloadData();
    }

    void InitScoreListView()
    {
        score_view_inited = true;
        // Draws whatever player info is cached at the moment the tab is first shown. Later
        // arrivals go through OnCampWarPlayerInfoUpdate.
        score_content.SetData(true, capital_war_player_info);
    }

    /// <summary>
    /// Redraws the score content on every player-info event, even when the score tab is not
    /// visible.
    /// </summary>
    public void OnCampWarPlayerInfoUpdate(object param)
    {
        capital_war_player_info = App.ProxyMgr.CapitalWarProxy.capital_war_player_info;
        score_content.SetData(true, capital_war_player_info);
    }
}
