/*
 * Drives the info panel for the capital tile on the map. On open it reads the tile from the second
 * element of the parameter array, picks an available march team, raises the team nav menu and
 * requests the main capital building's info. Each heartbeat re-requests that info once at least
 * five seconds of real time have passed. Each reply is passed to the view, and its defending camp
 * is copied into the capital war proxy. Team selection, march team updates and activity changes
 * start a new path calculation, and its callback turns the path into a march time on the view. The
 * view's buttons are wired here to close the panel and then open dialogs or send a march.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CapitalInfoMediator : Mediator<CapitalInfoView>
{
    private MapTileVO _mapVo;
    private proto_structs.MarchTeam playerTeam;
    private proto_structs.RpCapitalBuildingInfo mCapitalBuildingInfo;

    /// <summary>
    /// Real-time stamp of the previous heartbeat, used to add the elapsed time to deltaTime.
    /// </summary>
    private float lastTime;
    /// <summary>
    /// Seconds counted since the last building info request; RequestBuildingInfo resets it to 0.
    /// </summary>
    private float deltaTime;
    /// <summary>
    /// Minimum number of seconds between heartbeat-driven building info requests.
    /// </summary>
    float maxReqTime = 5;

    //______________________________________________________________________
    //  Constructor
    //

    public CapitalInfoMediator()
    {

    }

    //______________________________________________________________________
    //  Register
    //

    public override void OnRegister()
    {
        base.OnRegister();

        // Heartbeats both refresh the view's countdowns and drive the throttled polling in
        // ReqFortressInfo.
        AddListener(EventId.HeartBeat, OnHeartBeat);
        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelect);
        AddListener(EventId.CityInfoViewBeforeRemove, OnBeforeRemove);
        AddListener(EventId.MarchTeamsReceived, OnMarchTeamRecv);
        AddListener(EventId.OnCapitalBuildingSimpleUpdate, OnRecvFortressInfo);
        AddListener(EventId.OnCapitalActivityUpdate,OnActivityUpdate);

        // Only these view callbacks are assigned here; the view checks the two share and bookmark
        // handlers for null before calling them.
        View.hdlOnShareCoordClicked = OnShareCoordClicked;
        View.hdlBtnBookmarkClicked = OnBookMarkClick;

        View.skillHandler = OnSkill;
        View.officeHandler = OnOffice;

        // Attack and defense both send the same march; the view chooses which of the two callbacks
        // goes on its march button from the building's camp.
        View.attackHandle = SendFFortressMarch;
        View.massHandle = OnMass;
        View.defenseHandle = SendFFortressMarch;
        View.spectatorHandle = OnSpectator;
    }

    //______________________________________________________________________
    //  Open
    //

    public override void OnOpen(object param)
    {
        //lock the click to close screen popup
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);

        // The parameter must be an object array with the tile at index 1; no other element is
        // read.
        object[] args = (object[])param;
        _mapVo = (MapTileVO)args[1];
        View.InitData(_mapVo);

        lastTime = RealTime.time;
        // The request at the end of OnOpen resets this to 0, so the first heartbeat-driven request
        // waits the full five seconds.
        deltaTime = maxReqTime;
        // The nav menu's default position and every march time use this team until the user picks
        // another one.
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        RaiseSelectTeam();
        // Only computes a path while the activity is open; StartCalacPath also returns early
        // unless the capital war is unlocked.
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            StartCalacPath();
        }
        RequestBuildingInfo();
    }

    private void OnMass()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        // Opens the mass time dialog with the tile coordinate and team id, but only when
        // CanMarchWithConfirmation accepts the current team.
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.MassTimeSelect, new Tupple<Coord, string>(_mapVo.coord, playerTeam.marchTeamId));
        }
    }

    private void OnSkill()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        // Passes the last stored building reply, which is still null if no reply has arrived yet.
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalSkillUse, mCapitalBuildingInfo);
    }

    private void OnOffice()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.CapitalPosition);
    }

    private void SendFFortressMarch()
    {
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();

            // Both values are out arguments, so GetMarchStartInfo must assign them and these
            // initial values are always replaced.
            proto_structs.MarchStartPositionType marchType = proto_structs.MarchStartPositionType.POSITION_CITY;
            Coord takeOutPos = _mapVo.coord;
            App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out marchType, out takeOutPos);
            // Targets the main capital building at index 0, the same building that
            // RequestBuildingInfo polls.
            App.ProxyMgr.CapitalWarProxy.RequestMarch(
                playerTeam.marchTeamId, takeOutPos.x, takeOutPos.y, marchType, proto_structs.CapitalBuildingType.MAIN, 0);
            // Clearing the team makes CalcPathDone ignore later path results, and the nav menu's
            // default position becomes -1 until a new team is picked.
            playerTeam = null;

            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        }
    }

    private void OnSpectator()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        // The spectate dialog identifies the building by the fortress id and capital type read
        // from the tile.
        proto_structs.CapitalBuildingId instance = new proto_structs.CapitalBuildingId();
        instance.id = _mapVo.GetCapitalFortressId();
        instance.typ = _mapVo.GetCapitalType();

        App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarBattle, instance, null, null, GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
    }

    private void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        proto_structs.ChatShareInfo instance = new proto_structs.ChatShareInfo();

        // The coordinate is packed as x*10000+y; for example, x 512 and y 37 give "5120037".
        instance.shareId = (_mapVo.coord.x * 10000 + _mapVo.coord.y).ToString();
        instance.shareDesc = string.Empty;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<proto_structs.ChatMsgType, proto_structs.ChatShareInfo>
            (proto_structs.ChatMsgType.SHARE_COORD, instance));
    }

    private void OnBookMarkClick()
    {
        if (_mapVo == null) return;

        App.GUIMgr.MainChrome.CloseCityInfoView();
        proto_structs.Bookmark book = BookmarkProxy.GenerateBookMark(_mapVo.coord);

        // The bookmark edit dialog receives a two-element array: the Create mode and the bookmark
        // generated for the tile.
        App.GUIMgr.OpenDialog(
            GUIDialogId.BookmarkEdit,
            new object[2] {
                BookmarkProxy.BookMarkEditMode.Create, 
                book },
            null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    //______________________________________________________________________
    //  Data
    //

    private void RequestBuildingInfo()
    {
        App.ProxyMgr.CapitalWarProxy.RequestBuildingSimpleInfo(proto_structs.CapitalBuildingType.MAIN, 0);
        // Restarts the wait that ReqFortressInfo compares against maxReqTime.
        deltaTime = 0;
    }

    private void OnHeartBeat(object param)
    {
        View.OnHeartBeat(param);
        ReqFortressInfo();
    }

    void OnRecvFortressInfo(object param)
    {
        // The reply is stored before the type check, so the skill dialog gets the latest reply
        // even when the view ignores it.
        mCapitalBuildingInfo = param as proto_structs.RpCapitalBuildingInfo;
        if (_mapVo.GetCapitalType() != mCapitalBuildingInfo.bid.typ)
            return;

        View.SetFortressInfo(mCapitalBuildingInfo);
        // Publishes the defending camp of each matching reply on the capital war proxy.
        App.ProxyMgr.CapitalWarProxy.capital_occ_camp = mCapitalBuildingInfo.defCamp;
    }

    void OnActivityUpdate(object param)
    {
        if (App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            StartCalacPath();
        }
        else
        {
            // When the activity closes, only the menu is rebuilt, which leaves the office item as
            // its single entry.
            View.OnActivityClose();
        }
    }

    void ReqFortressInfo()
    {
        // The check runs before the elapsed time is added. With one-second heartbeats the counter
        // reaches 5 after five beats, and the request goes out on the following beat. The time
        // since the previous beat is then added to the freshly reset 0.
        if (deltaTime >= maxReqTime)
        {
            RequestBuildingInfo();
        }
        deltaTime += RealTime.time - lastTime;
        lastTime = RealTime.time;
    }

    //______________________________________________________________________
    //  Event Handler
    //

    private void OnBeforeRemove(object param)
    {
        //restore the  console menu
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        App.EventMgr.Post(EventId.CloseAllSubMenus);
        // Re-enables the click-to-close behaviour that OnOpen turned off.
        App.EventMgr.Post(EventId.EnableClickCloseAction, true);
    }

    void OnMarchTeamRecv(object param)
    {
        if (playerTeam != null)
        {
            // Re-reads the team by id so its status reflects the newly received teams; the result
            // may be null, which the next check handles.
            playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(playerTeam.marchTeamId);
        }

        // Only an idle team triggers a new march time calculation here.
        if (playerTeam != null && playerTeam.status == proto_structs.MarchTeamStatus.TEAM_IDLE)
        {
            StartCalacPath();
        }
    }

    private void RaiseSelectTeam()
    {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest request = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        request.needShowTween = true;
        request.getDefaultPositionHandler = delegate()
        {
            // The nav menu asks for the slot to highlight, which is -1 when no team is held.
            return playerTeam != null ? (int)playerTeam.position : -1;
        };
        // Calling an iterator method only creates the enumerator; the team is re-picked when
        // whoever holds resumeHandler iterates it.
        request.resumeHandler = ReturnToConsole();

        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, request);
    }

    private void OnMarchTeamSelect(object param)
    {
        // Item1 is the team slot position passed to GetTeamAtPos, and Item2 tells whether the slot
        // was selected or deselected.
        Tupple<uint, bool> res = param as Tupple<uint, bool>;
        // Selected = false
        if (!res.Item2)
        {
            playerTeam = null;
            OnDisSelectMarchTeam();
            return;
        }
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(res.Item1);
        if (playerTeam != null)
        {
            StartCalacPath();
        }
    }

    private void OnDisSelectMarchTeam()
    {
        // A negative time makes the view clear the march time text on the march and mass items.
        View.SetMarchTime(-1);
    }

    IEnumerator ReturnToConsole()
    {
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    private void StartCalacPath()
    {
        // No path is calculated unless the capital war is unlocked and the activity is open.
        if (!App.ProxyMgr.CapitalWarProxy.IsUnlock || !App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
        {
            return;
        }

        // By default the path starts at the player's city. A team that is not idle and is
        // stationed at an alliance stronghold starts instead from the destination of its current
        // march, when such a march is found.
        Coord srcCoord = App.ProxyMgr.CityProxy.city.Coord();
        if (playerTeam != null && playerTeam.status != proto_structs.MarchTeamStatus.TEAM_IDLE)
        {
            bool isStationStrongHold = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(playerTeam);

            if (isStationStrongHold)
            {
                MarchVO marchVo = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(playerTeam.marchTeamId);
                if (marchVo != null)
                {
                    srcCoord = marchVo.dst;
                }
            }
        }
        // CalcPathDone is handed to the map proxy as the callback for the finished path.
        App.ProxyMgr.MapProxy.StartCalcNewPath(srcCoord, _mapVo.coord, CalcPathDone);
    }

    private void CalcPathDone(List<Coord> coords, long slowDownCoordCount, string key)
    {
        // The team may have been cleared by a sent march or a deselect, and the view may be gone
        // by the time the path arrives.
        if (playerTeam == null) return;
        if (View == null) return;

        Coord takeOutPos;
        // This overload reports whether a start position exists; without one, the march time is
        // cleared with -1.
        if (App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out takeOutPos))
        {
            // The path length in tiles and its count of slowed tiles feed the march time, which is
            // computed as a capital PvP march from the start position to the tile.
            View.SetMarchTime(App.ProxyMgr.MarchTeamProxy.GetMarchTimeSecond(
                coords.Count,
                slowDownCoordCount,
                playerTeam,
                proto_structs.MarchType.CAPITAL_MARCH,
                proto_structs.MarchSubType.PVP_MARCH,
                takeOutPos.x, takeOutPos.y,
                _mapVo.coord.x, _mapVo.coord.y,
                false));

        }
        else
        {
            View.SetMarchTime(-1);
        }
    }
}
