/*
 * Lists reward tiers for the player level ranking, pairing each tier with the ranked player at the
 * same index when there is one. The ListView asks for items through handlers set in Init: returned
 * items go into a queue and are reused before new copies of the template are made. SetData stores
 * the ranking, fills the tiers once from table data, reloads the list and redraws the countdown,
 * which heartbeats also refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using GDSKit;

public class ActivityOpenServeView : GUIView
{
    public float ITEM_HEIGHT = 256;
    public UILabel lblDetail;

    public UILabel lblTextRank;
    public UILabel lblRank;
    public UILabel lblRemainTime;

    public UILabel lblRankBtnText;
    public UIButton btnCheckRank;

    public ListView rankLevelList;
    public OpenServeItem openServeTemp;

    [HideInInspector]
    public List<new_realm_tournament> rewardList = new List<new_realm_tournament>();

    [HideInInspector]
    public List<PlayerLvRkAc> rankList;
    [HideInInspector]
    public int selfRank;
    Queue<GameObject> mPool = new Queue<GameObject>();
    string remainTimeStr;

    public void Init()
    {
        lblDetail.text = DI18n.T("dialog.new_tournament.player_level.desc");
        lblTextRank.text = DI18n.T("dialog.new_tournament.my_rank");

        lblRankBtnText.text = DI18n.T("button.new_tournament.go_rank");
        // NGUI colour tags give the prefix and the time text that follows it separate colours.
        remainTimeStr = "[" + "C4B596FF" + "]" + DI18n.T("dialog.new_tournament.last_time") + "[" + "FABB30FF" + "]";

        rankLevelList.getItemHandler = (index) =>
        {
            GameObject item = null;
            // Items handed back through returnItemHandler are reused before a new copy of the
            // template is instantiated.
            if (mPool.Count > 0)
            {
                item = mPool.Dequeue();
            }
            else
            {
                item = Instantiate(openServeTemp.gameObject) as GameObject;
            }
            item.SetActive(true);
            return item;
        };
        rankLevelList.getItemCountHandler = () =>
        {
            if (null != rewardList)
            {
                return rewardList.Count;
            }
            else
            {
                return 0;
            }
        };
        rankLevelList.getItemHeightHandler = (index) =>
        {
            return ITEM_HEIGHT;
        };
        rankLevelList.updateItemDataHandler = (item, index) => {
            OpenServeItem itemScript = item.GetComponent<OpenServeItem>();
            // Tier i is paired with ranked player i; past the end of the ranking, e.g. 10 tiers
            // and 3 players, tiers 3 to 9 show only their rewards.
            if (index < rankList.Count)
            {
                itemScript.SetData(rewardList[index], rankList[index]);
            }
            else
            {
                itemScript.SetData(rewardList[index]);
            }
        };
        rankLevelList.returnItemHandler = (item, index) => {
            item.SetActive(false);
            mPool.Enqueue(item);
        };
    }

    public void SetData(List<PlayerLvRkAc> list)
    {
        rankList = list;
        GetRewardList();
        rankLevelList.ReloadData();
        OnHeartBeat(null);
    }

    public void OnHeartBeat(object param)
    {
        lblRemainTime.text = remainTimeStr + App.ProxyMgr.ActivityOpenServerLevelProxy.GetRemainTimeText();
    }

    void GetRewardList()
    {
        // Tiers are loaded only while the list is empty, so repeated SetData calls do not add them
        // twice.
        if (rewardList.Count.Equals(0))
        {
            // The predicate collects rows of tournament type 1 as a side effect and returns false
            // for each one.
            new_realm_tournament.Find(obj =>
            {
                if (obj.tournament_type.Equals(1))
                    rewardList.Add(obj);
                return false;
            });
            // Sorted by start rank ascending, e.g. tiers starting at 11, 1 and 4 end up as 1, 4,
            // 11.
            rewardList.Sort((x, y) =>
            {
                return (x.start_rank - y.start_rank);
            });
        }
    }
}
