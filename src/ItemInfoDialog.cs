/*
 * Item detail popup. Init places a copy of the DropItem template under parentItem. SetData fills
 * the name, description, owned count and, optionally, a localized how-to-get line whose key
 * depends on the drop type. It then stacks the how-to-get label under the description and sizes
 * the background to fit. Init must run before SetData, because SetData writes to the icon Init
 * creates.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;
using GDSKit;

public class ItemInfoDialog : GUIDialog
{
    public GameObject parentItem;
    public UILabel lblName;
    public UILabel lblCount;
    public UILabel lblDesc;
    public UILabel lblHowtoget;
    public UISprite sprBackgroud;
	public GUIAnchor selfAnchor;
	public GUIAnchor sizeWithoutSource;
    public UISprite sprTroopType;
	public UISprite sprGeneralScore;
    public GameObject itemTmp;
    private DropItem imgIcon;
    //间隙: < 5 n 10 > < 5 n 15
    public float lbVertGap = 10f;
    public float bottom_gap = 15f;

    public void Init() 
    {
		var info = GameObject.Instantiate(itemTmp);
		Utils.AddChildAndReset(parentItem, info, true, true);
		imgIcon = info.GetComponent<DropItem>();
	}

    public void SetData(DropItemVO dropItemVO, bool showSource = true) 
    {
        //归零
        lblDesc.maxLineCount = 0;
        lblHowtoget.maxLineCount = 0;
        var lbLocalPoint = lblDesc.transform.localPosition;
        lblName.text = dropItemVO.name;
        lblDesc.text = dropItemVO.desc;
        // Per drop type, this sets the troop type and general score sprites and picks the
        // how-to-get key. Any other type leaves these widgets as they were.
        switch (dropItemVO.mDropType)
        {
            case DropItemVO.DropType.ITEM:
            case DropItemVO.DropType.RESOURCE:
            case DropItemVO.DropType.ALLIANCE_CONTRIBUTION:
                sprTroopType.gameObject.SetActive(false);
				sprGeneralScore.gameObject.SetActive(false);
				if( showSource ){
	                lblHowtoget.gameObject.SetActive(true);
	                lblHowtoget.text = DI18n.T("item." + dropItemVO.mItemInfo.itemName + ".howtoget");
				}else{
					lblHowtoget.gameObject.SetActive(false);
				}
            break;
            case DropItemVO.DropType.FRAGMENT:
                sprTroopType.gameObject.SetActive(true);
                sprTroopType.spriteName = "icon_" + dropItemVO.mGeneralInfo.troopType;
                sprGeneralScore.gameObject.SetActive(true);
                sprGeneralScore.spriteName = "general_score" + dropItemVO.mGeneralInfo.score;
				if( showSource ){
	                lblHowtoget.gameObject.SetActive(true);
	                lblHowtoget.text = DI18n.T("general_fragment." + dropItemVO.mGeneralInfo.name + ".howtoget");
				}else{
					lblHowtoget.gameObject.SetActive(false);
				}
            break;
            case DropItemVO.DropType.EQUIPMENT:
                sprTroopType.gameObject.SetActive(false);
				sprGeneralScore.gameObject.SetActive(false);
                // The key joins the quality and the enum name of the equipment part with an
                // underscore.
                string key = dropItemVO.quality + "_" + ((proto_structs.EquipmentPostion)(dropItemVO.mEquipmentInfo.mEquipment.equipment_part));
				if( showSource ){
	                lblHowtoget.gameObject.SetActive(true);
	                lblHowtoget.text = DI18n.T("general.equipment." + key + ".howtoget");
				}else{
					lblHowtoget.gameObject.SetActive(false);
				}
            break;
            case DropItemVO.DropType.EQUIPMENT_FRAGMENT:
                sprTroopType.gameObject.SetActive(false);
				sprGeneralScore.gameObject.SetActive(false);
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("piece_number", equipment_stats.GetInstance(dropItemVO.mEquipmentInfo.mEquipment.equipment_quality).equipment_exchange_fragment);
                string keys = dropItemVO.quality + "_" + ((proto_structs.EquipmentPostion)(dropItemVO.mEquipmentInfo.mEquipment.equipment_part));
				if( showSource ){
	                lblHowtoget.gameObject.SetActive(true);
	                lblHowtoget.text = DI18n.T("general.equipment_fragment." + keys + ".howtoget");
				}else{
					lblHowtoget.gameObject.SetActive(false);
				}
            break;
        }
        // The count line shows only when the player owns at least one, and the number is prefixed
        // with the name label's color tag.
        if( dropItemVO.GetOwnCount() <= 0 )
        {
            Utils.SetActive(lblCount.gameObject, false);
        }
        else
        {
            Utils.SetActive(lblCount.gameObject, true);
            lblCount.text = DI18n.T("common.own") + ": " + Utils.ToHtmlColor(lblName.color) + UILabel.FormateNumberText(dropItemVO.GetOwnCount().ToString(), UILabel.NumShowType.Full);
        }
        imgIcon.SetData(dropItemVO);
		imgIcon.showItemToaster = false;
		// Layout runs downward from the description's original y. Without a source, height is |y -
		// descHeight - bottom_gap|: y -40, desc 60 and gap 15 give 115. With a source, the
		// how-to-get label moves to y - descHeight - lbVertGap and its own height is also
		// subtracted: y -40, desc 60, gap 10, label 30 and bottom 15 give 155.
		if( !showSource )
		{
			var deltaY = lbLocalPoint.y;
			deltaY -= lblDesc.height;
			sprBackgroud.height = (int)Mathf.Abs (deltaY - bottom_gap);
		}
		else
		{
			var deltaY = lbLocalPoint.y;
			deltaY -= lblDesc.height;
			deltaY -= lbVertGap;
			lblHowtoget.transform.SetLocalY (deltaY);
			deltaY -= lblHowtoget.height;
			sprBackgroud.height = (int)Mathf.Abs (deltaY - bottom_gap);
		}
    }
}
