/*
 * Fills one mail attachment row. Gold shows the gold sprite and hides the item block. Normal items
 * show the icon, name and quality colour looked up from the item table. Every type gets its
 * quantity label.
 */
using UnityEngine;
using proto_structs;

public class AttachmentItem : MonoBehaviour
{
	public LoadTexture texItemIcon;
	public UISprite sprQuality;
	public UILabel lblName;
	public UILabel lblCount;
	public UISprite sprGold;
	public GameObject item;

	private MailAttachment _attachment;
	public void SetData(MailAttachment vo)
	{
		_attachment = vo;

		// Types other than gold and normal change none of the name, icon or sprites, so those keep
		// whatever an earlier SetData left; only the count below is updated.
		if(vo.type == ItemType.ITEM_GOLD)
		{
			// Gold
			lblName.text = DI18n.T("common.gold");
			sprGold.gameObject.SetActive(true);
			item.SetActive(false);
		}
		else if (vo.type == ItemType.ITEM_NORMAL)
		{
			// item
			sprGold.gameObject.SetActive(false);
			item.SetActive(true);
			GDSKit.item itemInfo = GDSKit.item.GetInstance(_attachment.name);
			// An item name missing from the table leaves the icon, name and colours unchanged
			// while the item block stays visible.
			if (itemInfo != null)
			{
				texItemIcon.spriteName = itemInfo.item_icon;
				lblName.text = ItemVO.getName(itemInfo);
				lblName.color = Utils.getQualityColor(itemInfo.item_quality);
				sprQuality.color = Utils.getQualityColor(itemInfo.item_quality);
			}
		}

		lblCount.text = _attachment.quantity.ToString();
		lblCount.GetComponent<GUIAnchor>().SetDirty();
	}

	public MailAttachment VO
	{
		get { return _attachment; }
	}
}
