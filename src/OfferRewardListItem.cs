/*
 * One entry of an offer's reward grid: either a drop item, or an alliance gift whose name and
 * quantity are copied from a payment entry.
 */
using UnityEngine;

public class OfferRewardListItem
{
    public bool is_drop_item;
    public string gift_id;
    public int gift_cnt;
    public DropItemVO item_vo;

    public OfferRewardListItem(bool is_drop_type, DropItemVO item = null, GDSKit.payment gift = null)
    {
        is_drop_item = is_drop_type;
        if (is_drop_type)
        {
            item_vo = item;
            gift_id = "";
        }
        else
        {
            item_vo = null;
            // A gift entry needs a non-null payment argument; gift_cnt stays 0 for drop entries.
            gift_id = gift.alliance_gift_name;
            gift_cnt = gift.alliance_gift_quantity;
        }
    }
}
