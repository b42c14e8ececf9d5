/*
 * Shows one general's squad cell. With showDetail off it shows the unknown head, hides the troop
 * icons and prints "???" over a quality-0 frame. With it on it fills the head, frame colour,
 * level, stars, troop sprites and unit count from the General and its general_stats entry.
 */
using UnityEngine;
using System;

using proto_structs;
using GDSKit;

public class MassSquadInfoItem : MonoBehaviour
{
    public UISprite head;
    public UISprite headUnknown;
    public UISprite sprFrame;
    public UILabel lblLevel;
    public GeneralStars generalStars;	//将领星级
    public UISprite sprTroopLeve;		//兵种级别
    public UISprite sprTroopType;		//兵种职业
    public UILabel labelUnitQuantity;	// 士兵数量

    public void Init()
    {
    }

    public void SetData(bool showDetail, General general)
    {
        head.gameObject.SetActive(showDetail);
        if (headUnknown != null)   headUnknown.gameObject.SetActive(!showDetail);
        sprTroopType.gameObject.SetActive(showDetail);
        sprTroopLeve.gameObject.SetActive(showDetail);
        if (showDetail)
        {
            // Detail was requested but there is no general, so the whole cell is hidden.
            if (general == null)
            {
                gameObject.SetActive(false);
                return;
            }
            // general_stats is looked up by general.name, and the head sprite is "gnr_icon_" plus
            // its lowercased general_icon.
            head.spriteName = "gnr_icon_" + general_stats.GetInstance(general.name).general_icon.ToLower();
            sprFrame.color = Utils.getQualityColor(general_stats.GetInstance(general.name).general_quality);
            lblLevel.text = general.level.ToString();
            generalStars.SetData(general.evolveTimes);
            Utils.SetActive(sprTroopType.gameObject, true);
            Utils.SetActive(sprTroopLeve.gameObject, true);
            // The troop type sprite is "icon_" plus the lowercased unitType name.
            sprTroopType.spriteName = "icon_" + general.unitType.ToString().ToLower();
            sprTroopLeve.spriteName = TroopProxy.GetTroopSpritename(general.unitLevel);
            sprTroopLeve.MakePixelPerfect();

            // labelUnitQuantity, like headUnknown, is optional on the prefab.
            if (labelUnitQuantity != null)
            {
                labelUnitQuantity.text = general.unitQty.ToString();
            }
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
    public void Dispose()
    {
    }
}
