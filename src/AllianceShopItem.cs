/*
 * Shows one alliance shop ware: it creates a DropItem icon under parentDropItem when first needed,
 * fills the labels from the ware's config row and the player's purchase record, and enables the
 * buy button only when purchases remain and the alliance level meets the ware's requirement.
 * SetData must run before OnBuyClick, because the click handler reads the config row, remaining
 * capacity and item VO that SetData caches. OnBuyClick checks contribution points, then either
 * opens a quantity dialog or buys one unit through PlayerItemProxy.BuyAllianceShopItem.
 */
using UnityEngine;
using GDSKit;
using proto_structs;
using System.Collections.Generic;
using System;

public class AllianceShopItem : MonoBehaviour
{
    public UIButton btnBuy;          //购买按钮
    public UILabel lblName;         //物品名称
    public UILabel lblCap;       // 上限
    public UILabel lblOwn;          //当前拥有数量
    public UILabel lblAllianceLv;   //需求联盟等级
    public UILabel lblPrice;       // 价格
    public UILabel lblBtnBuy;         //按钮字
    public GameObject parentDropItem;
    public GameObject itemTmp;

    private DropItem item;
    private alliance_shop _itemGds;
    private AllianceBuyRecord _record;
    private DropItemVO _vo;
    private int _capacity;

    public void SetData(alliance_shop itemGds, AllianceBuyRecord record)
    {
        // The icon is instantiated only on the first call; later calls reuse it, so the same row
        // can be rebound to another ware.
        if(item == null)
        {
            GameObject itemGo = GameObject.Instantiate(itemTmp) as GameObject;
            itemGo.SetActive(true);
            Utils.AddChildAndReset(parentDropItem, itemGo);
            item = itemGo.GetComponent<DropItem>();
        }

        _itemGds = itemGds;
        _record = record;

        // Built with quantity 1 and NoCount style so the icon shows the ware without a count; the
        // name, quality, description and owned count shown below come from this VO.
        DropItemVO itemVo = DropItemVO.CreatDropItemVO((proto_structs.ItemType)itemGds.ware_content.ware_type, itemGds.ware_content.ware_name, 1, 
            DropItemVO.DropStyle.NoCount);
        _vo = itemVo;

        lblName.text = itemVo.name;
        lblName.color = Utils.getQualityColor(itemVo.quality);

        item.SetData(itemVo);

        // Remaining purchases are the configured quantity minus the recorded bought quantity, and
        // a null record counts as nothing bought. Example: quantity 5 with record.quantity 3 gives
        // 2.
        int cap = itemGds.ware_content.ware_quantity - (record == null ? 0 : record.quantity);
        _capacity = cap;
        AllianceInfo data = App.ProxyMgr.AllianceProxy.allianceInfo;
        // Without alliance info the level is taken as 1, so only wares requiring level 1 or lower
        // pass.
        uint level = data != null ? data.level : 1;
        bool isRestrictionMet = false;
        // Only one of the two labels is visible: the remaining count when the level suffices,
        // otherwise the required level.
        if (level >= itemGds.limit_alliance_level)
        {
            lblAllianceLv.gameObject.SetActive(false);
            lblCap.gameObject.gameObject.SetActive(true);


            lblCap.text = DI18n.T("dialog.alliance_shop.buy_enable") + ": " + cap.ToString();
            isRestrictionMet = true;
        }
        else
        {
            lblAllianceLv.gameObject.SetActive(true);
            lblCap.gameObject.SetActive(false);

            Dictionary<string, object> strings = new Dictionary<string, object>();
            strings.Add("alliance_level", itemGds.limit_alliance_level.ToString());
            lblAllianceLv.text = DI18n.T("dialog.alliance_shop.need_level", strings);
        }

        lblOwn.text = DI18n.T("common.own") + ": " + itemVo.GetOwnCount().ToString();
        lblPrice.text = itemGds.ware_price.ToString();
        // The text depends only on cap, but the button is enabled only when the level check also
        // passed.
        lblBtnBuy.text = cap > 0 ? DI18n.T("button.buy") : DI18n.T("button.bought");
        btnBuy.isEnabled = cap > 0 && isRestrictionMet;
    }



    public void OnBuyClick()
    {
        ulong playerContributePoints = App.ProxyMgr.PlayerProxy.player.playerContributePoints;

        // Affordability is checked for a single unit. When points fall short, a confirmation
        // dialog offers to jump to the alliance contribution menu instead.
        if (playerContributePoints < (ulong)(_itemGds.ware_price * 1))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation,
            new Tupple<string, string, Action>(DI18n.T("errors.contribute.lack"), DI18n.T("button.go_to"), delegate()
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
                App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, AllianceFuncMenuId.Contribute});
            }));
            return;
        }

        // With more than one purchase left, the player picks a count in the item operation dialog;
        // otherwise a single unit is bought directly.
        if (_capacity > 1)
        {
            ItemOperationVO opVo = new ItemOperationVO();
            opVo.opType = ItemOperationType.Advance;
            opVo.ItemType = _itemGds.ware_content.ware_type;
            opVo.ItemName = _itemGds.ware_content.ware_name;
            opVo.PriceType = ItemPriceType.Contribution;
            opVo.Price = _itemGds.ware_price;
            opVo.DiscountPrice = _itemGds.ware_price;

            // Integer division gives how many units the points cover, capped by remaining
            // purchases. Example: 250 points, price 100 and capacity 5 give maxCount 2 and
            // MaxCount 2.
            int maxCount = (int)(playerContributePoints / (ulong)_itemGds.ware_price);
            opVo.MaxCount = Mathf.Min(maxCount, _capacity);

            opVo.Name = _vo.name;
            opVo.Desc = _vo.desc;
            opVo.OwnCount = _vo.GetOwnCount();

            // Only the chosen count and the ware id are sent; the other callback arguments are not
            // read.
            opVo.OperationHandler = delegate(ItemOperationType opType, GDSKit.item item, int count, int needCount)
            {
                App.ProxyMgr.PlayerItemProxy.BuyAllianceShopItem(_itemGds.ware_id, count);
            };
            App.GUIMgr.OpenDialog(GUIDialogId.ItemOperation, opVo);
        }
        else
        {
            App.ProxyMgr.PlayerItemProxy.BuyAllianceShopItem(_itemGds.ware_id, 1);
        }
    }
}
