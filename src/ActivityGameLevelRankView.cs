/*
 * Shows the rank rewards of the game-level activity as a pooled list. The view loads reward tiers
 * once from new_realm_tournament rows with tournament_type 4, sorted by start_rank. Each
 * ActivityGameLevelRankItem row shows one tier's rank range and reward items. When the server's
 * rank list has an entry at the same index, that row also shows the ranked player's level, name,
 * head icon and rank badge. The remaining-time label is rebuilt on every heartbeat and once after
 * data arrive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using GDSKit;
using common;

public class ActivityGameLevelRankItem : MonoBehaviour
{
    public UILabel lbl_text_rank;
    public UIGrid grid_items;
    public UISprite spr_head;
    public UILabel lbl_name;
    public UISprite spr_rank_bg;
    public UILabel lbl_text_level;
    public UILabel lbl_level;
    public GameObject obj_player_info;
    public DropItem reward_item_template;

    /// <summary>
    /// Binds one reward tier and, optionally, the player at the matching position; a null info
    /// hides the player block, so a reused row does not keep a previous player.
    /// </summary>
    public void SetData(new_realm_tournament rewardList, GameLevelNumRkAc info = null)
    {
        Dictionary<string, object> map = new Dictionary<string, object>();
        // A single-rank tier uses the "number" text and a range uses min and max; start 4 and end
        // 10 give min 4 and max 10.
        if (rewardList.start_rank.Equals(rewardList.end_rank))
        {
            map.Add("number", rewardList.start_rank);
            lbl_text_rank.text = DI18n.T("dialog.new_tournament.rank", map);
        }
        else
        {
            map.Add("min", rewardList.start_rank);
            map.Add("max", rewardList.end_rank);
            lbl_text_rank.text = DI18n.T("dialog.new_tournament.rank_between", map);
        }

        if (info != null)
        {
            Utils.SetActive(obj_player_info, true);
            lbl_level.text = info.num.ToString();
            lbl_text_level.text = DI18n.T("dialog.game_level_number");
            // An alliance tag is shown in brackets before the name, e.g. tag ABC gives
            // "[ABC]Name".
            if (!string.IsNullOrEmpty(info.allianceTag))
            {
                lbl_name.text = "[" + info.allianceTag + "]" + info.name;
            }
            else
            {
                lbl_name.text = info.name;
            }
            spr_head.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.icon);
            spr_rank_bg.spriteName = "icon_rank" + info.rank.ToString();
        }
        else
        {
            Utils.SetActive(obj_player_info, false);
        }

        // Adds template clones until the grid has at least as many children as rewards; for 3
        // rewards and 1 child the loop runs for i = 2 and 1, adding two.
        for (int i = rewardList.rewards.Length - grid_items.transform.childCount; i > 0; i--)
        {
            var obj = GameObject.Instantiate(reward_item_template.gameObject);
            grid_items.gameObject.AddChildAndReset(obj);
        }

        // Every child is visited: those beyond the reward count are hidden and kept for rows with
        // more rewards, and the rest are shown and bound.
        for (int i = 0; i < grid_items.transform.childCount; i++)
        {
            var dropItem = grid_items.transform.GetChild(i).GetComponent<DropItem>();
            bool isactive = i < rewardList.rewards.Length;
            Utils.SetActive(dropItem.gameObject, isactive);
            if (isactive)
            {
                DropItemVO vo = DropItemVO.CreatDropItemVO((ItemType)rewardList.rewards[i].type, rewardList.rewards[i].id, 
                    rewardList.rewards[i].number, DropItemVO.DropStyle.CountBelowIcon, true);
                dropItem.SetData(vo);
            }
        }
        grid_items.Reposition();
    }
}

public class ActivityGameLevelRankView : GUIView
{
    public UILabel lbl_detail;
    public UILabel lbl_text_rank;
    public UILabel lbl_rank;
    public UILabel lbl_remain_time;
    public UILabel lbl_rank_btn_text;
    public UIButton btn_check_rank;
    public ListView rank_reward_list_view;
    public GameObject game_level_rank_item;

    [HideInInspector] public List<GameLevelNumRkAc> rank_list;
    [HideInInspector] public List<new_realm_tournament> reward_list = new List<new_realm_tournament>();
    [HideInInspector] public int self_rank;
    /// <summary>
    /// Pool of deactivated rows handed back by the list.
    /// </summary>
    private Queue<GameObject> mPool = new Queue<GameObject>();
    public float ITEM_HEIGHT = 256f;
    private string remain_time_string;

    public void Init()
    {
        lbl_detail.text = DI18n.T("dialog.new_tournament.game_level.desc");
        lbl_rank_btn_text.text = DI18n.T("button.new_tournament.go_rank");
        // Prefix with NGUI color tags, so the label text and the time appended after it get
        // different colors.
        remain_time_string = "[C4B596FF]" + DI18n.T("dialog.new_tournament.last_time") + "[FABB30FF]";
        rank_reward_list_view.getItemHandler = (index) =>
        {
            GameObject go = null;
            if (mPool.Count > 0)
            {
                go = mPool.Dequeue();
            }
            else
            {
                go = GameObject.Instantiate(game_level_rank_item);
            }
            Utils.SetActive(go, true);
            return go;
        };
        rank_reward_list_view.returnItemHandler = (item, index) =>
        {
            item.SetActive(false);
            mPool.Enqueue(item);
        };
        rank_reward_list_view.getItemCountHandler = () =>
        {
            if (reward_list != null)
                return reward_list.Count;
            return 0;
        };
        rank_reward_list_view.getItemHeightHandler = (index) =>
        {
            return ITEM_HEIGHT;
        };
        // Row i pairs reward tier i with the i-th entry of rank_list when one exists; this relies
        // on InitRankList having set rank_list before the list loads rows.
        rank_reward_list_view.updateItemDataHandler = (item, index) =>
        {
            var game_level_item = item.GetComponent<ActivityGameLevelRankItem>();
            if (index < rank_list.Count)
            {
                game_level_item.SetData(reward_list[index], rank_list[index]);
            }
            else
            {
                game_level_item.SetData(reward_list[index]);
            }
        };
    }

    /// <summary>
    /// Called with each rank reply: stores the players, loads the tiers if needed, redraws the list
    /// and updates the timer at once instead of waiting for the next heartbeat.
    /// </summary>
    public void InitRankList(List<GameLevelNumRkAc> list)
    {
        rank_list = list;
        GetRewardList();
        rank_reward_list_view.ReloadData();
        OnHeartBeat(null);
    }

    public void OnHeartBeat(object param)
    {
        lbl_remain_time.text = remain_time_string + App.ProxyMgr.ActivityGameLevelRankProxy.GetRemainTimeText();
    }

    /// <summary>
    /// Fills reward_list only while it is empty, so later replies reuse the tiers. The callback
    /// collects matching rows itself and returns false for every row, and the sort orders tiers by
    /// ascending start_rank, e.g. 4, 1, 2 become 1, 2, 4.
    /// </summary>
    void GetRewardList()
    {
        if (reward_list.Count.Equals(0))
        {
            new_realm_tournament.Find(
                (new_realm_tournament obj) =>
                {
                    if (obj.tournament_type.Equals(4))
                        reward_list.Add(obj);
                    return false;
                }
                );
            reward_list.Sort(
                (new_realm_tournament x, new_realm_tournament y) =>
                {
                    return x.start_rank - y.start_rank;
                }
                );
        }
    }
}
