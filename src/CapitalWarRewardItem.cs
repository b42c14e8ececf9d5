/*
 * Fills one reward tier row with its rank range and a row of drop item icons. Icons are created
 * the first time they are needed and reused on later calls, laid out left to right.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class CapitalWarRewardItem : MonoBehaviour
{
    public UILabel lbl_rank;

    public GameObject obj_reward_anchor;

    public DropItem drop_item_template;

    List<DropItem> created_list = new List<DropItem>();

    public void SetData(GDSKit.capital_war_reward info)
    {
        // A single rank shows one number, and a range shows both ends. For example, start 4 and
        // end 10 give the "order" text followed by "4-10".
        if (info.start_rank == info.end_rank)
        {
            lbl_rank.text = DI18n.T("common.order") + info.start_rank;
        }
        else
        {
            lbl_rank.text = DI18n.T("common.order") + info.start_rank + "-" + info.end_rank;
        }

        for (int i = 0; i < info.rewards.Length; i++)
        {
            // New icons are cloned only when this row has fewer than needed. Existing ones are
            // reused in order.
            if (i >= created_list.Count)
            {
                DropItem drop_item = GameObject.Instantiate(drop_item_template) as DropItem;
                Utils.AddChildAndReset(obj_reward_anchor, drop_item.gameObject, true, true);
                created_list.Add(drop_item);
            }
            DropItem item = created_list[i];
            Utils.SetActive(item.gameObject, true);
            DropItemVO vo = DropItemVO.CreatDropItemVO((ItemType)info.rewards[i].type, info.rewards[i].id, info.rewards[i].number, DropItemVO.DropStyle.CountBelowIcon, true);
            item.SetData(vo);
            // Icons are spaced 190 units apart, so the third icon sits at x = 380.
            item.transform.localPosition = new Vector3(190 * i, 0);
        }
    }
}
