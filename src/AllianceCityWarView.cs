/*
 * Alliance city war panel with two tabs: the buffs the alliance gets from cities, and the cities
 * the alliance occupies. Init binds both grids and fills the occupation summary. Buff rows only
 * appear after OnCityListReceived groups the received cities by buff type into buff_dic and
 * buff_list and reloads the buff grid. Occupation updates from OnUpdateCityInfo are held back with
 * need_refresh until the occupation tab is showing. Clicking a buff row opens a dialog listing
 * that buff's cities, and clicking a city moves the map to it, switching scene first if needed.
 */
using System;
using System.Collections;
using GDSKit;
using proto_structs;
using System.Collections.Generic;
using UnityEngine;

public class AllianceCityWarView : GUIView {

    // Toggles
    public UIToggle tgl_buff_item;
    public UIToggle tgl_city_info;

    // Labels
    public UILabel lbl_city_buff;
    public UILabel lbl_occupation;
    public UILabel lbl_city_buff_check;
    public UILabel lbl_occupation_check;
    public TooltipBtn tips;
    public UILabel lbl_occupy_cnt;
    public UILabel lbl_occupy_power;

    // Items Grid View

    public GridView buff_grid;
    public GameObject obj_buff_item_template;

    // Occupation Grid View

	public UILabel lbl_no_city;
	
	public GridView occupy_city_grid;
    public GameObject obj_city_status_template;

    // Others
    public bool is_inited = false;    

    private Queue<GameObject> pool_buff_item = new Queue<GameObject>();
    /// <summary>
    /// Maps each buff type to every received city that gives it; OnBuffItemClick looks clicked rows
    /// up here.
    /// </summary>
    private Dictionary<string, List<CityWar>> buff_dic = new Dictionary<string, List<CityWar>>();
    /// <summary>
    /// One aggregated entry per buff type, in the order the grid shows them.
    /// </summary>
    public List<AllianceCityWarBuffStatistics> buff_list = new List<AllianceCityWarBuffStatistics>();

    private Queue<GameObject> pool_city_status = new Queue<GameObject>();
	/// <summary>
	/// Gains each status item once, when it is first created, so it holds every instantiated row,
	/// pooled or visible.
	/// </summary>
	public List<AllianceCityStatusItem> status_item_list = new List<AllianceCityStatusItem>();

    private List<CityWar> alliance_occupy_city_list = null;

	private bool is_occupation_view = false;
    /// <summary>
    /// Set when city data changes and cleared once the occupation grid has been reloaded.
    /// </summary>
    private bool need_refresh = false;

    // Life Circle
    public void Init()
    {
        Utils.SetActive(obj_buff_item_template, false);
        Utils.SetActive(obj_city_status_template, false);
        
        tips.msg = DI18n.T("hints.city_war");

        lbl_city_buff.text = DI18n.T("button.city_war_buff");
        lbl_city_buff_check.text = DI18n.T("button.city_war_buff");
        lbl_occupation.text = DI18n.T("button.city_war_occupation");
        lbl_occupation_check.text = DI18n.T("button.city_war_occupation");
		lbl_no_city.text = DI18n.T("dialog.city_war_occupation.empty");
		// Buff grid binding comes first; its list stays empty until OnCityListReceived runs.
		InitBuffItemGrid();
		InitCityItemGrid();
		UpdateOccupationInfo();
    }

    public void OnCityListReceived(object param)
    {
        RpCityWarLists city_list_data = param as RpCityWarLists;
        GetBuffDictionary(city_list_data.cityList);
        // Marks that buff data has been built at least once.
        is_inited = true;
    }

    #region Life Buff List
    private void InitBuffItemGrid()
    {
        buff_grid.getItemCountHandler = delegate()
        {
            return buff_list.Count;
        };

        buff_grid.getItemHandler = delegate(int row, int col)
        {
            GameObject obj = null;
            if (pool_buff_item.Count > 0)
            {
                obj = pool_buff_item.Dequeue();
            }
            else
            {
                obj = (GameObject)Instantiate(obj_buff_item_template);
                // The click handler is bound only when the object is created; pooled objects keep
                // it.
                obj.GetComponent<AllianceCityBuffItem>().OnItemClickHandler = OnBuffItemClick;
            }
			Utils.SetActive(obj, true);
            return obj;
        };

        buff_grid.updateItemDataHandler = delegate(GameObject item, int row, int col)
        {
            int index = buff_grid.RowColToIndex(row, col);
            AllianceCityBuffItem buff_item = item.GetComponent<AllianceCityBuffItem>();
            buff_item.SetData(buff_list[index]);
        };

        buff_grid.returnItemHandler = delegate(GameObject item, int row, int col)
        {
            item.SetActive(false);
            pool_buff_item.Enqueue(item);
        };

        // Reloads right away, which shows nothing until buff_list is filled.
        buff_grid.ReloadData();
    }

