/*
 * Shows one occupied city: name, level, wall durability, coordinates and, when relevant, a
 * countdown. SetData combines the city's static config with its server state. FIGHTING shows a
 * siege countdown, OCCUPY shows an arrival countdown only if some march targets this city, and
 * PROTECT hides the status. OnFightingTimeUpdate redraws the countdown from the stored end time
 * and hides the label once it runs out. A click reports the stored coordinate.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;
using GDSKit;
using System;

public class AllianceCityStatusItem : MonoBehaviour {
	public UILabel lbl_city_name;
	public UILabel lbl_city_level;
	public UILabel lbl_city_status;
	public UIProgressBar progress_bar;
	public UILabel lbl_progress_rate;
	public UILabel lbl_coord;

	public LoadTexture tex_city;

	public Action<Coord> click_location_handler;

	private Coord c;

	/// <summary>
	/// show_time, end_at and content are kept so that later OnFightingTimeUpdate calls can redraw
	/// the countdown without the city data.
	/// </summary>
	private bool show_time = false;
	private int end_at = 0;
	private string content = string.Empty;

	public void SetData(CityWar city_info)
	{
		city_war city_data = city_war.GetInstance((int)city_info.cityId);
		string buff = string.Empty;
		if(city_data.city_skill_buff_id.type == 1)
		{
			buff = buff_table.GetInstance(city_data.city_skill_buff_id.id).buff_type;
		}
		else
		{
			buff = general_skill_effect.GetInstance(city_data.city_skill_buff_id.id).skill_effect_desc;
		}
		lbl_city_name.text = DI18n.T("city_war.name." + city_info.cityId);
		lbl_city_level.text = "Lv" + city_data.city_level;
		// Durability as a fraction of the configured defense; for example 300 of 1200 shows
		// "300/1200" and fills a quarter of the bar.
		lbl_progress_rate.text = city_info.wallLife + "/" + city_data.city_defense;
		progress_bar.value = (float)city_info.wallLife / (float)city_data.city_defense;

		tex_city.spriteName = AllianceCityWarView.GetCityTextureName(city_data);
		c = new Coord( city_data.x_coordinate , city_data.y_coordinate );
		lbl_coord.text = "(" + city_data.x_coordinate +"," + city_data.y_coordinate + ")";

		switch(city_info.state)
		{
		case CityWarState.FIGHTING:
			show_time = true;
			Utils.SetActive(lbl_city_status.gameObject, true);
			content = DI18n.T("dialog.city_war_occupation.in_the_siege");
			end_at = (int)city_info.endAt;
			OnFightingTimeUpdate();
			break;
		case CityWarState.OCCUPY:
			Utils.SetActive(lbl_city_status.gameObject, false);
			Dictionary<string, MarchVO> m_dic = App.ProxyMgr.MarchProxy.AllMarches;
            // Looks for a march whose destination is this city's tile and takes its end time for
            // the countdown.
            foreach (MarchVO m_vo in m_dic.Values)
            {
                Coord to_c = new Coord((int)m_vo.MarchInfo.to.x, (int)m_vo.MarchInfo.to.y);
				if(to_c == c)
				{
					show_time = true;
					Utils.SetActive(lbl_city_status.gameObject, true);
					content = DI18n.T("dialog.city_war_occupation.attack_arrive");
					end_at = (int)m_vo.MarchInfo.jobParams.endAt;
					OnFightingTimeUpdate();
					// This break only leaves the foreach, stopping at the first matching march.
					break;
				}
            }
			break;
		case CityWarState.PROTECT:
			Utils.SetActive(lbl_city_status.gameObject, false);
			break;
		}
	}

	public void OnItemClick()
	{
		if(click_location_handler != null)
		{
			click_location_handler(c);
		}
	}

	public void OnFightingTimeUpdate()
	{
		if(!show_time)
		{
			Utils.SetActive(lbl_city_status.gameObject, false);
			return;
		}

		// Remaining seconds from the server clock; for example end_at 1000 at server time 940
		// leaves 60 seconds to format.
		int time = end_at - (int)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
		if(time <= 0)
		{
			Utils.SetActive(lbl_city_status.gameObject, false);
			return;
		}
		lbl_city_status.text = content + TimeFormatter.FormatH2M2S2Trim(time);
	}
}
