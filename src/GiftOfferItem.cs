/*
 * Shows one gift offer page with its name, description, bonus percentage, remaining purchases,
 * price and a scrolling grid of rewards, and starts the purchase when its buy button is pressed.
 * SetData stores the Offer and rebuilds reward_list. The grid view reads reward_list through the
 * delegates that InitGridView assigns, and grid cells are recycled through a queue of inactive
 * objects. UpdateTime is called from outside and shows the countdown to the offer's endTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using GDSKit;

public class GiftOfferItem : MonoBehaviour
{
    public UILabel lbl_name;
    public UILabel lbl_discribe;
    public UILabel lbl_buy;
    public UILabel lbl_gold;
    public UILabel lbl_remain_time;
    public UILabel lbl_limit_word;
    public UILabel lbl_limit_time;
    public GridView grid_view;
    public UILabel lbl_discount_percent;
    public GameObject drop_item_template;
    public GameObject drop_item_parent;
    public GameObject alliance_gift_template;

    public GameObject obj_default_bg;
    public WebTexture web_texture;

    /// <summary>
    /// Offer last passed to SetData; it is null until then, which UpdateTime checks before reading
    /// endTime.
    /// </summary>
    private Offer offer_info;
    private List<OfferRewardListItem> reward_list = new List<OfferRewardListItem>();
    private bool is_init = false;
    /// <summary>
    /// Cells handed back by the grid, kept inactive and reused by getItemHandler before any new
    /// cell is instantiated.
    /// </summary>
    private Queue<GameObject> pool = new Queue<GameObject>();

    public void SetData(Offer offer)
    {
        offer_info = offer;
        lbl_name.text = DI18n.T(offer.giftName);
        lbl_discribe.text = DI18n.T(offer.discribe);
        // For example, a discount of 20 shows as "+20%".
        lbl_discount_percent.text = "+" + offer.discount.ToString() + "%";

        // Price details are looked up by the offer's offerPrice key; when there is no entry, the
        // price and gold labels keep whatever text they had.
        payment pay_data = payment.GetInstance(offer.offerPrice);
        lbl_limit_word.text = DI18n.T("dialog.offer.limit_times");
        // Remaining purchases: for example, buyLimit 3 and buyTimes 1 show 2.
        lbl_limit_time.text = (offer.buyLimit -offer.buyTimes).ToString();
        if (pay_data != null)
        {
            lbl_buy.text = PaymentProxy.GetPriceStr(pay_data.price_rmb);
            lbl_gold.text = pay_data.gold.ToString();
        }

        if (!is_init)
        {
            // InitGridView only assigns the grid's delegates, so running it again replaces them
            // rather than stacking callbacks. It must come before InitRewardList, whose ReloadData
            // calls them.
            InitGridView();
        }
        InitRewardList();

        Texture2D default_tex = null;
        // The offer's background image path is appended to the resource server address, and the
        // default background object is hidden only once the load callback fires.
        web_texture.LoadFromURL("http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + offer.bigBgImage, false, (tex) =>
        {
            Utils.SetActive(obj_default_bg, false);
        });
    }

    public void OnButtonBuyClick()
    {
        // Starts the purchase for this offer's price entry and id, then passes the whole offer to
        // the payment proxy to record its rewards.
        App.ProxyMgr.PaymentProxy.BuyCommodity(offer_info.offerPrice, offer_info.id);
        App.ProxyMgr.PaymentProxy.RecordOfferRewardList(offer_info);
    }

    private void InitGridView()
    {
        // The count includes the alliance gift entry that InitRewardList appends last when a payment entry exists.
        grid_view.getItemCountHandler = () => { return reward_list.Count; };
        // New cells are a copy of drop_item_parent holding one drop item child and one hidden
        // alliance gift child, both at local (70, -70), so updateItemDataHandler can show either
        // type in the same place. The count label in OfferRewardParent comes with the parent
        // prefab and is not set here.
        grid_view.getItemHandler = (row, col) =>
        {
            GameObject item;
            if (pool.Count > 0)
            {
                item = pool.Dequeue();
            }
            else
            {
                item = MonoBehaviour.Instantiate(drop_item_parent) as GameObject;

                GameObject drop_item = MonoBehaviour.Instantiate(drop_item_template) as GameObject;
                Utils.AddChildAndReset(item, drop_item,true);

                GameObject alliance_gift = MonoBehaviour.Instantiate(alliance_gift_template) as GameObject;
                Utils.AddChildAndReset(item, alliance_gift, true);
                Utils.SetActive(alliance_gift, false);

                OfferRewardParent obj = item.GetComponent<OfferRewardParent>();
                obj.drop_item = drop_item.GetComponent<DropItem>();
                obj.alliance_item = alliance_gift.GetComponent<AllianceGift>();

                drop_item.transform.localPosition = new Vector3(70, -70);
                alliance_gift.transform.localPosition = new Vector3(70, -70);
                Utils.SetActive(drop_item, true);
            }

            Utils.SetActive(item, true);
            return item;
        };

        // Returned cells are deactivated and queued instead of destroyed.
        grid_view.returnItemHandler = (item, row, col) =>
        {
            Utils.SetActive(item, false);
            pool.Enqueue(item);
        };

        grid_view.updateItemDataHandler = (item, row, col) =>
        {
            // Flat index into reward_list. Alliance gift entries carry no DropItemVO, so the else
            // branch shows the gift child and its count instead.
            int index = grid_view.RowColToIndex(row, col);
            OfferRewardParent obj = item.GetComponent<OfferRewardParent>();
            if (reward_list[index].is_drop_item)
            {
                Utils.SetActive(obj.drop_item.gameObject, true);
                Utils.SetActive(obj.alliance_item.gameObject, false);
                Utils.SetActive(obj.lbl_alliance_gift_cnt.gameObject, false);

                obj.drop_item.SetData(reward_list[index].item_vo);
            }
            else
            {
                Utils.SetActive(obj.drop_item.gameObject, false);
                Utils.SetActive(obj.alliance_item.gameObject, true);
                Utils.SetActive(obj.lbl_alliance_gift_cnt.gameObject, true);

                // With an alliance_gift_quantity of 5 the label reads "x5".
                obj.lbl_alliance_gift_cnt.text = "x" + reward_list[index].gift_cnt;
                obj.alliance_item.SetData(reward_list[index].gift_id);
            }
        };
    }

    private void InitRewardList()
    {
        reward_list.Clear();
        // Offer rewards come first, in server order, followed by one alliance gift entry when a payment entry exists.
        for (int i = 0; i < offer_info.rewards.Count; i++)
        {
            // Each server reward becomes a drop entry shown with its count below the icon.
            OfferRewardListItem reward = new OfferRewardListItem(true, DropItemVO.CreatDropItemVO(offer_info.rewards[i], DropItemVO.DropStyle.CountBelowIcon, true));
            reward_list.Add(reward);
        }
        // With no payment entry for offerPrice, no alliance gift entry is added.
        payment pay = payment.GetInstance(offer_info.offerPrice);
        if (pay != null)
        {
            string alliance_gift_name = pay.alliance_gift_name;
            OfferRewardListItem alliance_gift = new OfferRewardListItem(false, null, payment.GetInstance(offer_info.offerPrice));
            reward_list.Add(alliance_gift);
        }

        // Reloading after the list is rebuilt makes the grid ask again for the count and for each
        // visible cell; ResetPosition scrolls it back to the start.
        grid_view.ReloadData();
        grid_view.ResetPosition();
    }

    public void UpdateTime()
    {
        if (offer_info == null)
        {
            return;
        }
        // Both times are truncated to int seconds before subtracting.
        int cur_server_time = (int)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        int finish_server_time = (int)offer_info.endTime;
        // Remaining seconds are clamped at 0 once the offer has ended. Fifty days or more
        // (4,320,000 seconds and up) hides the countdown, so 60 days remaining shows nothing.
        if (System.TimeSpan.FromSeconds(Mathf.Max(finish_server_time - cur_server_time, 0)).Days >= 50)
        {
            Utils.SetActive(lbl_remain_time.gameObject, false);
        }
        else
        {
            Utils.SetActive(lbl_remain_time.gameObject, true);
            // Below 50 days, the localized prefix is followed by the formatted remaining time;
            // after expiry the time is formatted from 0.
            lbl_remain_time.text = DI18n.T("dialog.offer.time_left") + TimeFormatter.FormatH2M2S2Trim(Mathf.Max(finish_server_time - cur_server_time, 0), -1);
        }
    }
}
