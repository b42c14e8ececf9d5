/*
 * Fills one fortress entry of the capital war dialog and keeps its countdown current. Init picks
 * the icon by comparing the name with the localized capital name. With no building info it hides
 * the flag and progress bar; otherwise it stores the completion time and shows the defending camp
 * flag unless that camp is neutral. UpdateTime refreshes the countdown, and OnGuideClick passes
 * the stored coordinate to guide_to_fortress_handler.
 */
using System;

using UnityEngine;





public class CapitarWarMainDialogFortressItem : MonoBehaviour

{

	public LoadTexture tex_fortress;

	public UISprite   spr_camp_flag;

	public UILabel    lbl_fortress_name;

	public UILabel    lbl_occupy_time;

	public UIProgressBar progress_bar;



	public Action<Coord> guide_to_fortress_handler;



	private Coord       coord;		

	private long        occupy_complete_time;

	private int         occupy_total_time;

	private bool        is_open;



	public void Init(Coord c, string name, proto_structs.RpCapitalBuildingInfo info = null)

	{

		coord = c;

		lbl_fortress_name.text = name;

		if (name == DI18n.T("capital_war.capital.name"))

		{

			tex_fortress.spriteName = "capital_icon";

		}

		else

		{

			tex_fortress.spriteName = "fortress_icon";

		}



		if (info == null)	// not open yet

		{

			Utils.SetActive(spr_camp_flag.gameObject, false);

			Utils.SetActive(progress_bar.gameObject, false);

		}

		else

		{

			is_open = true;



			occupy_complete_time = info.takenAt;

			// The total is measured from the moment Init runs, so the bar starts near 1 and falls
			// to 0: takenAt 1000 at server time 400 gives 600, and at server time 700 UpdateTime
			// shows 300 left and a value of 0.5.
			occupy_total_time = (int)occupy_complete_time-(int)App.ProxyMgr.ApplicationProxy.CurrentServerTime;

			UpdateTime();



			if (info.defCamp == proto_structs.CampType.CAMP_TYPE_NEUTRAL)		// unoccupy yet

			{

				Utils.SetActive(spr_camp_flag.gameObject, false);

			}

			else

			{

				Utils.SetActive(spr_camp_flag.gameObject, true);

				// The sprite name is built from the camp's integer value.
				spr_camp_flag.spriteName = "login_camp" + ((int)info.defCamp);

			}

		}

	}

	

	public void OnGuideClick()

	{

		if (guide_to_fortress_handler != null)

		{

			guide_to_fortress_handler(coord);

		}

	}



	public void UpdateTime()

	{

		if (occupy_complete_time <= App.ProxyMgr.ApplicationProxy.CurrentServerTime)

		{

			Utils.SetActive(progress_bar.gameObject, false);

		}

		else

		{

			Utils.SetActive(progress_bar.gameObject, true);

			

			int time_count = (int)occupy_complete_time-(int)App.ProxyMgr.ApplicationProxy.CurrentServerTime;

			lbl_occupy_time.text = TimeFormatter.FormatH2M2S2Trim(time_count);

			progress_bar.value = time_count == 0 ? 0 : (float)(time_count)/(occupy_total_time);

		}



	}

}
