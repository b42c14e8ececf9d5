/*
 * Keeps the client's view of city war towns. It listens for three server messages and stores three
 * things: the full city list, the cities tied to the player's alliance, and the cities that
 * alliance is attacking. It then re-posts change events. Static config rows are looked up by map
 * coordinate through an index built on first use. Before a march request is sent, CanAttackTown
 * checks alliance membership, the alliance's city cap and town dependencies, and shows a dialog on
 * each failure. It also paints a small area-color texture from the city list; a load counter
 * adjusted through CalculateTextureCnt decides when that texture is released.
 */
using GDSKit;
using proto_structs;
using UnityEngine;
using common;
using System;
using System.Collections.Generic;

public class CityWarProxy : Proxy
{
    /// <summary>
    /// Config rows keyed by Coord2Int of their coordinates; null until the first coordinate lookup
    /// builds it.
    /// </summary>
    private Dictionary<int, GDSKit.city_war> coord2Gds;

    /// <summary>
    /// Latest full city list from the server, replaced wholesale on each reply; while it is null,
    /// GetTexture falls back to neutral colors.
    /// </summary>
    public List<CityWar> all_city_info_list;
    /// <summary>
    /// Cities held or being attacked by the player's alliance; seeded by the alliance list reply
    /// and then patched in place by single-city updates.
    /// </summary>
    public List<CityWar> alliance_occupy_city_list = new List<CityWar>();
    /// <summary>
    /// Cities in ATTACKING state that the player's alliance does not hold, keyed by city id; only
    /// OnSimpleCityInfoUpdate changes it.
    /// </summary>
    private Dictionary<uint, CityWar> alliance_attack_city_dic = new Dictionary<uint, CityWar>();
    private Texture2D mesh_texture;
    /// <summary>
    /// Id of the pending texture-unload timer, or -1 when none is scheduled.
    /// </summary>
    private int timer = -1;
    /// <summary>
    /// Running sum of the counts passed to CalculateTextureCnt; landing on zero schedules the
    /// texture unload.
    /// </summary>
    private int load_cnt;
    private int destroy_time;

    public CityWarProxy()
    {
    }

    public override void DoInit()
    {
        RegisterNetworkHandlers();
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
    }

    /// <summary>
    /// Listeners added here are removed in UnRegisterNetworkHandlers with the same handler methods,
    /// so the two lists must stay in step.
    /// </summary>
    private void RegisterNetworkHandlers()
    {

        App.SocketMgr.AddListener(ResponseId.CITY_WAR_LISTS, OnCityWarListsReceived);
        App.SocketMgr.AddListener(ResponseId.CITY_WAR_LISTS_BY_ALLIANCE, OnCityWarListForAllianceReceived);
        App.SocketMgr.AddListener(ResponseId.UPDATE_CITY_WAR_INFO, OnSimpleCityInfoUpdate);
    }

