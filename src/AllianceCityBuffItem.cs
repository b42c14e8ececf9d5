/*
 * Fills one city war buff row from aggregated statistics and reports the row's buff type and icon
 * when clicked.
 */
using UnityEngine;
using System;

public class AllianceCityBuffItem : MonoBehaviour {

	public void SetData(AllianceCityWarBuffStatistics info)
	{
		buff_type = info.buff_type;
		buff_icon = info.buff_icon;
		lbl_title.text = DI18n.T("dialog.city_war.tech.name_" + info.buff_type);
		// Percent buffs are scaled for display, so a value of 0.05 appears as "5%"; other buffs
		// show the raw value.
		lbl_desc.text = DI18n.T("dialog.city_war.tech.desc_" + info.buff_type) + " " + (info.is_precent_typ ? (info.buff_value * 100).ToString() + "%" : info.buff_value.ToString());
		spr_icon.spriteName = info.buff_icon;
		
		// A zero total means no city of the player's alliance gives this buff, so the row is
		// dimmed.
		if(info.buff_value == 0)
		{
			lbl_title.color = color_no_buff;
			lbl_desc.color = color_no_buff;
			spr_icon.alpha = 0.5f;
		}
		else
		{
			lbl_title.color = color_title_normal;
			lbl_desc.color = color_desc_normal;
			spr_icon.alpha = 1;
		}
	}
	public UISprite spr_icon;
	public UILabel lbl_title;
	public UILabel lbl_desc;

	public Action<string, string> OnItemClickHandler;

	public Color color_title_normal;
	public Color color_desc_normal;
	public Color color_no_buff;

	private string buff_type;
	private string buff_icon;

	public void OnItemClick()
	{
		if(OnItemClickHandler != null)
		{
			OnItemClickHandler(buff_type, buff_icon);
		}
	}
}