    /// <summary>
    /// Rebuilds both buff collections from scratch. Type 1 buff ids are read from buff_table and
    /// other ids from general_skill_effect. Cities held by another alliance still add their row,
    /// but contribute a value of 0.
    /// </summary>
    private void GetBuffDictionary(List<CityWar> proto_list)
    {
        buff_dic.Clear();
        buff_list.Clear();
        for (int i = 0; i < proto_list.Count; i++)
        {
            city_war city_data = city_war.GetInstance((int)proto_list[i].cityId);
			string buff_typ = string.Empty;
            float buff_value = 0;
            bool is_precent_typ;

            bool is_the_alliance = App.ProxyMgr.AllianceProxy.IsSameAlliance(proto_list[i].allianceId);
            
			if(city_data.city_skill_buff_id.type == 1)
			{
				buff_table buff = buff_table.GetInstance(city_data.city_skill_buff_id.id);
				
				buff_typ = buff.buff_type;
				// Only cities of the player's alliance add to the total; for example two cities
				// with a 0.05 buff, one owned, total 0.05.
				buff_value = is_the_alliance ? buff.buff_value : 0;
                is_precent_typ = BuffDataProxy.CheckBuffShowType(buff);
			}
			else
			{
				general_skill_effect general_skill = general_skill_effect.GetInstance(city_data.city_skill_buff_id.id);
				buff_typ = general_skill.skill_effect_desc;
				buff_value = is_the_alliance ? general_skill.value : 0;
		        is_precent_typ = BuffDataProxy.CheckBuffShowType(general_skill);
			}

            // The first city of a buff type creates the statistics entry and keeps that city's
            // icon and display type.
            if (!buff_dic.ContainsKey(buff_typ))
            {
                List<CityWar> city_list = new List<CityWar>();
                city_list.Add(proto_list[i]);
                buff_dic.Add(buff_typ, city_list);

                AllianceCityWarBuffStatistics statistics = new AllianceCityWarBuffStatistics(buff_typ, buff_value, city_data.city_buff_icon, is_precent_typ);
                buff_list.Add(statistics);
            }
            else
            {
                buff_dic[buff_typ].Add(proto_list[i]);
                // Find is used only to visit entries: the lambda adds to the matching entry and
                // returns false, so the whole list is walked.
                buff_list.Find(
                    (obj) =>
                    {
                        if (obj.buff_type == buff_typ)
                        {
                            obj.buff_value += buff_value;
                        }
                        return false;
                    }
                    );
            }
        }
		// Sorts by display value, largest first; percent values are compared after scaling by 100,
		// so 0.12 (12) comes before 5.
		buff_list.Sort(
				(x ,y) =>
				{
					float x_value = x.is_precent_typ ? x.buff_value * 100 : x.buff_value;
					float y_value = y.is_precent_typ ? y.buff_value * 100 : y.buff_value;
					return (int)(y_value - x_value);
				}
			);
        buff_grid.ReloadData();
    }

    /// <summary>
    /// buff_type comes from a row built from buff_list, which always gets its keys in the same pass
    /// as buff_dic.
    /// </summary>
    private void OnBuffItemClick(string buff_type, string buff_icon)
    {
        Tupple<string, string, List<CityWar>> tpl = new Tupple<string, string, List<CityWar>>(buff_type, buff_icon, buff_dic[buff_type]);
        App.GUIMgr.OpenDialog(GUIDialogId.CityWarBuildingBuffInfo, tpl);
    }
    #endregion

	#region Life Occupation
	private void InitCityItemGrid()
	{
		alliance_occupy_city_list = App.ProxyMgr.CityWarProxy.alliance_occupy_city_list;
		// Without a list from the city war proxy, the occupation grid is left unbound.
		if(alliance_occupy_city_list == null)
		{
			return;
		}

		if(alliance_occupy_city_list.Count == 0)
		{
			Utils.SetActive(lbl_no_city.gameObject, true);
		}
		else
		{
			Utils.SetActive(lbl_no_city.gameObject, false);
		}
		
        occupy_city_grid.getItemCountHandler = delegate()
        {
            return alliance_occupy_city_list.Count;
        };

        occupy_city_grid.getItemHandler = delegate(int row, int col)
        {
            GameObject obj = null;
            if (pool_city_status.Count > 0)
            {
                obj = pool_city_status.Dequeue();
            }
            else
            {
                obj = (GameObject)Instantiate(obj_city_status_template);
				AllianceCityStatusItem status_item = obj.GetComponent<AllianceCityStatusItem>();
				status_item.click_location_handler = OnCityCoordClick;
				// Records each new status item; reused items are already in the list.
				status_item_list.Add(status_item);
            }
			Utils.SetActive(obj, true);
            return obj;
        };

        occupy_city_grid.updateItemDataHandler = delegate(GameObject item, int row, int col)
        {
            int index = occupy_city_grid.RowColToIndex(row, col);
            AllianceCityStatusItem status_item = item.GetComponent<AllianceCityStatusItem>();
            status_item.SetData(alliance_occupy_city_list[index]);
        };

        occupy_city_grid.returnItemHandler = delegate(GameObject item, int row, int col)
        {
            item.SetActive(false);
            pool_city_status.Enqueue(item);
        };

        occupy_city_grid.ReloadData();
	}

