/*
 * One row of the item list. SetData shows the item's icon, quality-colored title, description and
 * owned count. It then switches between an inventory layout, with a use button gated on player
 * level, and a store layout, with prices and a hot flag. Buy and use clicks pass the stored ItemVO
 * to handlers that ItemListView sets.
 */
using GDSKit;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemListItem : MonoBehaviour
{
    private ItemVO mItem;

    public UILabel lblTitle;
    public ItemIcon itemIcon;
    public UILabel lblDesc;
    public UILabel lblOwn;
    public UISprite sprHotFlag;
    public GameObject storeGroup;
    public UIButton btnBuy;
    public UILabel lblBuy;
    public UILabel lblDefaultPrice;
    public UILabel lblOffPrice;
    public GameObject inventoryGroup;
    public UIButton btnUse;
    public UILabel lblUse;
    public UILabel lbNeedLevel;

    public Color colOffPrice;

    public Action<ItemVO> hdlBtnBuyClicked;
    public Action<ItemVO> hdlBtnUseClicked;

    public void SetData(ItemVO itemVO, ItemFilterType filterType)
    {
        mItem = itemVO;
        itemIcon.SetData(itemVO.item);
        lblTitle.text = itemVO.name;
        lblTitle.color = Utils.getQualityColor(itemVO.item.item_quality);
        lblDesc.text = itemVO.desc;
        lblOwn.text = DI18n.T("common.own") + ": " + UILabel.FormateNumberText(itemVO.ownCnt.ToString(),UILabel.NumShowType.Full);
        lblBuy.text = DI18n.T("button.buy");
        // Items of type 21 label the use button as sell, but the same click handler fires either
        // way.
        if (itemVO.item.item_type == 21)
            lblUse.text = DI18n.T("button.sell");
        else
            lblUse.text = DI18n.T("button.use");

        // Filter types other than Inventory and Store leave both groups as they were.
        switch (filterType)
        {
            case ItemFilterType.Inventory:  // inventory 道具 背包 item包
                storeGroup.SetActive(false);
                inventoryGroup.SetActive(true);
                // The use button shows only for usable items. When it shows, it is disabled and
                // the required level is displayed if the player's level is lower, for example
                // needing 10 at level 8.
                btnUse.gameObject.SetActive(itemVO.item.is_usable != 0);
                if (itemVO.item.is_usable != 0)
                {
                    int needLv = itemVO.item.need_player_level;
                    if (App.ProxyMgr.PlayerProxy.player.level >= needLv)
                    {
                        lbNeedLevel.gameObject.SetActive(false);
                        btnUse.isEnabled = true;
                    }
                    else
                    {
                        lbNeedLevel.gameObject.SetActive(true);
                        btnUse.isEnabled = false;
                        lbNeedLevel.text = DI18n.T("dialog.item.need_player_level", new Dictionary<string, object> { { "player_level", "" + needLv } });
                    }
                }
                else
                {
                    lbNeedLevel.gameObject.SetActive(false);
                }
                break;
            case ItemFilterType.Store: //store 商店中的物品
                storeGroup.SetActive(true);
                inventoryGroup.SetActive(false);
                // When discounted, the default price is struck through in colOffPrice with the off
                // price beside it; otherwise only the default price is shown.
                if (itemVO.shop.default_price != itemVO.shop.off_price)
                {
                    lblDefaultPrice.gameObject.SetActive(true);
                    lblDefaultPrice.text = Utils.ToHtmlColor(colOffPrice) + "[s]" + UILabel.FormateNumberText(itemVO.shop.default_price.ToString(), UILabel.NumShowType.Full) + "[/s]";
                    lblOffPrice.gameObject.SetActive(true);
                    lblOffPrice.text = itemVO.shop.off_price + "";
                }
                else
                {
                    lblDefaultPrice.gameObject.SetActive(true);
                    lblDefaultPrice.text = UILabel.FormateNumberText(itemVO.shop.default_price.ToString(), UILabel.NumShowType.Full);
                    lblOffPrice.gameObject.SetActive(false);
                }
                sprHotFlag.gameObject.SetActive(itemVO.shop.is_hot != 0);
                break;
        }
    }

    /// <summary>
    /// ItemListView assigns hdlBtnBuyClicked whenever a row is handed out or refreshed.
    /// </summary>
    public void OnBtnBuyClicked()
    {
        hdlBtnBuyClicked(mItem);
    }

    public void OnBtnUseClicked()
    {
        hdlBtnUseClicked(mItem);
    }
}
