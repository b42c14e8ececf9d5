/*
 * Row of the speed-up item list. SetData fills name, icon and quality color. It then shows the use
 * group when the player owns the item, or the buy-and-use group with its price when not, and sizes
 * and offsets the row by whether it carries a group title. Button clicks pass the row's item to
 * handlers set by the list view, and clicking the item opens its info dialog.
 */
using System;
using UnityEngine;
using proto_structs;

public class SpeedUpItemListItem : MonoBehaviour
{
    /// <summary>
    /// Row heights passed in by the list; height_2 is used for rows that show a group title.
    /// </summary>
    private float height_2 = 0;
    private float height_1 = 0;
    private ItemVO m_Item;
    public UILabel lblTitle;
    public LoadTexture texIcon;
    public UISprite sprQuality;
    public UILabel lblGroupTitle;
    public Transform contengBg;

    public GameObject objUseGroup;
    public UILabel lblFixOwn;
    public UILabel lblOwnCount;
    public UILabel lblUse;

    public GameObject objBuyGroup;
    public UILabel lblBuyAndUse;
    public UILabel lblPrice;
    public Color DefaultColorWhenOff;
    public Color OffPriceColor;
    /// <summary>
    /// Background offset without a title; pos_2 moves it 50 units down to make room for one.
    /// </summary>
    private static Vector3 pos_1 = new Vector3(0f, 0f, 0f);
    private static Vector3 pos_2 = new Vector3(0f, -50f, 0f);

    // CallBack
    public Action<ItemVO> hdlBtnBuyClicked;
    public Action<ItemVO> hdlBtnUseClicked;

    private int m_refreshFrame = -1;


    public void SetData(ItemVO itemVO, string title, float height1, float height2)
    {
        height_1 = height1;
        height_2 = height2;
        m_Item = itemVO;
        lblTitle.text = m_Item.name;
        texIcon.spriteName = m_Item.item.item_icon;
        sprQuality.color = Utils.getQualityColor(m_Item.item.item_quality);
        
        // Looked up on every bind, so a reused row reflects current inventory.
        int ownCount = App.ProxyMgr.PlayerItemProxy.GetItemCount(m_Item.item.item_name);
        if (ownCount > 0)
        {//use item;
            objUseGroup.SetActive(true);
            objBuyGroup.SetActive(false);
            
            lblFixOwn.text = DI18n.T("common.own") + ": ";
			if(lblFixOwn.GetComponent<GUIAnchor>() != null){lblFixOwn.GetComponent<GUIAnchor>().SetDirty();}
            lblOwnCount.text = UILabel.FormateNumberText(ownCount.ToString());
			if(lblOwnCount.GetComponent<GUIAnchor>() != null){lblOwnCount.GetComponent<GUIAnchor>().SetDirty();}
            lblUse.text = DI18n.T("button.use");
        }
        else
        {//buy and use
            objUseGroup.SetActive(false);
            objBuyGroup.SetActive(true);
            
            lblBuyAndUse.text = DI18n.T("button.buy_and_use");
            
            // When off_price is below default_price, shows the default price struck through in
            // DefaultColorWhenOff, then the off price in OffPriceColor; otherwise only the default
            // price.
            if (m_Item.shop.off_price < m_Item.shop.default_price)
            {
                lblPrice.text = Utils.ToHtmlColor(DefaultColorWhenOff) + "[s]" + m_Item.shop.default_price + "[/s]" + "  " + Utils.ToHtmlColor(OffPriceColor)  + m_Item.shop.off_price;
            }
            else
            {
                lblPrice.text = m_Item.shop.default_price.ToString();
            }
			if(lblPrice.GetComponent<GUIAnchor>() != null){lblPrice.GetComponent<GUIAnchor>().SetDirty();}
            m_refreshFrame = Time.frameCount + 2;
        }
        // The list view passes a title only for the first row of each section.
        if (title != null)
        {
            Utils.SetActive(lblGroupTitle.gameObject, true);
            lblGroupTitle.text = title;

            if (gameObject.GetComponent<GUIAnchor>() != null)
            {
                gameObject.GetComponent<GUIAnchor>().Height = height_2;
            }
            contengBg.localPosition = pos_2;
        }
        else
        {
            Utils.SetActive(lblGroupTitle.gameObject, false);
            if (gameObject.GetComponent<GUIAnchor>() != null)
            {
                gameObject.GetComponent<GUIAnchor>().Height = height_1;
            }
            contengBg.localPosition = pos_1;
        }
    }
    public void OnBtnBuyClicked()
	{
		// Handlers are assigned in SpeedUpItemListView.UpdateItemData on every bind.
		hdlBtnBuyClicked(m_Item);
	}
    public void OnBtnUseClicked()
	{
		hdlBtnUseClicked(m_Item);
	}
    public void OnItemClicked()
    {
        // Opens the item info dialog for one unit of this item.
        DropItemVO vo = DropItemVO.CreatDropItemVO(ItemType.ITEM_NORMAL, m_Item.item.item_name, 1, DropItemVO.DropStyle.CountBelowIcon, true, false);
        App.GUIMgr.OpenDialog(GUIDialogId.ItemInfo, vo);
    }
}