    private void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.CITY_WAR_LISTS, OnCityWarListsReceived);
        App.SocketMgr.RmListener(ResponseId.CITY_WAR_LISTS_BY_ALLIANCE, OnCityWarListForAllianceReceived);
        App.SocketMgr.RmListener(ResponseId.UPDATE_CITY_WAR_INFO, OnSimpleCityInfoUpdate);
    }

    private int Coord2Int(int x, int y)
    {
        // Packs a coordinate into one key, e.g. (12, 345) becomes 120345.
        return x * 10000 + y;
    }

    private void CreateGdsIndex()
    {
        coord2Gds = new Dictionary<int, GDSKit.city_war>();
        // The predicate accepts every row, so all config rows are indexed; Dictionary.Add throws
        // if two rows share a packed coordinate.
        var infos = GDSKit.city_war.Find(delegate(GDSKit.city_war cfg){
            return true;
        });

        for (int i = 0; i < infos.Count; ++i)
        {
            var one = infos[i];
            coord2Gds.Add(Coord2Int(one.x_coordinate, one.y_coordinate), one);
        }
    }

    public GDSKit.city_war GetCityWarGdsByCoord(Coord coord)
    {
        return GetCityWarGdsByCoord(coord.x, coord.y);
    }

    public GDSKit.city_war GetCityWarGdsByCoord(int x, int y)
    {
        if (null == coord2Gds)
        {
            CreateGdsIndex();
        }
        // The dictionary indexer throws KeyNotFoundException when no town row sits on the
        // coordinate.
        return coord2Gds[Coord2Int(x, y)];
    }

    public void RequestMarch(CityWarId cityWarId, string marchTeamId, int fromX, int fromY, MarchStartPositionType positionType)
    {
        // CanAttackTown shows its own dialog on failure, so here nothing is sent and the caller
        // gets no other signal.
        if (!CanAttackTown(cityWarId.bId))
        {
            return;
        }

        RqCityWarBuildingMarch vo = RequestVO.Create<RqCityWarBuildingMarch>();
        vo.cityWarId = cityWarId;
        vo.fromX = (uint)fromX;
        vo.fromY = (uint)fromY;
        vo.positionType = positionType;
        vo.marchTeamId = marchTeamId;
        App.SocketMgr.SendProto(RequestId.H_PUT_CREATE_CITYWAR_TILE_MARCH, vo.rqData.seqNum, vo);
    }
    //获取要塞中心坐标
    public static Coord GetTownMainCoord(MapTileVO vo)
    {
        // A TownUnit tile with index 1 is itself the center. Other town tiles hold offsets in
        // camp1 and pveLevel, from which 4 is subtracted; e.g. camp1 = 6 at x = 100 gives center x
        // 102. Any other tile type gets a default Coord.
        Coord coord = new Coord();
        if (vo.type == MapTileType.TownUnit && vo.index == 1)
        {
            coord.x = vo.coord.x;
            coord.y = vo.coord.y;
        }
        else
            if (vo.type == MapTileType.TownUnit || vo.type == MapTileType.TownAttachment)
            {
                coord.x = vo.coord.x + vo.camp1 - 4;
                coord.y = vo.coord.y + vo.pveLevel - 4;
            }
        return coord;
    }
    //获取要塞坐标
    public static Coord GetCoordByTownIdAndIndex(int id, int index)
    {
        // Scans the tiles around the town's config coordinate with radius 1 for city_type 1 and
        // city_type - 1 otherwise, so type 4 scans with 3. Returns the first TownUnit tile whose
        // index matches, or (-1, -1) when none does.
        city_war townGds = city_war.GetInstance(id);
        HashSet<Coord> mapcoord = TerritoryBuildBase.GetCoordList(new Coord(townGds.x_coordinate, townGds.y_coordinate), townGds.city_type == 1 ? 1 : townGds.city_type - 1);

        foreach (Coord c in mapcoord)
        {
            MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(c);
            if (vo.type == MapTileType.TownUnit && vo.index == index)
            {
                return c;
            }
        }
        return new Coord(-1, -1);
    }
    //要塞
    public static string SpliceTownKey(int townId)
    {
        // Builds the localization key from the id, e.g. town 7 looks up city_war.name.7.
        return DI18n.T("city_war.name." + townId);
    }
    //要塞单元
    public static string SpliceTownUnitKey(int townType, int unitIndex)
    {
        return DI18n.T("dialog.city_war.unit_name." + townType + "_" + unitIndex);
    }

    public void RequestAllCityWarList()
    {
        RqData vo = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_GET_CITY_WAR_LISTS, vo.seqNum, vo);
    }

    private void OnCityWarListsReceived(object param)
    {
        RpCityWarLists vo = param as RpCityWarLists;
        // Replaces the whole list and forwards the raw reply as the event payload.
        this.all_city_info_list = vo.cityList;
        App.EventMgr.Post(EventId.OnCityListReceived, param);
    }

    private void OnCityWarListForAllianceReceived(object param)
    {
        RpCityWarLists vo = param as RpCityWarLists;
        this.alliance_occupy_city_list = vo.cityList;
        // Sorts by state value ascending, then within one state by city_level descending; two
        // cities in the same state with levels 3 and 5 end up with 5 first.
        alliance_occupy_city_list.Sort(delegate(CityWar x, CityWar y)
        {
            if (x.state != y.state)
            {
                return (int)x.state - (int)y.state;
            }
            return GDSKit.city_war.GetInstance((int)y.cityId).city_level - GDSKit.city_war.GetInstance((int)x.cityId).city_level;
        });
        App.ProxyMgr.BuffDataProxy.AddAllCityBuff(this.alliance_occupy_city_list);
    }

    public Dictionary<uint, CityWar> GetAllianceAttackCityDic()
    {
        return alliance_attack_city_dic;
    }

    private void OnSimpleCityInfoUpdate(object param)
    {
        RpUpdateCityWar info = param as RpUpdateCityWar;
        
        CityWar city = info.cityWar;
        string alliance_id = App.ProxyMgr.PlayerProxy.player.allianceId;
        //我的联盟ID不为空 && (占领的联盟ID是空 || 占领的联盟ID不是我的联盟ID)
        CityWar list_city = null;
        // The predicate always returns false, so Find only walks the list; list_city ends up as
        // the last entry with the same city id, or null.
        alliance_occupy_city_list.Find(delegate (CityWar obj)
        {
            if (obj.cityId == city.cityId)
            {
                list_city = obj;
            }
            return false;
        });

        // Case one: the player is in an alliance and the city is not held by it. An ATTACKING city
        // is upserted into both the list and the attack dictionary. Any other state drops the city
        // from both, and removes its buff if it was listed.
        if (!string.IsNullOrEmpty(alliance_id) && (string.IsNullOrEmpty(city.allianceId) || city.allianceId != alliance_id))
        {
            if (city.state == CityWarState.ATTACKING)
            {
                if (null == list_city)
                {
                    alliance_occupy_city_list.Add(city);
                }
                else
                {
                    int index = alliance_occupy_city_list.IndexOf(list_city);
                    alliance_occupy_city_list[index] = city;
                }
                if (!alliance_attack_city_dic.ContainsKey(city.cityId))
                {
                    alliance_attack_city_dic.Add(city.cityId, city);
                }
                else
                {
                    alliance_attack_city_dic[city.cityId] = city;
                }
            }
            else
            {
                if (alliance_attack_city_dic.ContainsKey(city.cityId))
                {
                    alliance_attack_city_dic.Remove(city.cityId);
                }
                if (list_city != null)
                {
                    int index = alliance_occupy_city_list.IndexOf(list_city);
                    alliance_occupy_city_list.RemoveAt(index);
                    App.ProxyMgr.BuffDataProxy.RemoveCityBuff(GDSKit.city_war.GetInstance((int)city.cityId));
                }
            }
        }
        else if (!string.IsNullOrEmpty(alliance_id))
        {
            // Case two: the city belongs to the player's alliance. It is upserted into the list,
            // its buff is added and it leaves the attack dictionary. A player with no alliance
            // skips both cases, and only the event below fires.
            if (null != list_city)
            {
                int index = alliance_occupy_city_list.IndexOf(list_city);
                alliance_occupy_city_list[index] = city;
            }
            else
            {
                alliance_occupy_city_list.Add(city);
            }
            App.ProxyMgr.BuffDataProxy.AddCityBuff(GDSKit.city_war.GetInstance((int)city.cityId));
            if (alliance_attack_city_dic.ContainsKey(city.cityId))
            {
                alliance_attack_city_dic.Remove(city.cityId);
            }
        }

        // Posted after every update with no payload, whether or not anything changed.
        App.EventMgr.Post(EventId.UpdateCityWarInfo, null);
    }
    //获取未占领的依赖
    private List<int> GetNotOccupyDependTown(int townId)
    {
        // Works on a copy of city_depand with ids of 0 or below dropped, then strikes each id the
        // alliance list contains; e.g. dependencies {3, 0, 8} with city 3 listed leave {8}.
        GDSKit.city_war cw = GDSKit.city_war.GetInstance(townId);
        List<int> need_id_list = cw.city_depand;
        List<int> not_occupy_id_list = new List<int>(need_id_list);
        not_occupy_id_list.RemoveAll(delegate (int i)
        {
            return i <= 0;
        });
        if (need_id_list.Count > 0)
        {
            for (int i = 0; i < alliance_occupy_city_list.Count; ++i)
            {
                int occupy_id = (int)alliance_occupy_city_list[i].cityId;
                if (need_id_list.Contains(occupy_id))
                {
                    not_occupy_id_list.Remove(occupy_id);
                }
            }
        }

        return not_occupy_id_list;
    }

    private int GetCurrentOccupyNum()
    {
        int num = 0;
        foreach(var one in alliance_occupy_city_list)
        {
            // Counts only cities that are held rather than being attacked and whose owner matches
            // the player's current alliance id.
            if(one.state != CityWarState.ATTACKING && one.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
            {
                num++;
            }
        }

        return num;
    }

    public bool CanAttackTown(int townId)
    {
        // Checks run in this order: no alliance, city cap reached for the alliance level, then
        // unoccupied dependencies. The first failure shows its dialog and returns false.
        if (string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, DI18n.T("dialog.city_war.no_alliance"), null, null);
            return false;
        }
        alliance alliance_level = alliance.GetInstance((int)App.ProxyMgr.AllianceProxy.allianceInfo.level);
        if ((alliance_occupy_city_list != null) && (GetCurrentOccupyNum() >= alliance_level.city_amount))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, DI18n.T("popup.city_war.city_limit"), null, null);
            return false;
        }
        List<int> not_close_town_id_list = GetNotOccupyDependTown(townId);
        // The message appends each missing town's name and coordinates after the prefix text.
        if (not_close_town_id_list.Count > 0)
        {
            string show_depand = DI18n.T("popup.city_war.need_another_city");
            for (int i = 0; i < not_close_town_id_list.Count; i++)
            {
                city_war need_id_city_war = city_war.GetInstance(not_close_town_id_list[i]);
                show_depand += SpliceTownKey(need_id_city_war.city_war_id) + "(" + need_id_city_war.x_coordinate.ToString() + "," + need_id_city_war.y_coordinate.ToString() + ") ";
            }
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, show_depand, null, null);
            
            return false;
        }
        return true;
    }

    public Texture2D GetTexture()
    {
        // Cancels any pending unload so that an earlier timer does not release the texture
        // returned here.
        DestroyMapTimer();
        Dictionary<int, Color> dic = new Dictionary<int, Color>();
        // Key 0 always maps to transparent white. The other keys are ids of config rows that name
        // themselves as their own belong area.
        dic.Add(0, new Color(1, 1, 1, 0));
        if (null==all_city_info_list)
        {
            // Without a server list, each such area gets the neutral color; the predicate returns
            // false, so Find serves only to walk the rows.
            city_war.Find(delegate (city_war gds) {
                if (gds.city_war_id == gds.city_war_belong_area)
                {
                    dic.Add(gds.city_war_id, App.CommonCfg.map_area_occupy_color[(int)CityWarCamp.NEUTRAL]);
                }
                return false;
            });
        }
        else
        {
            for (int i = 0; i < all_city_info_list.Count; ++i)
            {
                CityWar city = all_city_info_list[i];

                city_war city_war = city_war.GetInstance((int)city.cityId);
                // Only the first city found for each area sets its camp color.
                if (city_war.city_war_belong_area == city_war.city_war_id && !dic.ContainsKey(city_war.city_war_belong_area))
                {
                    dic.Add(city_war.city_war_belong_area, App.CommonCfg.map_area_occupy_color[(int)city.camp]);
                }
            }
        }

        if (null == mesh_texture)
        {
            // The texture is sized once, dic.Count wide and 3 tall, and later calls reuse it at
            // that size.
            mesh_texture = new Texture2D(dic.Count, 3, TextureFormat.RGBA32, false);
        }
        SetTextureColor(dic);
        return mesh_texture;
    }

    public void SetTextureColor(Dictionary<int, Color> info_dic)
    {
        foreach (KeyValuePair<int, Color> i in info_dic)
        {
            // Each key is the pixel column, and all three rows get the same color; Apply then
            // uploads the changed pixels.
            mesh_texture.SetPixel(i.Key, 0, i.Value);
            mesh_texture.SetPixel(i.Key, 1, i.Value);
            mesh_texture.SetPixel(i.Key, 2, i.Value);
        }

        mesh_texture.Apply();
    }

    public void CalculateTextureCnt(int cnt)
    {
        // When the running sum lands on zero, an unload is scheduled through TimerManager with a
        // delay of 300; a later GetTexture call cancels it.
        load_cnt += cnt;
        if (0 == load_cnt)
        {
            timer = TimerManager.Instance().DelayCallFunc(OnCalculateTime, 300);
        }
    }

    private void OnCalculateTime(float dt)
    {
        DestroyMapTimer();
        // Releases the texture and clears the field so that the next GetTexture creates a new one.
        Resources.UnloadAsset(mesh_texture);
        mesh_texture = null;
    }

    private void DestroyMapTimer()
    {
        if (timer != -1)
        {
            TimerManager.Instance().DestroyTimer(timer);
            timer = -1;
        }
    }
}
