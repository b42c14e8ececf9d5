/*
 * Holds a reward cell's drop item, alliance gift and count label so the grid can switch between
 * them.
 */
using UnityEngine;

public class OfferRewardParent : MonoBehaviour
{
    public DropItem drop_item;
    public AllianceGift alliance_item;
    public UILabel lbl_alliance_gift_cnt;

    public OfferRewardParent()
    {

    }
}
