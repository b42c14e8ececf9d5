/*
 * Runs the map popup for an alliance territory tile. It builds the tile's context menu, keeps
 * march-time text on the menu items current, and turns menu clicks into march, spy, recall, mass
 * and dialog requests. OnRegister wires the event listeners and view callbacks. OnOpen reads the
 * tile, picks which territory record to show, fills the view, builds the menu and raises the march
 * team nav menu. Selecting a team starts a path calculation whose length is cached in disCount and
 * reused for later march-time estimates, while map, territory and spy-cost events refresh the
 * cached record, the view and the spy item.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using proto_structs;

public class MapTerritoryMediator : Mediator<MapTerritoryView>
{
    /// <summary>
    /// Path length in coordinates from the march source to c, set by OnCalcPathDone; -1 means no
    /// path has been calculated yet, which makes StartCalcPath request one and makes JoinMassClick
    /// skip its lateness check.
    /// </summary>
    private int disCount = -1;
    /// <summary>
    /// Map coordinate of the territory this popup shows; it is the target of every march, spy,
    /// share, bookmark and spectate call.
    /// </summary>
    private Coord c;
    /// <summary>
    /// Team used for marches; null when no team is selected, and reset to null after a march or
    /// delete request is sent.
    /// </summary>
    private proto_structs.MarchTeam _playerTeam;
    /// <summary>
    /// Id of a mass march to join; stays empty unless OnOpen receives a fourth parameter, and it
    /// gates both the Join Mass item and opening the nav menu over an occupied station.
    /// </summary>
    private string mMassMarchId = string.Empty;
    /// <summary>
    /// Territory record shown in the view; for the player's own alliance it is replaced by the
    /// alliance proxy's copy whenever that copy exists.
    /// </summary>
    private AllianceTerritory territoryData;
    private MapAllianceTerritory mapTerritoryData;//api v8.4  增加联盟标签
    /// <summary>
    /// Slowdown coordinate count reported with the path; passed together with disCount to every
    /// march-time call.
    /// </summary>
    private long slowDownDisCount;
    /// <summary>
    /// Menu items kept so SetMarchTime can rewrite their descriptions once a path is known; each
    /// stays null until GetCityInfoMenus creates it, and SetMarchTime skips null items.
    /// </summary>
    private CityInfoMenu.CityInfoMenuItemInfo mAttackMenuInfo;
    private CityInfoMenu.CityInfoMenuItemInfo mStationMenuInfo;
    private CityInfoMenu.CityInfoMenuItemInfo mMassMenuInfo;
    private CityInfoMenu.CityInfoMenuItemInfo _createMassMenuItem;
    /// <summary>
    /// Kept so OnRpSpyCost can update the cost shown after the spy cost event arrives.
    /// </summary>
    private CityInfoMenu.CityInfoMenuItemInfo _spyMenuInfo;//侦察菜单
    
    /// <summary>
    /// Spy cost from the march proxy; -1 until GetCityInfoMenus runs, and only a positive value is
    /// written onto the menu item.
    /// </summary>
    private int spyCost = -1;

    public MapTerritoryMediator()
    {
        
    }
    
    /// <summary>
    /// Subscribes to the events this popup reacts to and hands the view its button callbacks.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener( EventId.MarchTeamSelected, OnMarchTeamSelected);   
        AddListener( EventId.CityInfoViewBeforeRemove, BeforRemove);
        AddListener( EventId.HeartBeat, OnHeartBeat);        
        AddListener( EventId.MapDataReceived, OnMapDataUpdate); 
        AddListener( EventId.TerritoryDataUpdate, OnAllianceTerrListUpdate);    
        AddListener( EventId.SpyCostGot, OnRpSpyCost);//侦察花费        
       
        
        View.shareHandler = OnShareCoordClicked;
        
        // The bookmark is generated from c at click time, so it follows the coordinate set by the
        // most recent OnOpen; the popup closes before the editor opens in Create mode.
        View.hdlBookMarkClicked = delegate() {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            Bookmark bookmark = BookmarkProxy.GenerateBookMark(c);
            App.GUIMgr.OpenDialog(
                GUIDialogId.BookmarkEdit, new object[]{BookmarkProxy.BookMarkEditMode.Create, bookmark}, null, null,
                GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        };
        
        View.hdlClickViewArmy = ViewArmy;
        View.hdlClickViewArmyPool = OnClickViewArmyPool;
    }
    
    /// <summary>
    /// param must be an object[] whose index 1 is the Coord and index 2 the MapAllianceTerritory,
    /// with an optional mass march id at index 3; index 0 is not read here.
    /// </summary>
    public override void OnOpen(object param)
    {
        base.OnOpen(param);      
        
        var pa = (object[])param;
        c = (Coord)pa[1];
        mapTerritoryData = (MapAllianceTerritory)pa[2];//api v8.4  增加联盟标签
        territoryData = mapTerritoryData.terr;
        // Territory data must be settled before SetData and GetCityInfoMenus, because the menu
        // depends on ownership and station state; the map copy stays when the alliance proxy has
        // no record.
        if (App.ProxyMgr.AllianceProxy.IsSameAlliance(territoryData.aid))
        {
            AllianceTerritory tempData = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(territoryData.id);
            if (tempData != null)
            {
                territoryData = tempData;//同联盟要取盟内数据
            }
        }
        if (pa.Length >= 4)
        {
            mMassMarchId = (string)pa[3];
        }
        // Click-to-close stays disabled while the popup is open; BeforRemove turns it back on.
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);
        // Preselecting an available team gives SetMarchTime and the nav menu's default position a
        // team before the user picks one.
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        View.SetData(territoryData, mapTerritoryData.allianceTag);
        View.RefreshMenu(GetCityInfoMenus());
        View.RefreshArmyInfo();

        // Runs last, after the menu items exist, because team selection from the nav menu leads to
        // SetMarchTime updating those items.
        OpenSquadMenu();
    }
    
    public override void OnOpened()
    {
        base.OnOpened();
    }

    public override void OnBeforeRemove()
    {
        base.OnBeforeRemove();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }
    
    /// <summary>
    /// The payload is a Tupple of the team position and whether that team was selected or
    /// deselected.
    /// </summary>
    void OnMarchTeamSelected(object param)
    {
        var p = param as Tupple<uint, bool>;
        OnSelectTeam(p.Item1, p.Item2);
    }
    
    /// <summary>
    /// Raises the march team nav menu unless a team already holds the station and no mass march id
    /// was given.
    /// </summary>
    private void OpenSquadMenu()
    {
        if (App.ProxyMgr.AllianceTerritoryProxy.HasMarchTeamStation(territoryData) //目标已经有队伍站桩
            && string.IsNullOrEmpty(mMassMarchId))//Hack  左下角的数字队列不要打开了
        {
            return;//目前无法Nav到已有队伍的站桩队列  这个需要将队伍改为攻击
        }
        var req = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        req.needShowTween = true;
        // The nav menu starts at the current team's position, or -1 when no team is held.
        req.getDefaultPositionHandler = delegate { 
            if (_playerTeam != null)
            {
                return (int)_playerTeam.position;
            }
            return -1;
        };
        // Calling an iterator method only creates the enumerator; the body that re-reads the
        // available team runs when the receiver steps it.
        req.resumeHandler = this.Return2Console();
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, req);
    }

    IEnumerator Return2Console()
    {
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();        
        yield break;
    }
    
    private void OnClearSelectTeam()
    {
        _playerTeam = null;
    }
    
    /// <summary>
    /// Deselecting clears the team and stops; selecting looks up the team at that position and then
    /// computes a path or a march time.
    /// </summary>
    private void OnSelectTeam(uint pos, bool isSelected)
    {
        if (!isSelected)
        {
            _playerTeam = null;
            OnClearSelectTeam();
            return;
        }
        else
        {
            _playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(pos, null );
        }
        StartCalcPath();
    }
    
    /// <summary>
    /// A path is requested only while disCount is -1, with the result delivered to OnCalcPathDone;
    /// after that the cached distance is reused whichever team is then selected.
    /// </summary>
    private void StartCalcPath()
    {
        if(disCount < 0)
            App.ProxyMgr.MapProxy.StartCalcNewPath( GetMarchSrcCoord(), c, OnCalcPathDone );
        else
            SetMarchTime();
           
    }

    /// <summary>
    /// The march starts from the player's city unless the team is busy, counted as stationed at a
    /// stronghold, and has a march on record; then it starts from that march's destination.
    /// </summary>
    Coord GetMarchSrcCoord()
    {
        var src = App.ProxyMgr.CityProxy.city.Coord();
        if (_playerTeam != null 
            && _playerTeam.status != proto_structs.MarchTeamStatus.TEAM_IDLE)
        {
            if (App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(_playerTeam))
            {
                MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(_playerTeam.marchTeamId);
                if (marchVO != null)
                    src = marchVO.dst;
            }
        }
        return src;
    }
    
    /// <summary>
    /// Stores the path length as its coordinate count, so a 12-coordinate path gives disCount 12,
    /// then refreshes the menu texts.
    /// </summary>
    private void OnCalcPathDone(List<Coord> coords, long slowDownCoordCount, string key)    
    {
        disCount = coords.Count;
        slowDownDisCount = slowDownCoordCount;
        SetMarchTime();
    }
    
    /// <summary>
    /// Nothing changes when no team is held or the target station is already occupied; a busy team
    /// that is not stationed at a stronghold blanks the view's march time instead.
    /// </summary>
    private void SetMarchTime()
    {
        if (_playerTeam == null )
            return;
        if (App.ProxyMgr.AllianceTerritoryProxy.HasMarchTeamStation(territoryData)) //目标已经有队伍站桩
            return;

        bool isStrongHoldStation = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(_playerTeam);
        if ( _playerTeam.status != proto_structs.MarchTeamStatus.TEAM_IDLE && !isStrongHoldStation)
        {
            View.SetMarchTime(string.Empty);
            return;            
        }

        string stototal = string.Empty;
        string totaltotal = string.Empty;
        var src = GetMarchSrcCoord();
        // With no path yet, stototal stays empty, so the station, attack and create-mass items get
        // an empty description.
        if (disCount >= 0)
        {
            stototal = DI18n.T("common.march_time") + App.ProxyMgr.MarchTeamProxy.GetMarchTime(disCount, slowDownDisCount, _playerTeam,  MarchType.ALLIANCE_TERRITORY_MARCH, MarchSubType.PVP_MARCH,
                                                        src.x, src.y, c.x, c.y, true );
        }

        if (mStationMenuInfo != null)
        {
            mStationMenuInfo.menuDesc = stototal;
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(mStationMenuInfo);
        }

        // The join-mass item gets its own estimate using the slave mass march subtype, while the
        // other items share the PVP estimate.
        if (mMassMenuInfo != null)
        {
            totaltotal = DI18n.T("common.march_time") + App.ProxyMgr.MarchTeamProxy.GetMarchTime(disCount, slowDownDisCount, _playerTeam,  MarchType.ALLIANCE_TERRITORY_MARCH, MarchSubType.SLAVE_MASS_MARCH,
                                                        src.x, src.y, c.x, c.y, true );

            mMassMenuInfo.menuDesc = totaltotal;
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(mMassMenuInfo);
        }

        if (mAttackMenuInfo != null)
        {
            mAttackMenuInfo.menuDesc = stototal;
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(mAttackMenuInfo);
        }

        if (_createMassMenuItem != null)
        {
            _createMassMenuItem.menuDesc = stototal;
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(_createMassMenuItem);
        }
    }
    
    /// <summary>
    /// Returns an empty list when there is no territory record; otherwise the player's own alliance
    /// and other alliances get different menu sets.
    /// </summary>
    private List<CityInfoMenu.CityInfoMenuItemInfo> GetCityInfoMenus()
    {        
        var isBattle = App.ProxyMgr.MarchProxy.IsInBattle(c);
        var menus = new List<CityInfoMenu.CityInfoMenuItemInfo>();
        if (territoryData == null) return menus;
        string m_alliance = territoryData.aid;
        string my_alliance = App.ProxyMgr.PlayerProxy.player.allianceId;
        var m_type = territoryData.type;
        GDSKit.alliance_building mGds = GDSKit.alliance_building.GetInstance(territoryData.type);
        var garrison_limit = mGds.garrison_limit;
        var isStongHoldType = App.ProxyMgr.AllianceTerritoryProxy.IsStrongHoldType(territoryData.type);

        // Requiring a non-empty own alliance id keeps a player without an alliance from matching a
        // territory whose alliance id is also empty.
        if (m_alliance.Equals(my_alliance) && !string.IsNullOrEmpty(my_alliance))
        {
            menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.info", "icon_btn_info",
                                                            string.Empty, this.ViewInfo, null));

            bool hasStationMarchTeam = App.ProxyMgr.AllianceTerritoryProxy.HasMarchTeamStation(territoryData);
            // A free station offers a station item, with the stronghold label for stronghold
            // types; an occupied one offers recall, enabled only outside battle and when the
            // stationed team is encamped.
            if (!hasStationMarchTeam)
            {
                string streTxt = isStongHoldType ? "button.stronghold_station" : "button.station";
                
                mStationMenuInfo = new CityInfoMenu.CityInfoMenuItemInfo(streTxt,
                                                                         "icon_btn_stationArmy",
                                                                         string.Empty, this.MarchForStation, null);

                menus.Add(mStationMenuInfo);
            }
            //2015.10站桩召回
            else
            {
                string tStationMarchTeamId = App.ProxyMgr.AllianceTerritoryProxy.GetStationMarchTeam(territoryData);
                bool hasBackMarchTeam = App.ProxyMgr.AllianceTerritoryProxy.IsMarchTeamEncamp(territoryData, tStationMarchTeamId);
                mStationMenuInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.recall",
                                                                         "icon_btn_recall",
                                                                         string.Empty, this.BackToCity, null, !isBattle && hasBackMarchTeam);//观战没有召回
  				menus.Add(mStationMenuInfo);  
            }

            if (isBattle)
            {
                menus.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                    "button.spectator","icon_btn_spectator",null,OnWatchBattleClicked));
            }
            if (territoryData.stronghold != null && isStongHoldType)
            {
                var finishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(territoryData,mGds);
                var capCount = App.ProxyMgr.AllianceTerritoryProxy.CountTotalStrongHoldArmyNum(territoryData.stronghold);
                var strongHoldLimit = App.ProxyMgr.AllianceTerritoryProxy.GetStrongHoldGarrisonArmLimit();
                // The transport item is enabled only while the stronghold's total army stays below
                // the garrison limit; for example 50 troops against a limit of 50 disables it.
                var strongHoldCapLeft = capCount < strongHoldLimit;
                var hasMassMarch = !string.IsNullOrEmpty(mMassMarchId);
                if (finishConstruction)
                {
                    menus.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.send_troop", "icon_btn_transport", string.Empty,this.TransportArmyClick, null,strongHoldCapLeft));//后端校验建造中不可派驻
                }
                // Joining a mass requires finished construction and a mass march id passed to
                // OnOpen.
                if (finishConstruction && hasMassMarch)
                {
                    mMassMenuInfo = new CityInfoMenu.CityInfoMenuItemInfo("button.JoinMass", "icon_btn_joinmass",null, this.JoinMassClick, null);
                    menus.Add(mMassMenuInfo);
                }
            }
            
            // The info button is always first in this branch, so with five or more items it is the
            // one dropped; for example info, recall, spectate, transport and join mass leave four.
            if(menus.Count >= 5)
                menus.RemoveAt(0);
        }
        else
        {
            bool canSpy = false;
            string spyAt = App.ProxyMgr.MarchProxy.AbleToSpy(territoryData.x, territoryData.y); //侦探间的cd是不分目标的
            // Spying is enabled only when AbleToSpy returns an empty string; any returned text
            // becomes the item's hint.
            canSpy = string.IsNullOrEmpty(spyAt);

            string unablSpy = App.ProxyMgr.MarchProxy.AbleToSpy(territoryData.x, territoryData.y); //侦察目标有城防即加载失败
            canSpy = string.IsNullOrEmpty(unablSpy);

            spyCost = App.ProxyMgr.MarchProxy.GetSpyCost(territoryData.x,territoryData.y); //侦查费用
            var _spyInfo = new CityInfoMenu.CityInfoMenuItemInfo(
                "button.spy", "icon_btn_spectator", string.Empty, this.Spy, null, canSpy);
            if (!canSpy)
            {
                _spyInfo.hint = unablSpy;
            }   
            if (spyCost > 0)
            {
                _spyInfo.costValue = spyCost;
            }             
            _spyMenuInfo = _spyInfo;
            menus.Add(_spyInfo);
            
            mAttackMenuInfo = new CityInfoMenu.CityInfoMenuItemInfo(
                "button.attack", "icon_btn_attack", string.Empty, this.Attack, null);
            menus.Add(mAttackMenuInfo);    
            if (isBattle)
            {
                menus.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                    "button.spectator","icon_btn_spectator",null,OnWatchBattleClicked) );
            }

            // Creating a mass is offered only when the player belongs to an alliance.
            if ( App.ProxyMgr.AllianceProxy.HasAlliance())
            {
                _createMassMenuItem = new CityInfoMenu.CityInfoMenuItemInfo(
                    "button.mass", "icon_btn_massatk", null, this.OnMassClicked, null);
                menus.Add(_createMassMenuItem);
            }

        }
        return menus;
    }
    
    /// <summary>
    /// After the march check, an idle team departs from the city; any other team departs from its
    /// stronghold march destination, or from the city when no march is found.
    /// </summary>
    private void Attack()
    {
        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(_playerTeam))
            return;
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            var posType = MarchStartPositionType.POSITION_CITY;
            var pos = c;
            if (_playerTeam.status == proto_structs.MarchTeamStatus.TEAM_IDLE)
            {//从城市出发
                posType = MarchStartPositionType.POSITION_CITY;
                pos = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);                 
            }
            else
            {//从驻地出发
                posType = MarchStartPositionType.POSITION_ALLIANCE_STRONGHOLD;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(_playerTeam.marchTeamId);
                if (march == null) pos = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);                 
                else pos = march.dst;
            }
            
            // The callback shows a toaster naming the building type; the team is cleared and the
            // nav menu lowered right after the request, without waiting for it.
            App.ProxyMgr.MarchProxy.CreatAllianceTerritoryMarch(pos, c, _playerTeam.marchTeamId,posType, () => {
                Dictionary<string, object> i18nDic = new Dictionary<string, object>();
                i18nDic.Add("alliance_building_name", AllianceTerritoryProxy.GetAllianceBuildingName(territoryData.type));
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.alliance_building.send", i18nDic));
            });
            _playerTeam = null;
            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        }
        
    }

    /// <summary>
    /// Uses the same start-position rules and march request as Attack; only the menu entry that
    /// calls it differs.
    /// </summary>
    private void MarchForStation()
    {
        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(_playerTeam))
            return;
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            var posType = MarchStartPositionType.POSITION_CITY;
            var pos = c;
            if (_playerTeam.status == proto_structs.MarchTeamStatus.TEAM_IDLE)
            {//从城市出发
                posType = MarchStartPositionType.POSITION_CITY;
                pos = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);                 
            }
            else
            {//从驻地出发
                posType = MarchStartPositionType.POSITION_ALLIANCE_STRONGHOLD;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(_playerTeam.marchTeamId);
                if (march == null) pos = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);                 
                else pos = march.dst;
            }
            
            App.ProxyMgr.MarchProxy.CreatAllianceTerritoryMarch(pos, c, _playerTeam.marchTeamId, posType, () =>
            {
                Dictionary<string, object> i18nDic = new Dictionary<string, object>();
                i18nDic.Add("alliance_building_name", AllianceTerritoryProxy.GetAllianceBuildingName(territoryData.type));
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.alliance_building.send", i18nDic));
            });
            _playerTeam = null;
            App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        }
    }

    /// <summary>
    /// Packs the current status and its config row into an AllianceBuilding for the info dialog,
    /// then closes the popup.
    /// </summary>
    private void ViewInfo()
    {
        AllianceTerritoryView.AllianceBuilding owner = new AllianceTerritoryView.AllianceBuilding();
        owner.building_status = this.territoryData;
        owner.building_cfg = GDSKit.alliance_building.GetInstance(this.territoryData.type);
        App.GUIMgr.OpenDialog(
            GUIDialogId.AllianceBuildingInfoDialog, owner, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        App.GUIMgr.MainChrome.CloseCityInfoView();
    }
    
    /// <summary>
    /// Finished strongholds open the stronghold dialog on its garrison page; every other territory,
    /// including an unfinished stronghold, opens the building garrison dialog.
    /// </summary>
    private void ViewArmy()
    {
        if (this.territoryData == null)
        {
            return;
        }

        bool isFinishConstruction = false;
        var mGds = GDSKit.alliance_building.GetInstance(territoryData.type);
        isFinishConstruction = App.ProxyMgr.AllianceTerritoryProxy.IsFinishConstruction(territoryData,mGds);
        
        if ( App.ProxyMgr.AllianceTerritoryProxy.IsStrongHoldType(territoryData.type) && isFinishConstruction)
        {
            var par = new List<object>();
            par.Add(this.territoryData);
            par.Add(AllianceStrongHoldGarrisonDialog.PageType.Garrision);
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceStrongHoldGarrison, par, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
        else
        {//不是要塞的就到这里
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceBuildingGarrisonDialog, territoryData, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
    }
    
    /// <summary>
    /// Opens the stronghold dialog on its troop page whatever the territory type, then closes the
    /// popup.
    /// </summary>
    private void OnClickViewArmyPool()
    {
        if (this.territoryData == null)
        {
            return;
        }
        
        {
            var par = new List<object>();
            par.Add(this.territoryData);
            par.Add(AllianceStrongHoldGarrisonDialog.PageType.Troop);
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceStrongHoldGarrison,par, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }        
    }
    
    /// <summary>
    /// The transport dialog receives only the coordinate.
    /// </summary>
    private void TransportArmyClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceTransportSoldier, c, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
		App.GUIMgr.MainChrome.CloseCityInfoView();
    }
    
    /// <summary>
    /// After the march check, the mass march is looked up again and the join is dropped when it is
    /// gone or no longer waiting for members.
    /// </summary>
    private void JoinMassClick()
    {
        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(_playerTeam))
            return;
        {
            Coord src = c;
            MarchStartPositionType ty = MarchStartPositionType.POSITION_CITY;

            // doJoin reads the start info when it runs, because it may run later from the
            // confirmation dialog rather than immediately.
            System.Action doJoin = delegate
                {
                    App.GUIMgr.MainChrome.CloseCityInfoView();
                    App.ProxyMgr.MarchProxy.GetMarchStartInfo(_playerTeam, out ty, out src);
                    App.ProxyMgr.MarchProxy.RequestJoinMassMarch(src, _playerTeam.marchTeamId, mMassMarchId, ty);
                };

            MarchInfo battleInfo = App.ProxyMgr.MarchProxy.GetMassMarchInfo(mMassMarchId);//再次检测联盟集结

            if (battleInfo == null || battleInfo.marchStatus != MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                return;
            }

            // Without a calculated path there is no travel estimate, so the join is sent without
            // the lateness check.
            if (disCount < 0)
            {
                doJoin();
            }
            else
            {
                App.ProxyMgr.MarchProxy.GetMarchStartInfo(_playerTeam, out ty, out src);

                // Travel time is estimated as an attack march, in seconds.
                ulong timeBySec = (ulong) App.ProxyMgr.MarchTeamProxy.GetMarchTimeSecond(disCount,  slowDownDisCount , _playerTeam,  MarchType.ATTACK_MARCH, MarchSubType.PVP_MARCH,
                                                                                                src.x, src.y, c.x, c.y, Utils.IsMyCamp(c) );

                // Arrival after the mass starts needs confirmation; for example server time 1000
                // plus 300 seconds is 1300, past an end time of 1200, so the dialog opens.
                if (App.ProxyMgr.ApplicationProxy.CurrentServerTime + timeBySec > battleInfo.jobParams.endAt)
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                        new Tupple<string, System.Action>(DI18n.T("popup.mass.participant_will_late"),
                            delegate { doJoin(); }),
                        null,
                        null,
                        GUIMgr.GUIDialogWaitOption.Inherited);
                }
                else
                {
                    doJoin();
                }
            }
        }
    }
    
    /// <summary>
    /// Sends a delete request for the territory by id and position, then clears the team and lowers
    /// the nav menu.
    /// </summary>
    private void DestroyBuilding()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.ProxyMgr.AllianceTerritoryProxy.ReqDeleteBuilding(territoryData.id, territoryData.x, territoryData.y);
        _playerTeam = null;
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
    }

    /// <summary>
    /// The tile is read again at click time, and the spy request is sent only if it still holds a
    /// territory; its creator and the view's stronghold flag go with it.
    /// </summary>
    private void Spy()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        TileData _data = App.ProxyMgr.MapProxy.GetTileData(c);
        if (_data.allianceTerritoryData != null)
        {
            App.ProxyMgr.MarchProxy.RequestSpy((uint)c.x, (uint)c.y, _data.allianceTerritoryData.terr.createdBy, View.is_strong_hold);
        }
    }
    
    private void OnWatchBattleClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.ProxyMgr.BattleProxy.WatchBattle(c);
    }

    /// <summary>
    /// The popup closes before the march check, so a refused check still leaves it closed; on
    /// success the mass time dialog gets c and the team id.
    /// </summary>
    private void OnMassClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(_playerTeam))
            return;
        {
            App.GUIMgr.OpenDialog(GUIDialogId.MassTimeSelect,
                new Tupple<Coord, string>(c, _playerTeam.marchTeamId), null, null,
                GUIMgr.GUIDialogWaitOption.Inherited);
        }
    }
    
    /// <summary>
    /// Nothing is recalled once the tile no longer holds a territory; the stationed team id comes
    /// from the cached territory record, not from the tile.
    /// </summary>
    private void BackToCity()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        TileData _data = App.ProxyMgr.MapProxy.GetTileData(c);
        if(_data == null)
            return;
        if (_data.allianceTerritoryData == null)
            return;
        string tStationMarchTeamId = App.ProxyMgr.AllianceTerritoryProxy.GetStationMarchTeam(territoryData);
		if(!string.IsNullOrEmpty(tStationMarchTeamId))
			App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(tStationMarchTeamId);
    }
    
    /// <summary>
    /// Lowers the nav menu, closes sub menus and re-enables the click-to-close that OnOpen
    /// disabled.
    /// </summary>
    private void BeforRemove(object param)
    {
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        App.EventMgr.Post(EventId.CloseAllSubMenus, null);
        App.EventMgr.Post(EventId.EnableClickCloseAction, true);        
          
    }

    /// <summary>
    /// Each heartbeat is forwarded so the view can update any time-based display.
    /// </summary>
    void OnHeartBeat(object param)
    {
        View.HeartBeat();
    }

    /// <summary>
    /// Only territories of the player's own alliance are refreshed here; if the alliance proxy no
    /// longer has the record, the popup closes.
    /// </summary>
    void OnAllianceTerrListUpdate(object param)
    {
        if (this.territoryData == null)
        {
            return;
        }
        if (App.ProxyMgr.AllianceProxy.IsSameAlliance(territoryData.aid))
        {
            var newData = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(territoryData.id);
            if (newData == null)
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
            }
            else
            {
                this.territoryData = newData;
                View.SetData(territoryData, mapTerritoryData.allianceTag);
                // The view and army info are refreshed, but the menu built in OnOpen is not
                // rebuilt.
                View.RefreshArmyInfo();
            }
        }
    }

    /// <summary>
    /// The popup closes once the tile no longer holds a territory; otherwise the alliance proxy's
    /// record is preferred for the player's own alliance and the tile's record is used for any
    /// other.
    /// </summary>
    void OnMapDataUpdate(object param)
    {
        if (this.territoryData == null)
        {
            return;
        }
        
        TileData _tileData = App.ProxyMgr.MapProxy.GetTileData(c); 
        if (_tileData == null || _tileData.allianceTerritoryData == null)
        {
            //为空 关闭
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
        else
        {           
            if (App.ProxyMgr.AllianceProxy.IsSameAlliance(_tileData.allianceTerritoryData.terr.aid))
            {
                var newData = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryStausBuyId(_tileData.allianceTerritoryData.terr.id);
                if (newData != null)
                {
                    territoryData = newData;
                }
                else
                {
                    territoryData = _tileData.allianceTerritoryData.terr;
                }
            }
            else
            {
                territoryData = _tileData.allianceTerritoryData.terr;
            }
            // The alliance tag still comes from the map data captured in OnOpen.
            View.SetData(territoryData, mapTerritoryData.allianceTag);
            View.RefreshArmyInfo();
        }
    }

    void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ChatShareInfo p = new ChatShareInfo();
        // Packs the coordinate into one id as x times 10000 plus y; for example (123, 456) becomes
        // "1230456".
        p.shareId = (c.x * 10000 + c.y).ToString();
        p.shareDesc = "";

        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog,new Tupple<ChatMsgType,ChatShareInfo>(ChatMsgType.SHARE_COORD,p));
    }
    
    /// <summary>
    /// The cost is ignored while spying is not allowed; otherwise param is unboxed as an int and
    /// pushed onto the spy item.
    /// </summary>
    private void OnRpSpyCost(object param)
    {
        string unablSpy = App.ProxyMgr.MarchProxy.AbleToSpy(territoryData.x, territoryData.y); //侦察目标有城防即加载失败
        bool canSpy = string.IsNullOrEmpty(unablSpy);
        if(!canSpy)
            return;
        if (_spyMenuInfo != null)
        {
            _spyMenuInfo.costValue = (int)param;
            App.GUIMgr.MainChrome.cityInfoMenu.UpdateOneMenuItemInfo(_spyMenuInfo);
        }
        
    }
}