	/// <summary>
	/// Closes the event menu, then shows the city on the map. In the map scene at Lod1 it switches
	/// to Lod0 on the coordinate and highlights in the callback; at other levels it moves and
	/// highlights at once. Outside the map scene it loads the map focused on the tile and
	/// highlights once that finishes.
	/// </summary>
	private void OnCityCoordClick(Coord coord)
	{
		App.GUIMgr.MainChrome.CloseEventMenu();

		if(App.SceneMgr.IsInMapScene)
		{	
		    if(MapView.Current.State == MapView.LodState.Lod1)
		    {
		        MapView.Current.SwithToLod0ByCoord(coord, () =>
		            {
						MapView.Current.ShowHighLight(coord);
		            }
		        );
		    }
		    else
		    {
		        MapView.Current.MoveTo(coord);
				MapView.Current.ShowHighLight(coord);
		    }
		}
		else
		{
			GameUtils.SwitchToMapScene(new SceneMap.EnterArg(){action = SceneMap.EnterArg.Action.FocusOnTile, coord = coord}, null, () =>
				{
					MapView.Current.ShowHighLight(coord);
				});
		}
	}

	/// <summary>
	/// Always flags a refresh; the reload happens now only if the occupation tab is showing.
	/// </summary>
	public void OnUpdateCityInfo(object obj)
    {
        need_refresh = true;
        RefreshOccupationView();
    }

    private void RefreshOccupationView()
    {
        // Reads the proxy list again so the grid reflects the latest occupation.
        if (is_occupation_view && need_refresh)
        {
            alliance_occupy_city_list = App.ProxyMgr.CityWarProxy.alliance_occupy_city_list;

            if (alliance_occupy_city_list.Count == 0)
            {
                Utils.SetActive(lbl_no_city.gameObject, true);
            }
            else
            {
                Utils.SetActive(lbl_no_city.gameObject, false);
            }
            occupy_city_grid.ReloadData();
            need_refresh = false;
        }
    }
	//城市列表（占领状态）
	public void OnToggleChange()
	{
		// Only turning the occupation tab on applies a pending refresh.
		if(tgl_city_info.value)
		{
			is_occupation_view = true;
			RefreshOccupationView();
		}
	}

    /// <summary>
    /// Counts every city that is not under siege, plus cities under siege held by the player's
    /// alliance, and adds their influence as power. The count is shown against the city limit for
    /// the alliance's current level.
    /// </summary>
    private void UpdateOccupationInfo()
    {
        int power = 0;
        int cnt = 0;
        for (int i = 0; i < alliance_occupy_city_list.Count; i++)
        {
            CityWar city_item = alliance_occupy_city_list[i];
            if (city_item.state != CityWarState.FIGHTING || (city_item.state == CityWarState.FIGHTING && city_item.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId))
            {
                power += city_war.GetInstance((int)city_item.cityId).city_influence;
                cnt++;
            }
        }

        int alliance_level = (int)App.ProxyMgr.AllianceProxy.allianceInfo.level;
        lbl_occupy_cnt.text = DI18n.T("dialog.city_war.number_of_occupation") + " " + cnt + "/" + alliance.GetInstance(alliance_level).city_amount;
        lbl_occupy_power.text = DI18n.T("dialog.city_war.power_value") + " " + power.ToString();
    }

    /// <summary>
    /// Builds the city icon name from form and size; for example form 1 with type 3 gives
    /// "icon_citywar_military_big". Any form other than 1 uses "develop_", and an unknown type logs
    /// an error and returns the name without a size part.
    /// </summary>
    public static string GetCityTextureName(city_war gds_info)
    {
        string icon_name = "icon_citywar_";

        if (gds_info.city_form == 1)
        {
            icon_name += "military_";
        }
        else
        {
            icon_name += "develop_";
        }

        switch (gds_info.city_type)
        {
            case 1:
            icon_name += "small";
            break;

            case 2:
            icon_name += "common";
            break;

            case 3:
            icon_name += "big";
            break;

            default:
            Debug.LogError("No Such City Type !!!!");
            break;
        }

        return icon_name;
    }
    #endregion
}

/// <summary>
/// Per-buff-type total for the buff tab; buff_value is summed in place as more cities of the same
/// type are found.
/// </summary>
public class AllianceCityWarBuffStatistics
{
    public string buff_type;
    public float buff_value;
    public string buff_icon;
    public bool is_precent_typ;

    public AllianceCityWarBuffStatistics(string typ, float value, string icon, bool precent_type)
    {
        buff_type = typ;
        buff_value = value;
        buff_icon = icon;
        is_precent_typ = precent_type;
    }
}
