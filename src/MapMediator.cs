/*
 * Connects the map view to the rest of the client. OnRegister hands the view its click, march and
 * camera callbacks and subscribes handlers to global events. Each handler unpacks its event
 * payload and forwards it to a MapView or Lod1 call. A tile click is checked against MapProxy
 * data: it opens an info view for what is on the tile, or, while CapitalWarProxy is picking an
 * artillery target, it runs range, camp, protection and cooldown checks before the confirm dialog.
 * Full-map display settings arrive as a list of names that toggle Lod1 marker objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using proto_structs;
using UnityEngine;
using GDSKit;
using EventKit;

public class MapMediator : Mediator<MapView>
{
    /// <summary>
    /// Runs when the mediator is registered. The base call comes first so View is ready before its
    /// callbacks are set and the listeners added.
    /// </summary>
    override public void OnRegister()
    {
        base.OnRegister();

        // These view callbacks point back into this mediator, so clicks, march selection and
        // camera moves reported by the view are handled here.
        View.onClickHandler = OnMapClickHandler;
        View.openMarchInfoHandler = OpenMarchInfo;
        View.onClickBattlingHandler = ClickBattlingTile;
		View.hdlCameraMoved = OnCameraMoved; // 相机更新位置时回调

        // Each listener gets the event payload as an object and must cast it to the type that
        // event carries.
        AddListener(EventId.MapDataReceived, OnMapDataUpdateEvent);
        AddListener(EventId.MapBompReceived, OnMapBombReceived);
        AddListener(EventId.DialogOpened, OnDialogOpened);
        AddListener(EventId.DialogClosed, OnDialogClosed);
        AddListener(EventId.TileMarchesUpdated, OnTileMarchesUpdated);
      
        AddListener(EventId.RaidRecordUpdated, OnRaidRecordUpdated);
        AddListener(EventId.ReloginSuccess, OnReloginSuccess);
        AddListener(EventId.PlayerUpdate, OnPlayerUpdate);
        AddListener(EventId.AllianceMemberShortCutChanged, OnAllianceMemberShortCutChanged);

        AddListener(EventId.FortressWarInfoRecv, OnFortressWarInfoUpdated);
        AddListener(EventId.TerritoryDataUpdate, OnTerritoryDataUpdated);
        // Territory updates, the switch to LOD0 and cloud uncovering all end in the same territory
        // refresh on the view.
        AddListener(EventId.SceneSwitchToLOD0, OnTerritoryDataUpdated);
        AddListener(EventId.MapViewUncoverCloud, OnTerritoryDataUpdated);

        AddListener(EventId.CityBroken, OnCityBroken);

        AddListener(EventId.OnCapitalActivityUpdate, OnCapitalWarOpenStateChange);
        AddListener(EventId.MapDataTileUpdate, OnMapTileUpdate);
        AddListener(EventId.OnCapitalBuildingSimpleUpdate, UpdateCapitalFlag);
        AddListener(EventId.OnFullMapShowSettingUpdate, OnShowSettingUpdate);
        // This event goes straight to the view's own handler with no step in this mediator.
        AddListener(EventId.OnChangeFullMapTarget, View.OnClickTargetSet);
        AddListener(EventId.OnCityListReceived, OnCityOccupationInfoReceived);
    }

    public void OnMapDataUpdateEvent(object param)
    {
        // This is a direct cast, so a payload that is not a Coord throws instead of becoming null.
        var loc = (Coord)param;
        View.OnMapDataUpdateEvent(loc);
    }

    public void OnMapTileUpdate(object param)
    {
        // The payload must be a Tupple of two coords. The as cast gives null for anything else,
        // and the Item1 read then throws.
        Tupple<Coord, Coord> content = param as Tupple<Coord, Coord>;
        View.OnMapTileUpdate(content.Item1, content.Item2);
    }

	public void OnCapitalWarOpenStateChange(object param)
	{
		View.OnCapitalWarOpenStateChange();
	}
	
	public void OnMapBombReceived(object param)
	{
		var b = param as proto_structs.MapBomb;
		View.OnMapBombReceived(b);     
	}
	
	public void OnTerritoryDataUpdated(object param)
	{
		View.OnTerritoryDataUpdate();
	}

	public void OnCityBroken(object param)
    {
        RpCityBroken data = param as RpCityBroken;
        // Only a city whose status is MAPCITY_DESTROYED reaches the view. Any other status of the
        // broken-city event is dropped here.
        if (data.status == MapCityStatus.MAPCITY_DESTROYED)
        {
            View.OnCityBroken(data);
        }
    }
	
    void OnDialogOpened(object param)
    {
        // The payload is a boxed int that is unboxed first and then converted to the dialog id.
        GUIDialogId dialogId = (GUIDialogId)(int)param;

        if (dialogId == GUIDialogId.MarchInfo)
        {
        }
    }

    void OnDialogClosed(object param)
    {
        GUIDialogId dialogId = (GUIDialogId)(int)param;

        // Closing the march info or item consume dialog clears the march focus that OpenMarchInfo
        // set, so the highlight does not outlive the dialog.
        if (dialogId == GUIDialogId.MarchInfo || dialogId == GUIDialogId.ItemConsumeDialog)
        {
            View.SetFocusMarch(null, false);
        }
    }

    void OnTileMarchesUpdated(object param)
    {
        View.RefreshTileMarches();
    }

    void OnRaidRecordUpdated(System.Object param)
    {
        View.RefreshPVECooldown();
    }

    void OnPlayerUpdate(object param)
    {
        View.RefreshSelfCity();
    }

    void OnReloginSuccess(object param)
    {
        View.RefreshView();
    }

    void OnFortressWarInfoUpdated(object param)
    {
        // Lod1 may be null, and the war info is only passed on when it exists.
        if (null != View.Lod1)
        {
            View.Lod1.OnFortressWarInfo(param as proto_structs.RpFrontierFortressWarfareInfo);
        }
    }

    void OnCameraMoved(Coord coord)
    {
        // The coord passed by the view is dropped. Listeners of MapViewMoved get a null payload
        // and must read the position themselves.
        App.EventMgr.Post(EventId.MapViewMoved, null);
    }

    void OnAllianceMemberShortCutChanged(object param)
    {
        View.RefreshAllianceMembersPos();
    }

    void OnCityOccupationInfoReceived(object param)
    {
        // Occupation data goes to Lod1 only outside the LOD0 state. At LOD0 it is not stored here,
        // so nothing is synced later from this call.
        if (View.State != MapView.LodState.Lod0)
        {
            RpCityWarLists data = param as RpCityWarLists;
            View.Lod1.SyncTopAllCityPos(data);
        }
    }

    void ClickBattlingTile(Coord c)
    {
        // Clicking a tile that shows a battle asks BattleProxy to watch the battle at that coord.
        App.ProxyMgr.BattleProxy.WatchBattle(c);
    }

    /// <summary>
    /// Resolves a click on coord c. Both the server tile data d, which may be null, and the tile
    /// value object vo are read first because the branches below use each of them.
    /// </summary>
    public void OnMapClickHandler(Coord c)
    {
        TileData d = App.ProxyMgr.MapProxy.GetTileData(c);
        MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(c);

        // While artillery is picking a target, every click is treated as a shot target and never
        // opens an info view.
        if (App.ProxyMgr.CapitalWarProxy.IsInArtillerySelectTarget)
        {
            // The distance counts rings around the artillery position. For example, with
            // ArtilleryRange 3, a tile 4 rings away only shows the out-of-range toaster and the
            // method returns.
            int range = App.ProxyMgr.MapProxy.GetLoopCountBetweenTwoPos(c.x, c.y, App.ProxyMgr.CapitalWarProxy.ArtilleryCanUsePos.x, App.ProxyMgr.CapitalWarProxy.ArtilleryCanUsePos.y);
            if (range > App.ProxyMgr.CapitalWarProxy.ArtilleryRange)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.capital_war.out_of_range"), -1);
                return;
            }

            CampType camp = App.ProxyMgr.PlayerProxy.player.campType;
            bool isNeedConfrim = false;
           
            // A city of the player's own camp and a city still under protection only show a
            // toaster. Any other city needs confirmation.
            if (d != null)
            {
                if (d.cityData != null)
                {
                    if (d.cityData.camp == camp)
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("popup.capital_war.fortress.can_not_shell_same_camp"), -1);
                    }
                    else if(d.cityData.defenseUntil > App.ProxyMgr.ApplicationProxy.CurrentServerTime)
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("popup.target_city_protected"), -1);
                    }
                    else {
                        isNeedConfrim = true;
                    }
                }
                // The territory check is not in an else, so it runs after the city check. On a
                // tile with both, the flag can be set even when the city check showed a toaster.
                if (d.allianceTerritoryData != null) 
                {
                    if (d.allianceTerritoryData.campType == camp)
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("popup.capital_war.fortress.can_not_shell_same_camp"), -1);
                    }
                    else
                    {
                        isNeedConfrim = true;
                    }
                }
            }

            // A Capital tile always needs confirmation, whatever the camp checks above decided.
            if (vo.type == MapTileType.Capital)
            {
                isNeedConfrim = true;
            }

            if (isNeedConfrim)
            {
                // The cooldown is checked only after a valid target is chosen. The confirm dialog
                // gets the clicked coord.
                if (App.ProxyMgr.CapitalWarProxy.ArtilleryCanUseTime > App.ProxyMgr.ApplicationProxy.CurrentServerTime)
                {
                    App.GUIMgr.ShowTextToaster(DI18n.T("toaster.capital_war.fortress.cooldown"), -1);
                }
                else
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarArtilleryConfirm, c);
                }
            }
        }
        else
        {
            // With tile data, the first non-null entry in this order picks the view: city,
            // resource, alliance boss, treasure, territory, super resource, PVE boss, then a
            // TownUnit tile type.
            if (d != null)
            {
                if (d.cityData != null)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapCityInfoView, c, d.cityData, null);
                }
                else if (d.resourceData != null)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapResourceInfoView, c, d.resourceData);
                }
                else if (d.allianceBossData != null)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.AllianceBossMapView, c, d.allianceBossData);
                }
                else if (d.treasureData != null)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapTreasureView, c, d.treasureData);
                }
                else if (d.allianceTerritoryData != null)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapTerritoryView, c, d.allianceTerritoryData);
                }
                else if (d.superResourceData != null)//超级资源点
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapSuperResource, c, d.superResourceData);
                }
                else if (d.bossPveData != null)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapBossPVESpaceInfoView, c, d.bossPveData);
                }
                else if (vo.type == MapTileType.TownUnit)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.CityWarBuildingInfoView, vo, null);
                }
            }
            else
            {
                // Without tile data, the tile type picks the view instead.
                if (vo.type == MapTileType.PVE)
                {
                    ulong cooldownUntil = 0;
                    // PVE and SuperPVE tiles on cooldown show a toaster and return. The method
                    // then also skips the capital step below.
                    if (App.ProxyMgr.RaidRecordProxy.IsInCoolDown(vo.type, (uint)c.x, (uint)c.y, vo.pveLevel,
                        out cooldownUntil))
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("popup.pve_is_cooldown"));
                        return;
                    }
                    else
                    {
                        App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapPVESpaceInfoView, vo, null);
                    }
                }
                else if (vo.type == MapTileType.SuperPVE)
                {
                    ulong cooldownUntil = 0;
                    if (App.ProxyMgr.RaidRecordProxy.IsInCoolDown(vo.type, (uint)c.x, (uint)c.y, vo.pveLevel,
                        out cooldownUntil))
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("popup.super_pve_is_cooldown"));
                        return;
                    }
                    else
                    {
                        App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapSuperPVESpaceInfoView, vo, null);
                    }
                }
                else if (vo.type == MapTileType.Stronghold)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.FortressInfoView, vo, null);
                }
                else if (vo.type == MapTileType.SuperResource)
                {
                    // A SuperResource tile with no tile data opens no view and is only logged.
                    DebugLogger.LogError("super_resource point", DebuggerType.Common);
                }
                else if (vo.type == MapTileType.TownUnit)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.CityWarBuildingInfoView, vo, null);
                }
                else if (vo.type != MapTileType.Capital)
                {                    
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.MapOpenSpaceInfoView, vo, null);
                }
            }

            // This step runs whether or not tile data was found. The king capital gets its own
            // view, and every other capital type opens the fortress view.
            if (vo.type == MapTileType.Capital)
            {
                if (vo.GetCapitalType() == CapitalType.CAPT_TYPE_KING_CAPITAL)
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.CapitalInfoView, vo, null);
                }
                else
                {
                    App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.CapitalFortressInfoView, vo, null);
                }
            }
        }

    }

    /// <summary>
    /// Focuses the selected march on the view, then opens the march info dialog with its value
    /// object. OnDialogClosed later clears that focus.
    /// </summary>
    public void OpenMarchInfo(MarchLine marchline)
    {
        // 突出高亮被选中的行军，需要在dialog关闭的时候设置回去
        View.SetFocusMarch(marchline.marchVO.MarchInfo.id, false);

        App.GUIMgr.OpenDialog(GUIDialogId.MarchInfo, marchline.marchVO);
    }

    /// <summary>
    /// Keeps the capital ownership flag in step with building updates.
    /// </summary>
    private void UpdateCapitalFlag(System.Object param)
    {
        RpCapitalBuildingInfo capBuildSimple = param as RpCapitalBuildingInfo;
        bool isActivityOpen = App.ProxyMgr.CapitalWarProxy.IsActivityOpen;
        // Nothing changes while the capital activity is open or when the update is about a
        // fortress building.
        if (isActivityOpen || capBuildSimple.bid.typ == CapitalBuildingType.FORTRESS) return;
        // The defending camp is stored on the proxy as well as shown on Lod1.
        App.ProxyMgr.CapitalWarProxy.capital_occ_camp = capBuildSimple.defCamp;
        View.Lod1.SetCapitalFlag(capBuildSimple.defCamp);
    }

    /// <summary>
    /// Enum names of FullMapMenu.SettingType. They are filled once on the first settings update and
    /// reused after that.
    /// </summary>
    string[] setting_str = null;
    /// <summary>
    /// Applies the full-map display settings. Every SettingType name counts as shown when it is in
    /// the received list and as hidden when it is not, so one call sets every marker group.
    /// </summary>
    private void OnShowSettingUpdate(System.Object param)
    {
        if (setting_str == null) { setting_str = Enum.GetNames(typeof(FullMapMenu.SettingType)); }

        List<string> show_settings = param as List<string>;
        // Lod1 keeps a reference to the received list.
        View.Lod1.settings = show_settings;
        for (int i = 0; i < setting_str.Length; i++)
        {
            bool show = show_settings.Contains(setting_str[i]);
            // The switch compares enum member names with these lowercase literals. A member whose
            // name matches no case changes nothing.
            switch (setting_str[i])
            {
                /// 首都标记
                case "capital":
                    if (show)
                    {
                        Utils.SetActive(View.Lod1.KingFlag, true);
                        Utils.SetActive(View.Lod1.Fortress_w_n, true);
                        Utils.SetActive(View.Lod1.Fortress_n_e, true);
                        Utils.SetActive(View.Lod1.Fortress_e_s, true);
                        Utils.SetActive(View.Lod1.Fortress_s_w, true);
                    }
                    else
                    {
                        Utils.SetActive(View.Lod1.KingFlag, false);
                        Utils.SetActive(View.Lod1.Fortress_w_n, false);
                        Utils.SetActive(View.Lod1.Fortress_n_e, false);
                        Utils.SetActive(View.Lod1.Fortress_e_s, false);
                        Utils.SetActive(View.Lod1.Fortress_s_w, false);
                    }

                    break;
                /// 州城标记
                case "city":
                    if (show)
                    {
                        Utils.SetActive(View.Lod1.obj_city_parent, true);
                    }
                    else
                    {
                        Utils.SetActive(View.Lod1.obj_city_parent, false);
                    }
                    break;
                /// 阵营标记
                case "alliance":
                    if (show)
                    {
                        Utils.SetActive(View.Lod1.obj_big_alliance_parent, true);
                    }
                    else
                    {
                        Utils.SetActive(View.Lod1.obj_big_alliance_parent, false);
                    }
                    break;
                /// 归属标记
                case "ownership":
                    // The city flags follow the setting in both branches. The capital flag is
                    // shown only when the capital's camp is not neutral, and fortress flags are
                    // refreshed by calling OnFortressWarInfo with null.
                    View.Lod1.SetCityFlags(show);
                    if (show)
                    {
                        Utils.SetActive(View.Lod1.capital_flag.gameObject, View.Lod1.capital_camp_type != CampType.CAMP_TYPE_NEUTRAL);
                        View.Lod1.OnFortressWarInfo(null);
                    }
                    else
                    {
                        // Hiding ownership turns off the capital flag, every fortress flag, and
                        // every city flag object kept as a key in city_flag_dic.
                        Utils.SetActive(View.Lod1.capital_flag.gameObject, false);
                        for (int t = 0; t < View.Lod1.FortressFlags.Count; t++)
                        {
                            Utils.SetActive(View.Lod1.FortressFlags[t].gameObject, false);
                        }
                        foreach (KeyValuePair<GameObject, CityWar> kp in View.Lod1.city_flag_dic)
                        {
                            Utils.SetActive(kp.Key, false);
                        }
                    }
                    break;
                /// 所在地标记
                case "location":
                    if (show)
                    {
                        Utils.SetActive(View.Lod1.MyCityFlag, true);
                        Utils.SetActive(View.Lod1.obj_player_location_parent, true);
                    }
                    else
                    {
                        Utils.SetActive(View.Lod1.MyCityFlag, false);
                        Utils.SetActive(View.Lod1.obj_player_location_parent, false);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
