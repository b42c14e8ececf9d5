/*
 * Squad cell filled from battle unit data. UnitGroupInfo supplies hero and troop details, initData
 * the starting quantity and curData the current one. It also caches the local General with the
 * hero's name so OnGeneralClick can open the general detail dialog.
 */
using UnityEngine;
using System;

using proto_structs;
using GDSKit;

public class MassSquadInfoItem2 : MonoBehaviour
{
	public UISprite head;
	public UISprite headUnknown;
	public UISprite sprFrame;
	public UILabel lblLevel;
	public GeneralStars generalStars;	//将领星级
	public UISprite sprTroopLeve;		//兵种级别
	public UISprite sprTroopType;		//兵种职业
	public UILabel labelUnitQuantity;	// 士兵数量
	public UILabel labelLoseQuantity;	// 陷落士兵
	private General general;
	
	public void Init()
	{
	}
	
	public void SetData(bool showDetail, UnitGroupInfo units,SimpleUnit initData,SimpleUnit curData)
	{
		head.gameObject.SetActive(showDetail);
		if (headUnknown != null)   headUnknown.gameObject.SetActive(!showDetail);
		sprTroopType.gameObject.SetActive(showDetail);
		sprTroopLeve.gameObject.SetActive(showDetail);
		if (showDetail)
		{
			if (units == null)
			{
				gameObject.SetActive(false);
				return;
			}

			// May be null when no local general has this name; OnGeneralClick then does nothing.
			general=App.ProxyMgr.GeneralProxy.GetGeneralByName(units.hero_name);
            
			head.spriteName = "gnr_icon_" + general_stats.GetInstance(units.hero_name).general_icon.ToLower();
			sprFrame.color = Utils.getQualityColor(general_stats.GetInstance(units.hero_name).general_quality);
			lblLevel.text = units.hero_level.ToString();
			generalStars.SetData((int)units.hero_evolve);
			Utils.SetActive(sprTroopType.gameObject, true);
			Utils.SetActive(sprTroopLeve.gameObject, true);
            // Unlike MassSquadInfoItem, unit_name is used without lowercasing.
            sprTroopType.spriteName = "icon_" + units.unit_name;
            sprTroopLeve.spriteName = TroopProxy.GetTroopSpritename(units.unit_level);
			sprTroopLeve.MakePixelPerfect();
			
			if (labelUnitQuantity != null)
			{
                labelUnitQuantity.text = initData.quantity.ToString();
			}
			// Current minus initial: 1000 at the start and 800 now prints -200.
			labelLoseQuantity.text=(curData.quantity-initData.quantity).ToString();
		}
		else
		{
			sprFrame.color = Utils.getQualityColor(0);
			lblLevel.text = "???";
			generalStars.SetData(0);
			
			if (labelUnitQuantity != null)
			{
				labelUnitQuantity.text = "???";
			}
		}
	}
	public void OnGeneralClick()
	{
		if (general == null) return;
		onClickHdl(general);
	}
	private void onClickHdl(General ge)
	{
		App.GUIMgr.OpenDialog (GUIDialogId.GeneralDetail, ge);
	}
}
