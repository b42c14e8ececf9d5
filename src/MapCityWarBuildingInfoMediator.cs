/*
 * Drives the info menu for a city-war building tile. On open it takes the tile from the parameter
 * array, fills the view, turns off click-to-close and raises the march team selector. The view's
 * buttons are wired to handlers here: send a march, open mass timing, confirm yielding the town,
 * share or bookmark the coordinate, or open the town layout in Lua. playerTeam is the shared
 * state: selection events and refreshed team lists replace it, a path calculation runs for it, and
 * CalcPathDone turns that result into the march time the view shows. OnBeforeRemove undoes the
 * menu and click-close changes unless the spectator handler has opened another layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using common;

public class MapCityWarBuildingInfoMediator :  Mediator<MapCityWarBuildingInfoView>
{
    /// <summary>
    /// Tile this menu was opened for; it is set in OnOpen, and every handler reads its coordinate
    /// or index.
    /// </summary>
    private MapTileVO _mapVo;
    /// <summary>
    /// Team a march or mass would use. It is null when no team is selected, after a march is sent,
    /// or when a refreshed lookup finds no team.
    /// </summary>
    private MarchTeam playerTeam = null;
    /// <summary>
    /// Only OnSpectatorClick clears this, so that OnBeforeRemove leaves the team menu and
    /// click-close state alone while the town layout takes over.
    /// </summary>
    private bool needLowConsole = true;
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // param is an object array whose element at index 1 holds the MapTileVO; no other element
        // is read here.
        object[] p = (object[])param;
        _mapVo = (MapTileVO)p[1];
        this.View.InitData(_mapVo);
        // Click-to-close stays off while this menu is open; OnBeforeRemove posts true to restore
        // it.
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);
        this.playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        // Runs after playerTeam is set, because the selector's default-position callback reads it.
        RaiseSelectTeam();
    }

    public override void OnOpened()
    {
        base.OnOpened();
    }

    public override void OnRegister()
    {
        base.OnRegister();
        this.AddListener(EventId.MarchTeamSelected, OnMarchTeamSelect);
        this.AddListener(EventId.CityInfoViewBeforeRemove, OnBeforeRemove);

        AddListener(EventId.MarchTeamsReceived, OnMarchTeamRecv);
        // The view only stores these delegates, and clicks reach the handlers below through them.
        View.hdlOnShareCoordClicked = OnShareCoordClicked;
        View.hdlBtnBookmarkClicked = OnBookMarkClick;

        View.marchHandle = SendMarch;
        View.massHandle = OnMass;
        View.abandonHandler = OnAbandon;
        View.OnSpectatorHandler = OnSpectatorClick;
    }

    private void UpdateData()
    {

    }

    private void SendMarch()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ulong serverTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        TileData tileData = App.ProxyMgr.MapProxy.GetTileData(_mapVo.coord);
        if (null == tileData)
        {
            return;
        }
        // A building in PROTECT state whose leftTime is still later than the server time refuses
        // the march, unless the player's alliance matches the alliance recorded on the building.
        if (tileData.cityWarBuilding.state == CityWarState.PROTECT && (ulong)tileData.cityWarBuilding.leftTime > serverTime && App.ProxyMgr.PlayerProxy.player.allianceId != tileData.cityWarBuilding.allianceId)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("popup.city_war.city_protect"));
            return;
        }
            if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {
            MarchStartPositionType startType = MarchStartPositionType.POSITION_CITY;
            Coord position = _mapVo.coord;
            // Start type and position begin as a city start at the target tile; GetMarchStartInfo
            // then overwrites both through its out parameters.
            App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out startType, out position);
            // Config is keyed by the town's main coordinate from GetTownMainCoord. bId carries
            // that row's city_war_id and sId carries this tile's index.
            Coord cityRefCoord = CityWarProxy.GetTownMainCoord(_mapVo);
            GDSKit.city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(cityRefCoord);
            proto_structs.CityWarId cityId = new proto_structs.CityWarId();
            cityId.bId = gds.city_war_id;
            cityId.sId = _mapVo.index;
            App.ProxyMgr.CityWarProxy.RequestMarch(cityId, playerTeam.marchTeamId, position.x, position.y, startType);

            // Once the team is cleared, CalcPathDone and later handlers treat this menu as having
            // no team.
            this.playerTeam = null;
            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        }
    }
    private void OnMass()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Coord cityRefCoord = CityWarProxy.GetTownMainCoord(_mapVo);
        GDSKit.city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(cityRefCoord);
        // A false result from CanAttackTown ends the mass here, after the view has already been
        // closed.
        if (!App.ProxyMgr.CityWarProxy.CanAttackTown(gds.city_war_id))
        {
            return;
        }

        TileData tileData = App.ProxyMgr.MapProxy.GetTileData(_mapVo.coord);
        if (null == tileData)
        {
            return;
        }
        ulong serverTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        if (tileData.cityWarBuilding.state == CityWarState.PROTECT && (ulong)tileData.cityWarBuilding.leftTime > serverTime && App.ProxyMgr.PlayerProxy.player.allianceId != tileData.cityWarBuilding.allianceId)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("popup.city_war.city_protect"));
            return;
        }
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {
            // The mass timing dialog receives the tile coordinate and the team id; no march
            // request is sent from this method.
            App.GUIMgr.OpenDialog(GUIDialogId.MassTimeSelect, new Tupple<Coord, string>(_mapVo.coord, playerTeam.marchTeamId));
        }
    }
    private void OnAbandon()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        // The request is built only inside the confirm callback, so cancelling the dialog sends
        // nothing.
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, System.Action>(DI18n.T("popup.yield_city"),
            () => {
                RqWithDrawCityWar request = RequestVO.Create<RqWithDrawCityWar>();
                Coord cityRefCoord = CityWarProxy.GetTownMainCoord(_mapVo);
                GDSKit.city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(cityRefCoord);
                request.cId = (uint)gds.city_war_id;

                App.SocketMgr.SendProto(common.RequestId.H_WITH_DRAW_CITY_WAR, request.rqData.seqNum, request, false);
            }));
    }
    private void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ChatShareInfo info = new ChatShareInfo();
        // Packs both coordinates into one decimal id: for example, (123, 456) gives 123*10000+456
        // = 1230456.
        info.shareId = (_mapVo.coord.x * 10000 + _mapVo.coord.y).ToString();
        info.shareDesc = string.Empty;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, info));

    }

    private void OnBookMarkClick()
    {
        // With no tile set, this returns before closing the view.
        if (_mapVo == null)
        {
            return;
        }
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Bookmark bookmark = BookmarkProxy.GenerateBookMark(this._mapVo.coord);
        App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, bookmark }, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    private void OnSpectatorClick()
    {
        // Set before the view closes, so that OnBeforeRemove sees it.
        needLowConsole = false;
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Coord cityRefCoord = CityWarProxy.GetTownMainCoord(_mapVo);
        GDSKit.city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(cityRefCoord);
        // -1 is posted when no team is selected, the same value the default-position callback in
        // RaiseSelectTeam returns.
        int pos = -1;
        if (this.playerTeam != null)
        {
            pos = (int)this.playerTeam.position;
        }
        App.EventMgr.PostLuaEvent("openTownInfoLayout", gds.city_war_id, _mapVo.index, pos);
    }
	
	private void OnBeforeRemove(object param)
    {
        // Restores what OnOpen and RaiseSelectTeam changed: it lowers the team menu, re-enables
        // click-to-close and closes sub menus.
        if(needLowConsole)
        {
            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
            App.EventMgr.Post(EventId.EnableClickCloseAction, true);
            App.EventMgr.Post(EventId.CloseAllSubMenus, null);
        }
    }

    private void OnMarchTeamRecv(object param)
    {
        // Re-fetches the team by id so its status matches the newly received list; a team that is
        // no longer found becomes null.
        if (this.playerTeam != null)
        {
            this.playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(this.playerTeam.marchTeamId);
        }
        // A new path estimate is started here only for an idle team.
        if (this.playerTeam != null && this.playerTeam.status == MarchTeamStatus.TEAM_IDLE)
        {
            StartCalacPath();
        }
    }

    private void RaiseSelectTeam()
    {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest req = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        req.needShowTween = true;
        req.getDefaultPositionHandler = () =>
        {
            // The callback reads playerTeam when it is invoked, not when the request is built.
            if(this.playerTeam != null)
            { 
                return (int)this.playerTeam.position;
            }
            return -1;
        };
        // Calling ReturnToConsole only creates the iterator. Its body, which resets playerTeam to
        // the available team, runs when whoever holds resumeHandler first advances it.
        req.resumeHandler = this.ReturnToConsole();
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, req);        
    }

    private void OnMarchTeamSelect(object param)
    {
        // Item1 is the selected slot position and Item2 says whether a team is selected at all.
        Tupple<uint, bool> result = param as Tupple<uint, bool>;
        if (!result.Item2)
        {
            this.playerTeam = null;
            OnDisSelectMarchTeam();
            return;
        }
        // If the position holds no team, playerTeam stays null and the shown march time is left as
        // it was.
        this.playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(result.Item1);
        if (this.playerTeam != null)
        {            
            StartCalacPath();
            return;
        }
    }

    private void OnDisSelectMarchTeam()
    {
        this.View.SetMarchTime(string.Empty);
    }

    private IEnumerator ReturnToConsole()
    {
        this.playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    private void StartCalacPath()
    {
        // The path starts at the player's city by default.
        Coord src = App.ProxyMgr.CityProxy.city.Coord();
        if (this.playerTeam != null && this.playerTeam.status != MarchTeamStatus.TEAM_IDLE)
        {
            // A busy team stationed at a stronghold starts from its march destination instead,
            // when that march is found.
            bool isStationHold = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(this.playerTeam);
            if (isStationHold)
            {
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(this.playerTeam.marchTeamId);
                if (march != null)
                {
                    src = march.dst;
                }
            }
        }
        // The path result is delivered to CalcPathDone.
        App.ProxyMgr.MapProxy.StartCalcNewPath(src, this._mapVo.coord, CalcPathDone);
    }

    private void CalcPathDone(List<Coord> coords, long slowDownCoordCount, string key)
    {
        // If the team has been cleared by deselection or by sending a march, the path result is
        // dropped.
        if (this.playerTeam == null)
        {
            return;
        }
        if (this.View == null)
        {
            return;
        }
        Coord startPosition = new Coord();
        // The march time uses the path length coords.Count, the slowed-tile count and the team's
        // actual start; when no start info is available, the time is cleared.
        if (App.ProxyMgr.MarchProxy.GetMarchStartInfo(this.playerTeam, out startPosition))
        {              
            this.View.SetMarchTime(App.ProxyMgr.MarchTeamProxy.GetMarchTime(coords.Count, slowDownCoordCount, playerTeam, MarchType.CITY_WAR_MARCH, MarchSubType.PVP_MARCH,  startPosition.x, startPosition.y, _mapVo.coord.x, _mapVo.coord.y));
        }
        else
        {
            this.View.SetMarchTime(string.Empty);
        }

    }
}
