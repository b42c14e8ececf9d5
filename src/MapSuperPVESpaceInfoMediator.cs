/*
 * Controls the info popup for a super PVE map tile. OnOpen reads the MapTileVO from the second
 * element of its parameter array, picks an available march team and raises the march team
 * navigation menu. It then builds the enemy team and the drop list from the
 * super_pve_configuration row keyed "super_pvetile" plus the tile level, and hands them with the
 * sweep and attack menu entries to the view. Event listeners keep the selected team current,
 * refresh the panel after a sweep and update attack counts. OnBeforeRemove undoes the menu and
 * click-close changes made on open, and OnRemove clears the tile highlight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using GDSKit;

public class MapSuperPVESpaceInfoMediator : Mediator<MapSuperPVESpaceInfoView>
{
    private MapTileVO _mapTileVO = null;
    private MarchTeam _playerTeam = null;
    private MarchTeam _pvePointTeam = null;
    private long _distance = -1;

    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelected);
        AddListener(EventId.CityInfoViewBeforeRemove, OnBeforeRemove);

        AddListener(EventId.MarchTeamsReceived, OnMarchTeamReceived);
        AddListener(EventId.PveSweepReceived, OnSweepResultReceived);

        AddListener(EventId.SuperPveLeftAttackTImesUpdated, OnAttackTimesUpdated);

        View.hdlOnShareCoordClicked = OnShareCoordClicked;
        // Ignores taps before a tile is set, and closes the info view before opening the bookmark
        // editor in create mode.
        View.hdlBookMarkClick = () =>
        {
            if (_mapTileVO == null)
            {
                return;
            }

            App.GUIMgr.MainChrome.CloseCityInfoView();

            Bookmark bookmark = BookmarkProxy.GenerateBookMark(_mapTileVO.coord);
            App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, bookmark }, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        };
        View.hdlBuySuperPveAttackTimes = OnBtnBuySuperPveAttackTimesClicked;

        View.Init();
    }

    public override void OnOpen(object param)
    {
        object[] parms = param as object[];
        _mapTileVO = (MapTileVO)parms[1];

        // Click-to-close is turned off while the panel is open; OnBeforeRemove posts true to turn
        // it back on.
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        OpenSquadMenu();

        // The same key, built from the tile level, selects both the enemy team and the
        // configuration row.
        string pveKey = "super_pvetile" + _mapTileVO.pveLevel;
        _pvePointTeam = App.ProxyMgr.MarchTeamProxy.GetPVEEnemyTeam(_mapTileVO.type, pveKey, _mapTileVO.coord.x, _mapTileVO.coord.y, _mapTileVO.pveLevel);

        super_pve_configuration gds = super_pve_configuration.GetInstance(pveKey);
        List<DropItemVO> drops = GetSuperPVEDrops(gds);


        View.SetSuperPveData(_mapTileVO.coord.ToString(), pveKey, _pvePointTeam.power, gds, drops);

        View.SetMenuItemInfos(CreateMenuItemInfos());
    }

    private void OnBeforeRemove(object param)
    {
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        App.EventMgr.Post(EventId.CloseAllSubMenus, null);
        App.EventMgr.Post(EventId.EnableClickCloseAction, true);
    }

    public override void OnRemove()
    {
        // The highlight is removed only while a map view exists.
        if (MapView.Current != null)
        {
            MapView.Current.HideHighlight(_mapTileVO.coord);
        }
        base.OnRemove();
    }

    private List<CityInfoMenu.CityInfoMenuItemInfo> CreateMenuItemInfos()
    {
        List<CityInfoMenu.CityInfoMenuItemInfo> menuItemInfos = new List<CityInfoMenu.CityInfoMenuItemInfo>();

        // Sweep is offered only once the player's super PVE raid progress has reached this tile's
        // level; below that, only attack is offered.
        if (App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess >= _mapTileVO.pveLevel)
        {
            // Starts at 13 and scans every vip row, keeping the lowest level that has sweep open
            // and is at or below the current minimum. The predicate returns false, so Find serves
            // only to iterate. Rows with sweep open at 5 and 8 give 5; if no row has sweep open,
            // the value stays 13.
            int minLevelToSweep = 13;
            vip.Find((obj) =>
                {
                    if (obj.vip_super_pve_sweep_open && obj.vip_level <= minLevelToSweep)
                    {
                        minLevelToSweep = obj.vip_level;
                    }
                    return false;
                });

            // Below that VIP level the sweep item is added with its flag false and a hint naming
            // the required level; otherwise it is added with the flag true and no hint.
            if (App.ProxyMgr.VIPProxy.VIPLevel() < minLevelToSweep)
            {
                // vip未达到解锁扫荡等级
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("vip_super_pve_sweep_open", minLevelToSweep);
                menuItemInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                    "button.sweep",
                    "icon_btn_sweep",
                    DI18n.T("dialog.super_pve.sweep_need_vip_level", args),
                    OnSweepClicked,
                    "MapPVESpaceInfoViewAttackButton",
                    false));
            }
            else
            {
                // vip等级达到解锁扫荡
                menuItemInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                    "button.sweep",
                    "icon_btn_sweep",
                    null,
                    OnSweepClicked,
                    "MapPVESpaceInfoViewAttackButton",
                    true));
            }

            menuItemInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.attack",
                "icon_btn_attack",
                null,
                OnAttackClicked,
                "MapPVESpaceInfoViewAttackButton",
                true));
        }
        else
        {
            // 未解锁挑战
            function_unlock gds = function_unlock.GetInstance("unlock_super_pve");
            // Before the raid progress reaches the tile, attack is still enabled once the player
            // level meets the unlock_super_pve requirement. Below that level the item gets its
            // flag false and a level-limit message naming the required level.
            if (gds.player_level <= App.ProxyMgr.PlayerProxy.player.level)
            {
                // 等级达到，任务未完成
                menuItemInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_btn_attack", null, OnAttackClicked, "MapPVESpaceInfoViewAttackButton", true));
            }
            else
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("player_level", gds.player_level);
                menuItemInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo("button.attack", "icon_btn_attack", null, OnAttackClicked, "MapPVESpaceInfoViewAttackButton", false, null, DI18n.T("dialog.super_pve.level_limit", args)));
            }

        }

        return menuItemInfos;
    }


    private void OpenSquadMenu()
    {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest request = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        request.needShowTween = true;
        // Returns -1 when no team is available, otherwise the team's position.
        request.getDefaultPositionHandler = () =>
        {
            return _playerTeam == null ? -1 : (int)_playerTeam.position;
        };
        // ReturnToConsole is an iterator, so calling it only creates the enumerator; its team
        // refresh runs when the menu steps it.
        request.resumeHandler = ReturnToConsole();

        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, request);
    }

    private void OnMarchTeamSelected(object param)
    {
        // Item1 is the team position and Item2 says whether a team is selected; a deselect clears
        // the stored team.
        Tupple<uint, bool> tuple = param as Tupple<uint, bool>;
        if (tuple.Item2 == false)
        {
            _playerTeam = null;
            return;
        }
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(tuple.Item1);
    }

    private IEnumerator ReturnToConsole()
    {
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    /// <summary>
    /// Passed as the resume routine of the squad dialog opened by OnAttackClicked. It turns the
    /// NGUI listener back on and brings back the main chrome that OnAttackClicked disabled and hid.
    /// </summary>
    public IEnumerator ReturnToMenu()
    {
        App.EventMgr.Post(EventId.OpenNGUIEventListener, true);
        App.GUIMgr.MainChrome.ResumeFromHide();
        yield break;
    }

    /// <summary>
    /// Parses the four display icon fields in order and keeps only those that yield a drop.
    /// </summary>
    private List<DropItemVO> GetSuperPVEDrops(super_pve_configuration config)
    {
        MarchTeamProxy proxy = App.ProxyMgr.MarchTeamProxy;

        List<DropItemVO> drops = new List<DropItemVO>();

        DropItemVO item = null;

        item = proxy.ParsePveDrop(config.display_icon1);
        if (item != null) drops.Add(item);

        item = proxy.ParsePveDrop(config.display_icon2);
        if (item != null) drops.Add(item);

        item = proxy.ParsePveDrop(config.display_icon3);
        if (item != null) drops.Add(item);

        item = proxy.ParsePveDrop(config.display_icon4);
        if (item != null) drops.Add(item);

        return drops;
    }

    private void OnMarchTeamReceived(object param)
    {
        if (_playerTeam == null)
        {
            return;
        }

        // Re-fetches the selected team by id so its data matches the latest received teams;
        // nothing happens when no team is selected.
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(_playerTeam.marchTeamId);
    }

    private void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        ChatShareInfo _info = new ChatShareInfo();
        // Packs the coordinate into one number: (123, 456) gives 1230456, and for y below 10000
        // the last four digits are y.
        _info.shareId = (_mapTileVO.coord.x * 10000 + _mapTileVO.coord.y).ToString();
        _info.shareDesc = string.Empty;

        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, _info));
    }

    private void OnBtnBuySuperPveAttackTimesClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy, _mapTileVO.pveLevel);
    }

    private void OnWatchBattleClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.ProxyMgr.BattleProxy.WatchBattle(_mapTileVO.coord);
    }

    private void OnAttackClicked()
    {
        App.EventMgr.Post(EventId.OpenNGUIEventListener, false);
        App.GUIMgr.MainChrome.HideInclude(new List<string>() { "CityInfoMenu" });
        object[] param = new object[] { SquadInfoType.SuperPve, _playerTeam, _mapTileVO };
        App.GUIMgr.OpenDialog(GUIDialogId.PVESquadInfo, param, null, ReturnToMenu());
    }

    private void OnSweepClicked()
    {
        Coord myCoord = App.ProxyMgr.CityProxy.city.Coord();
        Coord coord = _mapTileVO.coord;
        // Two counters decide the action: the daily remaining attacks and the remaining attacks
        // for this tile level.
        bool hasLeftTime = App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft > 0;
        bool hasLeftTimesPerLevel = App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(_mapTileVO.pveLevel) > 0;

        // With both counts left, the sweep is sent from the player's city. If only the daily count
        // is used up, the VIP upgrade tip opens; if only the level count is used up, the buy-times
        // dialog for this level opens.
        if (hasLeftTime && hasLeftTimesPerLevel)
        {
            App.ProxyMgr.MarchProxy.RequestSweep(coord, myCoord);
        }
        else if (!hasLeftTime && hasLeftTimesPerLevel)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.UpgradeVIPTip);
        }
        else if (hasLeftTime && !hasLeftTimesPerLevel)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy, _mapTileVO.pveLevel);
        }
        else
        {
            // With both counts used up, the upgrade tip is shown below the top VIP level, and the
            // buy-times dialog at the top level.
            vip vipGds = App.ProxyMgr.VIPProxy.GetGds(App.ProxyMgr.PlayerProxy.player.vipExperience);
            bool maxVipLevel = vipGds.vip_level >= App.ProxyMgr.VIPProxy.MaxVIPLevel;
            bool hasBuyTimes = App.ProxyMgr.PveProxy.GetBoughtSuperPveTimesByLv(_mapTileVO.pveLevel) < vipGds.attack_super_pve_buy_times;

            if (!maxVipLevel)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.UpgradeVIPTip);
            }
            else
            {
                App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy, _mapTileVO.pveLevel);
            }
        }
    }

    private void OnSweepResultReceived(object param)
    {
        Battle battle = param as Battle;
        App.SoundMgr.Play("se_battle_win");
        // 打开战报
        App.GUIMgr.OpenDialog(GUIDialogId.BattleResult, new Tupple<Battle, bool>(battle, true));

        // After a sweep the panel data is rebuilt the same way as in OnOpen, reusing the enemy
        // team power computed there.
        string pveKey = "super_pvetile" + _mapTileVO.pveLevel;
        super_pve_configuration gds = super_pve_configuration.GetInstance(pveKey);
        List<DropItemVO> drops = GetSuperPVEDrops(gds);
        View.SetSuperPveData(_mapTileVO.coord.ToString(), pveKey, _pvePointTeam.power, gds, drops);
    }

    private void OnAttackTimesUpdated(object param)
    {
        string pveKey = "super_pvetile" + _mapTileVO.pveLevel;
        super_pve_configuration gds = super_pve_configuration.GetInstance(pveKey);
        // Only the attack counts are refreshed; drops and power stay as they were set.
        View.SetAttackTimes(gds);
    }
}
