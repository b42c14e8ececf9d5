/*
 * Fills one row of the city-buff list from a CityWar record. Static city data is looked up by
 * cityId, then the coordinates, localized title, level, building texture, buff text and occupation
 * line are written to the labels. The city's coordinate is kept, so a later tap on it can be
 * passed to whatever handler the owning list installed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using proto_structs;
using GDSKit;
public class CityBuffInfoItem:MonoBehaviour
{
    public LoadTexture tex_building;

    public UILabel lbl_coord;

    public UILabel lbl_title;

    public UILabel lbl_level;

    public UILabel lbl_desc;

    public UILabel lbl_occupation;

    /// <summary>
    /// OnCoordClick calls this with the coordinate from the last SetData; if it is left null, taps
    /// do nothing.
    /// </summary>
    public System.Action<Coord> city_position_handler;

    Coord c;

    public void SetData (CityWar info)
    {
        city_war city = city_war.GetInstance((int)info.cityId);
        lbl_coord.text = "(" + city.x_coordinate + "," + city.y_coordinate + ")";
        Dictionary<string, object> param = DI18n.GetCachedReplaceDic();
        param.Add("district", DI18n.T("city_war.area_name." + city.city_war_belong_area));
        param.Add("city", DI18n.T("city_war.name." + city.city_war_id));
        lbl_title.text = DI18n.T("dialog.city_war_buff.city_name", param);
        lbl_level.text = "Lv" + city.city_level;
        tex_building.spriteName = AllianceCityWarView.GetCityTextureName(city);
        // Type 1 reads the buff from buff_table and any other type reads it from
        // general_skill_effect. If CheckBuffShowType passes, the value is scaled to a percentage,
        // so 0.25 shows as "25%"; otherwise it prints as is.
        if (city.city_skill_buff_id.type == 1)
        {
            buff_table detailInfo = buff_table.GetInstance(city.city_skill_buff_id.id);
            string value = BuffDataProxy.CheckBuffShowType(detailInfo) ? (detailInfo.buff_value * 100f).ToString() + "%" : detailInfo.buff_value.ToString();
            lbl_desc.text = DI18n.T("dialog.city_war.tech.desc_" + detailInfo.buff_type) + value;
        }
        else
        {
            general_skill_effect detailInfo = GDSKit.general_skill_effect.GetInstance(city.city_skill_buff_id.id);
            string value = BuffDataProxy.CheckBuffShowType(detailInfo) ? (detailInfo.value * 100f).ToString() + "%" : detailInfo.value.ToString();
            lbl_desc.text = DI18n.T("dialog.city_war.tech.desc_" + detailInfo.skill_effect_desc) + value;
        }
        c = new Coord(city.x_coordinate, city.y_coordinate);
        // A null or empty alliance id hides the occupation line. Otherwise a neutral camp shows
        // the unoccupied text and any other camp shows its numbered camp name, followed by the
        // bracketed alliance tag and the alliance name.
        if (string.IsNullOrEmpty(info.allianceId))
        {
            Utils.SetActive(lbl_occupation.gameObject, false);
        }
        else
        {
            Utils.SetActive(lbl_occupation.gameObject, true);
            Dictionary<string, object> invadeTips = DI18n.GetCachedReplaceDic();
            invadeTips.Add("camp_name", info.camp == CampType.CAMP_TYPE_NEUTRAL ? DI18n.T("border_fortress.warfare.unoccupied") : DI18n.T("common.camp" + (int)info.camp));
            invadeTips.Add("alliance_name", "[" + info.allianceTag + "]" + info.allianceName);
            lbl_occupation.text = DI18n.T("dialog.city_war_buff.occupied", invadeTips);
        }
    }

    public void OnCoordClick()
    {
        if (city_position_handler!=null)
        {
            city_position_handler(c);  
        }
    }
}
