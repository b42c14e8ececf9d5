/*
 * Runs the info panel for a world-boss tile and its action menu. OnOpen reads the tile coordinate
 * and boss data, turns off click-to-close, picks an available march team, raises the squad
 * navigation menu, fills the view from the boss configuration, builds the menu and requests the
 * boss's team from the server. Event listeners keep the chosen team and the boss team current,
 * rebuild the menu on player updates, and close the panel when the tile loses its boss data.
 * Attack or mass hides the chrome and opens the squad dialog, and ReturnToMenu later undoes that
 * hiding.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using EventKit;
using proto_structs;
using GDSKit;

public class MapBossPVESpaceInfoMediator : Mediator<MapBossPVESpaceInfoView> {
    long _distance = -1;
    /// <summary>
    /// March team the player would send. It is null when no team is selected and is passed as-is to
    /// the squad dialog.
    /// </summary>
    MarchTeam _playerTeam = null;
    /// <summary>
    /// Stays null until a PveBossTeamReceived reply arrives after the request sent in OnOpen.
    /// </summary>
    MarchTeam _pveBossTeam = null;
    /// <summary>
    /// Tile coordinate set in OnOpen. The bookmark, share, spectate, highlight and map-data
    /// handlers all read it.
    /// </summary>
    Coord co;
    int bossId;

    public override void OnRegister() {
        base.OnRegister();
        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelected);
        // This is the object-taking overload, not the override, so the chrome state changed in
        // OnOpen is restored when the city info view is about to be removed.
        AddListener(EventId.CityInfoViewBeforeRemove, OnBeforeRemove);
        AddListener(EventId.MarchTeamsReceived, OnMarchTeamReceived);
        AddListener(EventId.PlayerUpdate, delegate(object param) {
            UpdateMenus();
        });
        AddListener(EventId.PveBossTeamReceived, delegate (object param) {
            RpPveBossTeam msg = param as RpPveBossTeam;
            // Each reply replaces the stored boss team, converted for the current bossId.
            _pveBossTeam = App.ProxyMgr.PveBossProxy.GetBossMarchTeam(bossId, msg);
        });

        AddListener(EventId.MapDataReceived, delegate (object param) {
            TileData c = App.ProxyMgr.MapProxy.GetTileData(co);
            // After a map refresh the panel closes itself if the tile at co no longer exists or no
            // longer holds boss data.
            if (c == null || c.bossPveData == null) {
                App.GUIMgr.MainChrome.CloseCityInfoView();
            }
        });

        View.hdlOnShareCoordClicked = OnShareCoordClicked;

        View.hdlBookMarkClick = delegate() {
            // The info view is closed before the bookmark editor opens in Create mode with a
            // bookmark for co.
            App.GUIMgr.MainChrome.CloseCityInfoView();
            Bookmark bk = BookmarkProxy.GenerateBookMark(co);
            App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit,
                new object[] { BookmarkProxy.BookMarkEditMode.Create, bk }, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        };

        View.Init();
    }

    public override void OnOpen(object param) {
        // param must be an object array with the Coord at index 1 and the MapBossPve at index 2;
        // index 0 is not read here.
        object[] po = param as object[];
        co = (Coord)po[1];
        MapBossPve rp = po[2] as MapBossPve;
        bossId = rp.bossId;
        // Turns click-to-close off while the panel is open; OnBeforeRemove(object) posts true to
        // turn it back on.
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        OpenSquadMenu();

        // The name is resolved through the localization key "pvetile.<world_boss_name>.name" taken
        // from the boss configuration.
        GDSKit.world_boss_configuration conf = GDSKit.world_boss_configuration.GetInstance((int)rp.bossId);
        View.SetPveData(
            co.ToString(),
            DI18n.T("pvetile." + conf.world_boss_name + ".name"),
            conf.model_name,
            GetAttackDropItems(conf),
            GetKillDropItems(conf));

        UpdateMenus();
        // The reply arrives later through the PveBossTeamReceived listener, which fills
        // _pveBossTeam.
        App.ProxyMgr.PveBossProxy.RequestPveBossTeam(co.x, co.y);
    }

    void OnBeforeRemove(object param) {
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        App.EventMgr.Post(EventId.CloseAllSubMenus, null);
        App.EventMgr.Post(EventId.EnableClickCloseAction, true);
    }

    public override void OnRemove() {
        if (MapView.Current != null) {
            MapView.Current.HideHighlight(co);
        }

        base.OnRemove();
    }

    /// <summary>
    /// Rebuilds the whole menu each call, which is why PlayerUpdate can simply call it again to
    /// re-read the alliance status.
    /// </summary>
    void UpdateMenus() {
        List<CityInfoMenu.CityInfoMenuItemInfo> menuInfos = new List<CityInfoMenu.CityInfoMenuItemInfo>();

        GDSKit.world_boss_configuration conf = GDSKit.world_boss_configuration.GetInstance(bossId);
        // int.Parse throws if the parameter value is not an integer.
        int allowMassLevel = int.Parse(GDSKit.parameter.GetInstance("mass_target_boss_need_boss_level").parameter_value);
        bool hasAlliance = App.ProxyMgr.AllianceProxy.HasAlliance();

        string limitReason = null;
        if (!hasAlliance) {
            limitReason = DI18n.T("dialog.attack_pve_boss.no_alliance");
        }

        // Bosses below the configured level get a single attack entry, the others a mass entry.
        // For example, with a parameter of 5, a level 3 boss gets attack and a level 5 boss gets
        // mass. Both entries pass hasAlliance along with limitReason, which is set only when the
        // player has no alliance.
        if (conf.world_boss_level < allowMassLevel) {
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                "button.attack",
                "icon_btn_attack",
                null,
                OnAttackClicked,
                "MapPVESpaceInfoViewAttackButton",
                hasAlliance,
                null,
                limitReason,
                null
            )); 
        } else {
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                "button.mass",
                "icon_btn_massatk",
                null,
                OnMassClicked,
                null,
                hasAlliance,
                null,
                limitReason,
                null
            )); 
        }

        // The spectate entry is added only while a battle is running at co.
        if (App.ProxyMgr.MarchProxy.IsInBattle(co)) {
            menuInfos.Add(new CityInfoMenu.CityInfoMenuItemInfo(
                "button.spectator",
                "icon_btn_spectator",
                null,
                OnWatchBattleClicked,
                null,
                true,
                null,
                string.Empty,
                null
            )); 
        }

        // The items go to the main chrome's shared city info menu, not to this view's own objects.
        View.SetMenuItemInfos(menuInfos);
    }

    void OpenSquadMenu() {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest req = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        req.needShowTween = true;
        // Supplies the slot of the current team, or -1 when none is selected.
        req.getDefaultPositionHandler = delegate() {
            if (_playerTeam != null) {
                return (int)_playerTeam.position;
            }
            return -1;
        };
        // ReturnToConsole() only creates the iterator here. Its body, which picks the available
        // team again, runs only when the menu iterates it.
        req.resumeHandler = ReturnToConsole();
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, req);
    }

    void OnMarchTeamSelected(object param) {
        // The parameter is (team slot, selected). A false flag clears the chosen team.
        Tupple<uint, bool> p = param as Tupple<uint, bool>;
        if (!p.Item2) {
            _playerTeam = null;
            return;
        }
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(p.Item1);
    }

    IEnumerator ReturnToConsole() {
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    /// <summary>
    /// The iterator is created when the squad dialog opens, and its body runs only when that dialog
    /// iterates it. It undoes what OpenPVEDialog did by turning the NGUI listener back on and
    /// showing the chrome again.
    /// </summary>
    public IEnumerator ReturnToMenu(bool isMass) {
        App.EventMgr.Post(EventId.OpenNGUIEventListener, true);
        App.GUIMgr.MainChrome.ResumeFromHide();
        yield break;
    }

    /// <summary>
    /// Parses the four display icon fields in order and skips those that yield null, so the list
    /// holds 0 to 4 entries. GetKillDropItems works the same way on the kill fields.
    /// </summary>
    List<DropItemVO> GetAttackDropItems(GDSKit.world_boss_configuration config) {
        MarchTeamProxy mp = App.ProxyMgr.MarchTeamProxy;
        List<DropItemVO> vos = new List<DropItemVO>();
        DropItemVO v = null;
        v = mp.ParsePveDrop(config.damage_reward_display_icon1);
        if (v != null) {
            vos.Add(v);
        }

        v = mp.ParsePveDrop(config.damage_reward_display_icon2);
        if (v != null) {
            vos.Add(v);
        }

        v = mp.ParsePveDrop(config.damage_reward_display_icon3);
        if (v != null) {
            vos.Add(v);
        }

        v = mp.ParsePveDrop(config.damage_reward_display_icon4);
        if (v != null) {
            vos.Add(v);
        }
        return vos;
    }

    List<DropItemVO> GetKillDropItems(GDSKit.world_boss_configuration config) {
        MarchTeamProxy mp = App.ProxyMgr.MarchTeamProxy;
        List<DropItemVO> vos = new List<DropItemVO>();
        DropItemVO v = null;
        v = mp.ParsePveDrop(config.kill_reward_display_icon1);
        if (v != null) {
            vos.Add(v);
        }

        v = mp.ParsePveDrop(config.kill_reward_display_icon2);
        if (v != null) {
            vos.Add(v);
        }

        v = mp.ParsePveDrop(config.kill_reward_display_icon3);
        if (v != null) {
            vos.Add(v);
        }

        v = mp.ParsePveDrop(config.kill_reward_display_icon4);
        if (v != null) {
            vos.Add(v);
        }
        return vos;
    }

    private void OnMarchTeamReceived(object param) {
        if (_playerTeam == null) {
            return;
        }
        // Fetches the team again by id after teams are received, so the squad dialog gets current
        // team data.
        _playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(_playerTeam.marchTeamId);
    }

    private void OnShareCoordClicked() {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ChatShareInfo shareInfo = new ChatShareInfo();
        // The coordinate is packed as x * 10000 + y. For example, (123, 45) becomes "1230045".
        shareInfo.shareId = (co.x * 10000 + co.y).ToString();
        shareInfo.shareDesc = string.Empty;

        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog,
            new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, shareInfo), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

    void OnWatchBattleClicked() {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.ProxyMgr.BattleProxy.WatchBattle(co);
    }

    private void OnAttackClicked() {
        OpenPVEDialog(false);
    }

    private void OnMassClicked() {
        OpenPVEDialog(true);
    }

    private void OpenPVEDialog(bool isMass) {
        // Turns the NGUI event listener off and hides all of the chrome except the city info menu
        // until ReturnToMenu turns them back on.
        App.EventMgr.Post(EventId.OpenNGUIEventListener, false);
        MainChrome chrome = App.GUIMgr.MainChrome;
        chrome.HideInclude(new List<string>() { "CityInfoMenu" });

        // The squad dialog reads these arguments by position: type, player team, coordinate, boss
        // id, boss team and mass flag.
        App.GUIMgr.OpenDialog(GUIDialogId.PVESquadInfo,
            new object[]{
                SquadInfoType.BossPve,
                _playerTeam,
                co,
                bossId,
                _pveBossTeam,
                isMass
            }, null,
            ReturnToMenu(isMass), GUIMgr.GUIDialogWaitOption.Inherited);
    }
}
