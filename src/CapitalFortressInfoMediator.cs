/*
 * Drives the fortress info popup on the world map. On open it reads the tile from the second
 * element of the parameter array, picks an available march team and raises the team menu. While
 * the capital war activity is open, it also starts a path calculation and asks the server for the
 * building's info. Server replies arrive as events and are checked against the building type and
 * id before they reach the view. Each heartbeat refreshes the view and sends a new request at most
 * about every maxReqTime seconds. The selected team in playerTeam drives both the march-time
 * display and the march actions wired to the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CapitalFortressInfoMediator : Mediator<CapitalFortressInfoView>
{
    private MapTileVO _mapVo;
    private MarchTeam playerTeam;
    private float lastTime;
    private float deltaTime;
    /// <summary>
    /// Minimum real time, in seconds, between building info requests that heartbeats trigger.
    /// </summary>
    private float maxReqTime = 5;

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.HeartBeat, OnHeartBeat);
        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelect);
        AddListener(EventId.CityInfoViewBeforeRemove, OnBeforeRemove);
        AddListener(EventId.MarchTeamsReceived, OnMarchTeamRecv);
        AddListener(EventId.OnCapitalBuildingSimpleUpdate, OnRecvFortressInfo);
        AddListener(EventId.OnCapitalActivityUpdate, OnActivityUpdate);

        View.hdlOnShareCoordClicked = OnShareCoordClicked;
        View.hdlBtnBookmarkClicked = OnBookMarkClick;

        View.attackHandle = SendFFortressMarch;
        View.massHandle = OnMass;
        View.fortHandler = OnFort;
        View.defenseHandle = SendFFortressMarch;
        View.spectatorHandle = OnSpectator;
    }

    public override void OnOpen(object param)
    {
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);
        object[] objs = (object[])param;
        // The parameter must be an object array with at least two entries and the tile at index 1;
        // index 0 is not read here.
        _mapVo = (MapTileVO)objs[1];
        View.InitData(_mapVo);

        lastTime = RealTime.time;
        // Starting at the limit makes the first heartbeat send a request, unless
        // RequestBuildingInfo below has already run and reset the counter to zero.
        deltaTime = maxReqTime;
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();

        RaiseSelectTeam();
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            StartCalacPath();
            RequestBuildingInfo();
        }
    }

    private void OnMass()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        // The info view is closed before the check, so it stays closed even if the march is
        // refused; on success the mass dialog receives the tile coordinate and the team id.
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {
            var confirmationData = new Tupple<Coord, string>(_mapVo.coord, playerTeam.marchTeamId);
            App.GUIMgr.OpenDialog(GUIDialogId.MassTimeSelect, confirmationData);
        }
    }

    private void OnFort()
    {
        CapitalBuildingType type = _mapVo.GetCapitalType();
        int id = _mapVo.GetCapitalFortressId();
        App.GUIMgr.MainChrome.CloseCityInfoView();
        // Artillery display is handed to Lua with the building type and fortress id.
        App.EventMgr.PostLuaEvent("capitalWarArtilleryShow", true, type, id);
    }

    private void SendFFortressMarch()
    {
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {   
            App.GUIMgr.MainChrome.CloseCityInfoView();

            MarchStartPositionType startPosType = MarchStartPositionType.POSITION_CITY;
            Coord startPosCoord = _mapVo.coord;
            // Both start values are replaced by the out arguments, so the march begins from
            // wherever MarchProxy reports for this team.
            App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out startPosType, out startPosCoord);
            App.ProxyMgr.CapitalWarProxy.RequestMarch(playerTeam.marchTeamId, startPosCoord.x, startPosCoord.y, startPosType, CapitalBuildingType.FORTRESS, _mapVo.GetCapitalFortressId());
        
            // Clearing the team makes CalcPathDone drop late path results and stops
            // OnMarchTeamRecv from recalculating until a team is selected again.
            playerTeam = null;
            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        }
    }

    private void OnSpectator()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        CapitalBuildingId bid = new CapitalBuildingId();
        bid.typ = _mapVo.GetCapitalType();
        bid.id = _mapVo.GetCapitalFortressId();
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarBattle, bid, null, null, GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
    }

    private void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ChatShareInfo shareInfo = new ChatShareInfo();
        // The coordinate is packed as x * 10000 + y, so (123, 456) is shared as "1230456".
        shareInfo.shareId = ((_mapVo.coord.x * 10000) + _mapVo.coord.y).ToString();
        shareInfo.shareDesc = string.Empty;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, shareInfo));
    }

    private void OnBookMarkClick()
    {
        if (_mapVo == null)
        {
            return;
        }
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Bookmark bm = BookmarkProxy.GenerateBookMark(_mapVo.coord);
        App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, bm }, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    private void RequestBuildingInfo()
    {
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            // The counter is reset only when a request is actually sent, so while the activity is
            // closed each heartbeat checks again.
            App.ProxyMgr.CapitalWarProxy.RequestBuildingSimpleInfo(CapitalBuildingType.FORTRESS, _mapVo.GetCapitalFortressId());
            deltaTime = 0f;
        }
    }

    private void OnHeartBeat(object param)
    {
        View.OnHeartBeat(param);
        ReqFortressInfo();
    }

    private void OnRecvFortressInfo(object param)
    {
        RpCapitalBuildingInfo info = param as RpCapitalBuildingInfo;
        // The event carries info for any building, so replies whose type or id do not match this
        // tile are ignored.
        if ((_mapVo.GetCapitalType() != info.bid.typ) || (_mapVo.GetCapitalFortressId() != info.bid.id))
        {
            return;
        }
        View.SetFortressInfo(info);
    }

    private void OnActivityUpdate(object param)
    {
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            // When the activity opens, the path and building info are requested again; when it
            // closes, the view switches to its closed-activity display.
            StartCalacPath();
            RequestBuildingInfo();
        }
        else
        {
            View.OnActivityClose();
        }
    } 

    private void ReqFortressInfo()
    {
        // The check runs before the elapsed time is added. With one heartbeat a second, the
        // counter goes 0, 1, ... 5 after a request, so the sixth heartbeat sends the next request,
        // about 6 s later.
        if (deltaTime >= maxReqTime)
        {
            RequestBuildingInfo();
        }
        deltaTime += RealTime.time - lastTime;
        lastTime = RealTime.time;
    }

    void OnBeforeRemove(object param)
    {
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        App.EventMgr.Post(EventId.CloseAllSubMenus);
        // Lowers the team menu, closes sub menus and turns click-to-close back on, undoing the
        // setup OnOpen and RaiseSelectTeam did.
        App.EventMgr.Post(EventId.EnableClickCloseAction,true);
    }

    void OnMarchTeamRecv(object param)
    {
        if(playerTeam != null)
        {
            // Team objects are looked up again by id after a team refresh, so playerTeam becomes
            // null if the team no longer exists.
            playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(playerTeam.marchTeamId);
        }
        // Only an idle team triggers a new path calculation here.
        if (playerTeam != null && playerTeam.status == MarchTeamStatus.TEAM_IDLE)
        {
            StartCalacPath();
        }
    }

    void RaiseSelectTeam()
    {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest req = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        req.needShowTween = true;
        req.getDefaultPositionHandler = ()=>
        {
            if (playerTeam != null)
            {
                return (int)playerTeam.position;
            }
            else
            {
                // -1 tells the team menu that no position is selected by default.
                return -1;
            }
        };
        // Calling an iterator method only creates the enumerator; the body that picks an available
        // team runs only when the menu steps through it.
        req.resumeHandler = ReturnToConsole();
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, req);
    }

    void OnMarchTeamSelect(object param)
    {
        Tupple<uint, bool> teamPos = param as Tupple<uint, bool>;
        // Item1 is the team position and Item2 whether a team is selected; deselecting clears the
        // team and the shown march time.
        if (teamPos.Item2 == false)
        {
            playerTeam = null;
            OnDisSelectMarchTeam();
            return;
        }
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(teamPos.Item1);
        if (playerTeam != null)
        {
            StartCalacPath();
        }
    }

    void OnDisSelectMarchTeam()
    {
        View.SetMarchTime(string.Empty);
    }

    System.Collections.IEnumerator ReturnToConsole()
    {
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    void StartCalacPath()
    {
        // Paths are calculated only when the feature is unlocked and the activity is open;
        // otherwise any march time shown stays as it was.
        if (!(App.ProxyMgr.CapitalWarProxy.IsUnlock && App.ProxyMgr.CapitalWarProxy.IsActivityOpen))
        {
            return;
        }

        Coord startPos = App.ProxyMgr.CityProxy.city.Coord();
        // The march starts from the player's city, unless the team is busy and stationed at an
        // alliance stronghold, in which case it starts from that march's destination.
        if (playerTeam != null && playerTeam.status != MarchTeamStatus.TEAM_IDLE)
        {
            bool isStronghold = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(playerTeam);
            if (isStronghold)
            {
                MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(playerTeam.marchTeamId);
                if (marchVO != null)
                {
                    startPos = marchVO.dst;
                }
            }
        }

        // The result comes back through CalcPathDone, which checks again that a team and the view
        // still exist.
        App.ProxyMgr.MapProxy.StartCalcNewPath(startPos, _mapVo.coord, CalcPathDone);
    }

    void CalcPathDone(List<Coord> coords, long slowDownCoordCount, string key)
    {
        if (playerTeam == null)
        {
            return;
        }
        if (View == null)
        {
            return;
        }
        Coord startPos;
        // If the team's start position cannot be found, the march time is blanked instead of being
        // computed.
        bool success = App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out startPos);
        if (success)
        {
            // The number of path coordinates is the distance, and the count of slowed coordinates
            // is passed along for the time calculation.
            View.SetMarchTime(App.ProxyMgr.MarchTeamProxy.GetMarchTime((long)coords.Count, slowDownCoordCount, playerTeam, MarchType.CAPITAL_MARCH, MarchSubType.PVP_MARCH, startPos.x, startPos.y, _mapVo.coord.x, _mapVo.coord.y));
        }
        else
        {
            View.SetMarchTime(string.Empty);
        }
    }
}
