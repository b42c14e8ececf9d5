/*
 * View for using an item or buying and then using it. Init shows the item's icon, quality colour
 * and name. When itemCount is above zero it shows the use group with the owned count; otherwise it
 * shows the buy-and-use group with the price. InitNoItemBuy fills the same widgets for a gold
 * purchase with no item. Both buttons call hdlUse, passing false for use and true for buy-and-use.
 */
using UnityEngine;
using GDSKit;

public class ItemConsumeDialog : GUIDialog
{
	public UILabel lblConfirm;

	/// <summary>
	/// 道具图标
	/// </summary>
	public LoadTexture texItemIcon;
	public UILabel lblItemName;
    public UISprite sprItemQuatity;

	public UILabel lblOwn;
	public UILabel lblUse;
	public GameObject useGroup;
	public Color FixOwnColor;
	public Color OwnColor;

	public UILabel lblBuyAndUse;
	public UILabel lblPrice;
	public GUIAnchor anchPrice;
	public GameObject buyAndUseGroup;
	public Color DefaultColorWhenOff;
	public Color OffPriceColor;

    public System.Action<bool> hdlUse;

	int m_refreshFrameCount = -1;

	public void Init(int itemCount, GDSKit.shop _shop, GDSKit.item _item, string confirm, string useStr, string buyAndUseStr)
	{
		lblConfirm.text = confirm;
		lblConfirm.GetComponent<GUIAnchor>().SetDirty();

		texItemIcon.spriteName = _item.item_icon;
        sprItemQuatity.color = Utils.getQualityColor(_item.item_quality);

		lblItemName.text = ItemVO.getName(_item);
		lblItemName.GetComponent<GUIAnchor>().SetDirty();

		if (itemCount > 0)
		{
			useGroup.gameObject.SetActive(true);
			buyAndUseGroup.gameObject.SetActive(false);

			lblUse.text = useStr;
			lblUse.GetComponent<GUIAnchor>().SetDirty();

			// Two colour tags split the text: the translated label and colon in FixOwnColor, then
			// the owned count in OwnColor.
			lblOwn.text = Utils.ToHtmlColor(FixOwnColor) + DI18n.T("common.own") + ": " + Utils.ToHtmlColor(OwnColor) + itemCount;
			lblOwn.GetComponent<GUIAnchor>().SetDirty();

		}
		else
		{
			useGroup.gameObject.SetActive(false);
			buyAndUseGroup.gameObject.SetActive(true);

			lblBuyAndUse.text = buyAndUseStr;
			lblBuyAndUse.GetComponent<GUIAnchor>().SetDirty();

			if (_shop.off_price < _shop.default_price)
			{
				// Example: default 100 and off 80 show 100 struck through, then 80 in
				// OffPriceColor; an off price equal to or above the default shows just the
				// default.
				lblPrice.text = Utils.ToHtmlColor(DefaultColorWhenOff) + "[s]" + _shop.default_price + "[/s] " + Utils.ToHtmlColor(OffPriceColor) + _shop.off_price;
			}
			else
			{
				lblPrice.text = _shop.default_price.ToString();
			}

            lblPrice.GetComponent<GUIAnchor>().SetDirty();

			// Update re-dirties the price anchor on exactly this frame, two frames after Init; the
			// default of -1 matches no frame.
			m_refreshFrameCount = Time.frameCount + 2;

        }
    }

	public void InitNoItemBuy(string icon_name, string icon_text, string description, int gold_count, string button_text) {
		texItemIcon.spriteName = icon_name;
		lblItemName.text = icon_text;
		lblItemName.GetComponent<GUIAnchor>().SetDirty();
		lblConfirm.text = description;
		lblPrice.text = gold_count.ToString ();
		lblBuyAndUse.text = button_text;
	}

	void Update()
	{
		if (m_refreshFrameCount == Time.frameCount)
		{
			anchPrice.GetComponent<GUIAnchor>().SetDirty();
		}
	}

	public void OnBtnUse()
	{
        if (hdlUse != null)
        {
            hdlUse(false);
        }
	}

	public void OnBtnUseAndBuy()
	{
        if (hdlUse != null)
        {
            hdlUse(true);
        }
	}

}
