/*
 * Fills one reward tier row for the player level ranking: its rank or rank range text, the
 * optional ranked player's details and a grid of reward items. The grid only grows and surplus
 * children are hidden, so a pooled row can be reused for tiers with different reward counts.
 */
using GDSKit;
using proto_structs;
using System.Collections.Generic;
using UnityEngine;

public class OpenServeItem : MonoBehaviour
{
    public UILabel lblTextRank;
    public UIGrid gridItems;
    public UISprite sprHead;
    public UILabel lblName;
    public UISprite sprRankBg;
    public UILabel lblTextLevel;
    public UILabel lblLevel;
    public GameObject objPlayerInfo;

    public DropItem rewardItemTemplate;

    public void SetData(new_realm_tournament rewardList, PlayerLvRkAc info = null)
    {
        var dict = new Dictionary<string, object>();
        // A single-rank tier, e.g. 1 to 1, uses the rank text with number 1; otherwise, e.g. 4 to
        // 10, the range text gets min 4 and max 10.
        if (rewardList.start_rank.Equals(rewardList.end_rank))
        {
            dict.Add("number", rewardList.start_rank);
            lblTextRank.text = DI18n.T("dialog.new_tournament.rank", dict);
        }
        else
        {
            dict.Add("min", rewardList.start_rank);
            dict.Add("max", rewardList.end_rank);
            lblTextRank.text = DI18n.T("dialog.new_tournament.rank_between", dict);
        }

        if (null != info)
        {
            Utils.SetActive(objPlayerInfo, true);
            lblLevel.text = info.level.ToString();
            lblTextLevel.text = DI18n.T("common.level");
            // When an alliance tag is present, it is put in brackets before the name.
            if (!string.IsNullOrEmpty(info.allianceTag))
            {
                lblName.text = "[" + info.allianceTag + "]" + info.name;
            }
            else
            {
                lblName.text = info.name;
            }

            sprHead.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.icon);
            // The rank background sprite is named from the rank, e.g. rank 2 gives icon_rank2.
            sprRankBg.spriteName = "icon_rank" + info.rank.ToString();
        }
        else
        {
            Utils.SetActive(objPlayerInfo, false);
        }

        // Creates only the missing children, e.g. 5 rewards and 3 existing children make 2 new
        // ones; with more children than rewards the loop does not run.
        for (int x = rewardList.rewards.Length - gridItems.transform.childCount; x > 0; x--)
        {
            var go = Instantiate(rewardItemTemplate.gameObject) as GameObject;
            Utils.AddChildAndReset(gridItems.gameObject, go);
        }
        for (int i = 0; i < gridItems.transform.childCount; i++)
        {
            var item = gridItems.transform.GetChild(i).GetComponent<DropItem>();
            // Children past the reward count are hidden rather than destroyed.
            var show = i < rewardList.rewards.Length;
            Utils.SetActive(item.gameObject, show);
            if (!show)
                continue;
            DropItemVO vo = DropItemVO.CreatDropItemVO((ItemType)rewardList.rewards[i].type, rewardList.rewards[i].id, rewardList.rewards[i].number);
            item.SetData(vo);
        }
        gridItems.Reposition();
    }


}
