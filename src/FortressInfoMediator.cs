/*
 * Backs the map info panel for one fortress tile: it wires attack, mass, defence and spectator
 * actions, keeps a selected march team, and shows the march time to the tile. Opening reads the
 * tile from the parameter array, requests war info at once and raises the march-team menu;
 * heartbeats then request war info again, throttled by accumulated real time. War-info replies,
 * team selection and team updates all feed StartCalacPath, whose asynchronous result CalcPathDone
 * turns into a time string only while a team is still selected.
 */
using proto_structs;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public class FortressInfoMediator : Mediator<FortressInfoView>
{
    private MapTileVO _mapVo;
    private float startTime;
    private float deltaTime;
    /// <summary>
    /// Minimum accumulated real-time seconds between war-info requests.
    /// </summary>
    private float maxReqTime = 5f;
    private string fortressId;
    /// <summary>
    /// Team used for march time and march requests; null means none is selected, and it is cleared
    /// after a march is sent.
    /// </summary>
    private MarchTeam playerTeam;

    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.HeartBeat, OnHeartBeat);
        AddListener(EventId.FortressWarInfoRecv, OnRecvFortressInfo);
        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelect);
        AddListener(EventId.CityInfoViewBeforeRemove, OnBeforeRemove);
        AddListener(EventId.MyMarchUpdated, OnMarchUpdate);
        AddListener(EventId.MarchTeamsReceived, OnMarchTeamRecv);

        View.hdlOnShareCoordClicked = OnShareCoordClicked;
        View.hdlBtnBookmarkClicked = OnBookMarkClick;
    }

    public override void OnOpen(object param)
    {
        // Disables click-to-close while the panel is open; OnBeforeRemove turns it back on.
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);

        object[] objs = param as object[];
        // The parameter must be an object array whose second element is the MapTileVO.
        _mapVo = (MapTileVO)objs[1];

        fortressId = _mapVo.GetStrongholdGDS().tile_id;

        View.attackHandle = OnAttack;
        View.massHandle = OnMass;
        View.defenseHandle = OnDefense;
        View.spectatorHandle = OnSpectator;

        View.InitData(_mapVo);
        View.SetFortressBaseInfo(fortressId);

        startTime = RealTime.time;
        // Starting the accumulator at the threshold makes the first ReqFortressInfo call send
        // immediately.
        deltaTime = maxReqTime;
        ReqFortressInfo();//请求战况
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();//获取出征队伍
        OnSuardMenu();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    private void OnAttack()
    {
        SendFFortressMarch();
    }

    void OnMass()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        // The info view closes before the check, so it is gone even if the team cannot march.
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
            App.GUIMgr.OpenDialog(GUIDialogId.MassTimeSelect, new Tupple<Coord, string>(_mapVo.coord, playerTeam.marchTeamId));
    }

    void OnDefense()
    {
        SendFFortressMarch();
    }

    private void SendFFortressMarch()
    {
        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(playerTeam))
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            MarchStartPositionType startType = MarchStartPositionType.POSITION_CITY;
            Coord startCoord = _mapVo.coord;
            // The initial values are replaced, since the call must assign both out arguments.
            App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out startType, out startCoord);
            App.ProxyMgr.MarchProxy.RequestFFortressMarch(fortressId, playerTeam.marchTeamId, startCoord, startType);
            // Clearing the team makes later path results ignore it until a new team is chosen.
            playerTeam = null;
            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        }
    }

    void OnSpectator()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.FortressBattleDialog, fortressId, null, null, GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
    }

    void OnHeartBeat(object param)
    {
        View.OnHeartBeat(param);
        ReqFortressInfo();
    }

    void OnRecvFortressInfo(object param)
    {
        RpFrontierFortressWarfareInfo totalPatch = param as RpFrontierFortressWarfareInfo;
        // Only the first fortress in the reply is considered, and the view updates only if its
        // position is this tile.
        if (totalPatch != null)
        {
            if (totalPatch.frontierFortress.Count > 0)
            {
                FrontierFortress frontier = totalPatch.frontierFortress[0];
                if (new Coord(frontier.ffPos.x, frontier.ffPos.y).Equals(_mapVo.coord))
                {
                    View.SetFortressInfo(frontier);
                }
                //如果这个时候选择了队伍，则计算行军时间
                if (playerTeam != null)
                {
                    // Path recalculation runs for any reply with at least one fortress, whether or
                    // not its position matched.
                    StartCalacPath();
                }
            }
        }
    }

    void ReqFortressInfo()
    {
        // The check runs before the elapsed time is added, so requests lag by one call: with a
        // call every 2 seconds, the open call sends and resets to 0, the total then reads 2, 4 and
        // 6, and the call at 8 seconds sends, so requests go out every 8 seconds.
        if (deltaTime >= maxReqTime)
        {
            if (!string.IsNullOrEmpty(fortressId) && _mapVo != null ) 
            {
                // War info is requested by map block, so the tile is converted to the block
                // holding it.
                uint blockId = MapBlockData.TileCoord2BlockId(_mapVo.coord.x, _mapVo.coord.y);
                List<uint> blocks = new List<uint>();
                blocks.Add(blockId);
                App.ProxyMgr.BorderFortressProxy.ReqWarInfo(blocks, false, null, null);
            }
            deltaTime = 0;
        }
        deltaTime += (RealTime.time - startTime);
        startTime = RealTime.time;
    }

    void OnBeforeRemove(object param)
    {
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu);
        App.EventMgr.Post(EventId.CloseAllSubMenus);
        App.EventMgr.Post(EventId.EnableClickCloseAction, true);
    }

    void OnMarchUpdate(object param)
    {
        View.UpdateSelf();
    }

    private void OnMarchTeamRecv(object param)
    {
        if (playerTeam != null)
        {
            // Re-reads the team by id so its status reflects the newly received teams.
            playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(playerTeam.marchTeamId);
        }
        // 如果队伍改变了状态不是空闲，则不计算路径
        if (playerTeam != null && playerTeam.status == MarchTeamStatus.TEAM_IDLE)
        {
            StartCalacPath();
        }
    }

    void OnSuardMenu()
    {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest req = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        req.needShowTween = true;
        // Tells the menu which slot to highlight, or -1 when no team is selected.
        req.getDefaultPositionHandler = () =>
        {
            if (playerTeam != null)
                return (int)playerTeam.position;
            return -1;
        };
        // Calling an iterator method runs none of its body, so the team lookup in ReturnToConsole
        // happens only when the menu iterates the handler.
        req.resumeHandler = ReturnToConsole();
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, req);
    }

    void OnMarchTeamSelect(object param)
    {
        Tupple<uint, bool> values = param as Tupple<uint, bool>;
        // Item1 is the team position and Item2 whether it is now selected.
        if (values.Item2 == false)
        {
            playerTeam = null;//选中的队伍变了；
            OnDisSelectMarchTeam();
        }
        else
        {
            playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(values.Item1);
            if (playerTeam != null)
            {
                // 队伍改变，计算路径
                StartCalacPath();
            }
        }
    }

    void OnDisSelectMarchTeam()
    {
        View.SetMarchTime(string.Empty);
    }

    IEnumerator ReturnToConsole()
    {
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    void StartCalacPath()
    {
        if (CheckLevel())
        {
            Coord srcCoord = App.ProxyMgr.CityProxy.city.Coord();
            // The path starts at the city unless the team is out and stationed at a stronghold
            // with a known march, in which case it starts at that march's destination.
            if (playerTeam != null && playerTeam.status != MarchTeamStatus.TEAM_IDLE)
            {
                bool isAtStation = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(playerTeam);
                if (isAtStation)
                {
                    MarchVO playerMarch = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(playerTeam.marchTeamId);
                    if (playerMarch != null)
                    {
                        srcCoord = playerMarch.dst;
                    }
                }
            }
            App.ProxyMgr.MapProxy.StartCalcNewPath(srcCoord, _mapVo.coord, CalcPathDone);
        }
    }

    void CalcPathDone(List<Coord> coords, long slowDownCoordCount, string key)
    {
        // Path results arrive later, so the team or view may be gone by then.
        if (playerTeam == null)
            return;

        if (View == null)
            return;

        Coord startCoord;
        if (App.ProxyMgr.MarchProxy.GetMarchStartInfo(playerTeam, out startCoord))
        {
            // The time depends on path length, the count of slowed tiles, the team, and the start
            // and target coordinates.
            View.SetMarchTime(App.ProxyMgr.MarchTeamProxy.GetMarchTime(coords.Count, slowDownCoordCount, playerTeam, MarchType.CITY_WAR_MARCH, MarchSubType.PVP_MARCH, 
                startCoord.x, startCoord.y, _mapVo.coord.x, _mapVo.coord.y));
        }
        else
        {
            // Clears the time when the start cannot be determined.
            View.SetMarchTime(string.Empty);
        }
    }

    bool CheckLevel()
    {
        if (GDSKit.parameter.HasInstance("fortress_level_limit"))
        {
            // The parameter value is converted to a 32-bit integer; a missing entry means no level
            // limit.
            long level_limit = Convert.ToInt32(GDSKit.parameter.GetInstance("fortress_level_limit").parameter_value);
            return App.ProxyMgr.PlayerProxy.player.level >= level_limit;
        }
        return true;
    }


    private void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ChatShareInfo msg = new ChatShareInfo();
        // Packs the coordinates as x * 10000 + y: x 123 and y 45 give 1230045.
        msg.shareId = (_mapVo.coord.x * 10000 + _mapVo.coord.y).ToString();
        msg.shareDesc = string.Empty;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, msg));
    }

    private void OnBookMarkClick()
    {
        if (_mapVo == null)
            return;
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Bookmark bookMark = BookmarkProxy.GenerateBookMark(_mapVo.coord);
        // The edit dialog takes its mode and bookmark as a two-element array.
        object param = new object[2] { BookmarkProxy.BookMarkEditMode.Create, bookMark };
        App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, param, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }
}
