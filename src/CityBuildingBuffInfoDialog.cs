/*
 * Shows one city-war buff as a header with its name, icon and total value, above a scrolling list
 * of the cities that carry it. Init takes the buff key, icon sprite name and city list, writes the
 * header, then sets up the list view. The list's rows are pooled clones of a hidden template,
 * filled by CityBuffInfoItem. Tapping a row's coordinate closes the dialogs and moves the map to
 * that city.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using GDSKit;

public class CityBuildingBuffInfoDialog:GUIDialog
{
    public UILabel lbl_title;

    public UISprite spr_buff_icon;

    public UILabel lbl_buff_name;

    public UILabel lbl_desc;

    public ListView list_view;

    public GameObject obj_city_item_template;

    public int item_heigh = 210;

    /// <summary>
    /// This holds the same list object the caller passed in, and InitListView sorts it in place.
    /// </summary>
    List<CityWar> city_list = new List<CityWar>();

    Queue<GameObject> pool = new Queue<GameObject>();

    public void Init(Tupple<string,string,List<CityWar>> info)
    {
        Utils.SetActive(obj_city_item_template,false);
        lbl_title.text = DI18n.T("dialog.city_war_buff.title");
        lbl_buff_name.text = DI18n.T("dialog.city_war.tech.name_" +info.Item1);
        spr_buff_icon.spriteName = info.Item2;
        city_list = info.Item3;
        // The list must hold at least one city. Its first entry, taken before InitListView sorts,
        // decides whether the total is shown as a percentage.
        lbl_desc.text = DI18n.T("dialog.city_war.tech.desc_" + info.Item1) + " " + GetBuffValueString((int)city_list[0].cityId);
        InitListView();
    }

    /// <summary>
    /// Sums the buff values only of cities belonging to the player's alliance; with no such city,
    /// or a total of zero, the result is empty. Example: two own cities with 0.25 each give 0.5,
    /// shown as "50%" when the show-type check for city_id passes and as "0.5" otherwise.
    /// </summary>
    string GetBuffValueString(int city_id)
    {
        float sum = 0;
        for (int i = 0; i < city_list.Count;i++)
        {
            if (App.ProxyMgr.AllianceProxy.IsSameAlliance(city_list[i].allianceId))
            {
                city_war c = city_war.GetInstance((int)city_list[i].cityId);
                if (c.city_skill_buff_id.type == 1)
                {
                    sum += buff_table.GetInstance(c.city_skill_buff_id.id).buff_value;
                }
                else
                {
                    sum += general_skill_effect.GetInstance(c.city_skill_buff_id.id).value;
                }

            }
        }
        if (sum == 0)
        {
            return string.Empty;
        }
        bool checkType;
        if (city_war.GetInstance(city_id).city_skill_buff_id.type == 1)
        {
            checkType = BuffDataProxy.CheckBuffShowType(buff_table.GetInstance(city_war.GetInstance(city_id).city_skill_buff_id.id));
        }
        else
        {
            checkType = BuffDataProxy.CheckBuffShowType(general_skill_effect.GetInstance(city_war.GetInstance(city_id).city_skill_buff_id.id));
        }
        if (checkType)
        {
            return (sum * 100f).ToString() + "%";
        }
        else
        {
            return sum.ToString();
        }
    }

    void InitListView()
    {
        // Sorts ascending by cityId: for ids 7 and 3, 7 - 3 = 4 is positive, so 3 comes first.
        city_list.Sort((x, y) => { return (int)(x.cityId - y.cityId); });
        list_view.getItemHandler = (int index) =>
        {
            GameObject res;
            if (pool.Count > 0)
            {
                res = pool.Dequeue();
            }
            else
            {
                res = Instantiate(obj_city_item_template);
                // The handler is set only when a clone is created, and pooled items keep it, so
                // every row routes taps to OnSwitchToMapCoord.
                res.GetComponent<CityBuffInfoItem>().city_position_handler = OnSwitchToMapCoord;
            }
            Utils.SetActive(res, true);
            return res;
        };
        list_view.returnItemHandler = (GameObject item, int index) => {
            // Returned rows are hidden and queued for reuse instead of being destroyed.
            Utils.SetActive(item, false);
            pool.Enqueue(item);
        };
        list_view.getItemCountHandler = () => {
            return city_list.Count;
        };
        list_view.updateItemDataHandler = (GameObject item, int index) => {
            CityBuffInfoItem node = item.GetComponent<CityBuffInfoItem>();
            node.SetData(city_list[index]);
        };
        list_view.getItemHeightHandler = (int index) => {
            return item_heigh;
        };
        list_view.ReloadData();
    }

    void OnSwitchToMapCoord (Coord coord)
    {
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu();
        if (App.SceneMgr.IsInMapScene)
        {
            // At Lod1 the view first switches to Lod0, centered on the coordinate, and highlights
            // only once that switch calls back; the return skips the code after the branch.
            if (MapView.Current.State == MapView.LodState.Lod1)
            {
                MapView.Current.SwithToLod0ByCoord(coord, () =>
                {
                    MapView.Current.ShowHighLight(coord);
                });
                return;
            }
            else
            {
                MapView.Current.MoveTo(coord);
                MapView.Current.ShowHighLight(coord);
            }
        }
        else
            GameUtils.SwitchToMapScene(new SceneMap.EnterArg() { action = SceneMap.EnterArg.Action.FocusOnTile, coord = coord }, null,
                () =>
                {
                    // Outside the map scene, the scene is loaded focused on the tile and the
                    // highlight waits until loading finishes.
                    MapView.Current.ShowHighLight(coord);
                });
    }
}
