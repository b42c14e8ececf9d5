using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The capital war and city war jobs on the world map against the server stand-in: the capital's
/// fortresses, their garrison, hall, ranking, spectator and artillery; the towns.
/// </summary>
public class CapitalWarJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public CapitalWarJobTests(GameAgainstServerFixture game)
    {
        mGame = game;
        Application.logMessageReceived += OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Log && type != LogType.Warning)
            mErrors.Add(type + ": " + condition + "\n" + stackTrace);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    internal static void LeaveMap()
    {
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.MainChrome.CloseEventMenu();
        if (App.SceneMgr.IsInMapScene)
        {
            GameUtils.SwitchToCityScene();
            NetTests.RunUntil(() => App.SceneMgr.IsInCityScene, 10);
        }
        EngineHost.RunFor(1f);
    }

    /// <summary>
    /// The idle team of the player's general with ten infantry he trains for it, made once.
    /// </summary>
    internal static MarchTeam Team()
    {
        if (App.ProxyMgr.MarchTeamProxy.marchTeamList.marchTeam.Count == 0)
        {
            App.ProxyMgr.TroopProxy.RequestTraining(RequestId.H_TRAIN_UNIT, "infantry", 1, 10);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.TrainingJobs.Count == 1));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.TrainingJobs.Count == 0, 20));
            MarchTeamVO vo = new MarchTeamVO { cityId = App.ProxyMgr.CityProxy.city.id, position = 0 };
            vo.teamConfiguration.Add(new MarchTeamVO.TeamConfiguration { generalId = App.ProxyMgr.GeneralProxy.GeneralList.generalList[0].id, teamPosition = 1 });
            App.ProxyMgr.MarchTeamProxy.CreateMarchTeam(vo);
        }
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null, 60));
        return App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
    }

    /// <summary>
    /// The menu items of the info view of type T a tap on the tile opens, once it shows them.
    /// </summary>
    internal static CityInfoMenuItem[] TileMenu<T>(Coord tile) where T : Component
    {
        CityInfoMenu menu = App.GUIMgr.MainChrome.cityInfoMenu;
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Assert.True(NetTests.RunUntil(() => !menu.Opened && !menu.Opening, 5));
        MapView.Current.DoClickOnTile(tile);
        CityInfoMenuItem[] items = null;
        Assert.True(NetTests.RunUntil(() => menu.Opened && App.GUIMgr.MainChrome.GetComponentInChildren<T>() != null
            && (items = App.GUIMgr.MainChrome.cityInfoMenu.GetComponentInChildren<T>().GetComponentsInChildren<CityInfoMenuItem>()).Length > 1, 5));
        return System.Array.FindAll(items, item => item.transform.parent.name == "menuGo");
    }

    internal static void Garrison(CityInfoMenuItem march, MarchTeam team)
    {
        Tap(march.btnMenu.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_REINFORCE, 40));
    }

    [Fact]
    public void EachCapitalFortressTileOpensItsInformation()
    {
        try
        {
            MapJobTests.EnterMap();
            for (int id = 1; id <= 6; id++)
            {
                TileMenu<CapitalFortressInfoView>(App.ProxyMgr.MapProxy.GetCapitalFortressCoord(id));
                CapitalFortressInfoView info = App.GUIMgr.MainChrome.GetComponentInChildren<CapitalFortressInfoView>();
                Assert.Equal("capital_war.fortress_" + id + ".name", info.lblOccCampInfo.text);
                Assert.Equal("capital_war_fortress.fortress_" + id + "_buff.name", info.lbBuffName.text);
            }
            // Left for the city with the information open, the fortress asks and lays nothing more:
            // the town's tile keeps the town's own menu.
            MapJobTests.LeaveMap();
            MapJobTests.EnterMap();
            CityInfoMenuItem[] town = TileMenu<MapCityWarBuildingInfoView>(MapView.Current.GetComponentInChildren<MapTileShellTownMainUnit>().coord);
            EngineHost.RunFor(8f);
            Assert.Equal("button.station_info", town[0].lblMenu.text);
        }
        finally
        {
            LeaveMap();
        }
    }

    /// <summary>
    /// A team sent from a fortress's tile garrisons it for the player's camp: the hall shows the
    /// fortress held and the player's score and rank, the ranking lists him, the spectator his
    /// garrison and the fortress's change of side; its artillery fires on a tile in range and then
    /// shows the time it cools down, a second shot refused meanwhile.
    /// </summary>
    [Fact]
    public void AFortressGarrisonedIsHeldScoredWatchedAndFiresItsArtillery()
    {
        try
        {
            MapJobTests.EnterMap();
            MarchTeam team = Team();
            Coord fortress = App.ProxyMgr.MapProxy.GetCapitalFortressCoord(4);
            Garrison(TileMenu<CapitalFortressInfoView>(fortress)[0], team);
            string name = App.ProxyMgr.PlayerProxy.player.name;

            App.GUIMgr.OpenDialog(GUIDialogId.CapitalWarMain);
            CapitalWarMainDialog hall = Dialog<CapitalWarMainDialog>(GUIDialogId.CapitalWarMain);
            Assert.True(NetTests.RunUntil(() => hall.fortress_list.Count == 7 && hall.fortress_list[3].spr_camp_flag.gameObject.activeSelf, 5));
            Assert.Equal("1", hall.lbl_camp_rank.text);
            // The fortress's bar drains as its occupy time runs.
            Assert.True(NetTests.RunUntil(() => hall.fortress_list[3].progress_bar.value < 1, 5));
            Tap(hall.transform.Find("btnCheckReward").gameObject);
            CapitalWarRankDialog ranking = Dialog<CapitalWarRankDialog>(GUIDialogId.CapitalWarRankReward);
            Assert.True(NetTests.RunUntil(() => ranking.GetComponentInChildren<CapitalWarRankItem>() != null, 5));
            Assert.Equal(name, ranking.GetComponentInChildren<CapitalWarRankItem>().lbl_name.text);
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);

            Tap(TileMenu<CapitalFortressInfoView>(fortress)[1].btnMenu.gameObject);
            CapitalWarBattleDialog spectator = Dialog<CapitalWarBattleDialog>(GUIDialogId.CapitalWarBattle);
            Assert.True(NetTests.RunUntil(() => spectator.goDefenseCampList.GetComponentInChildren<CapitalWarBattleListItem>() != null
                && spectator.goLogBlackboard.widgetContentRegion.GetComponentInChildren<CapitalWarBattleLogItem>() != null, 10));
            // The player's team, the fortress's first, is its gunner.
            Assert.Contains("[dialog.capital_war.fortress.gunner]", spectator.goDefenseCampList.GetComponentInChildren<CapitalWarBattleListItem>().lblPlayerName.text);
            Assert.Contains("capital_war.spectator.log.change_side", spectator.goLogBlackboard.widgetContentRegion.GetComponentInChildren<CapitalWarBattleLogItem>().lblContent.text);
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);

            // The fortress is taken once its occupy time is over, and its gunner fires.
            GameObject artillery = null;
            Assert.True(NetTests.RunUntil(() =>
            {
                Tap(TileMenu<CapitalFortressInfoView>(fortress)[2].btnMenu.gameObject);
                artillery = Utils.FindChild(App.GUIMgr.uiContainer, "capitalWarArtilleryLayout(Clone)");
                return Utils.FindChild(artillery, "btnFire").activeSelf;
            }, 20));
            Tap(Utils.FindChild(artillery, "btnFire"));
            MapView.Current.DoClickOnTile(fortress);
            Tap(Dialog<CapitalWarArtilleryConfirmDialog>(GUIDialogId.CapitalWarArtilleryConfirm).btnAttack.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CapitalWarProxy.ArtilleryCanUseTime > App.ProxyMgr.ApplicationProxy.CurrentServerTime, 5));
            Tap(TileMenu<CapitalFortressInfoView>(fortress)[2].btnMenu.gameObject);
            artillery = Utils.FindChild(App.GUIMgr.uiContainer, "capitalWarArtilleryLayout(Clone)");
            Assert.NotEqual("0s", Utils.FindChild(artillery, "lblNextUse").GetComponent<UILabel>().text);

            int toasters = App.GUIMgr.toasterContainer.transform.childCount;
            Tap(Utils.FindChild(artillery, "btnFire"));
            MapView.Current.DoClickOnTile(fortress);
            Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.CapitalWarArtilleryConfirm));
            Assert.Equal(toasters + 1, App.GUIMgr.toasterContainer.transform.childCount);
            App.ProxyMgr.CapitalWarProxy.IsInArtillerySelectTarget = false;
            App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(team.marchTeamId);
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout("capitalWarArtilleryLayout");
            LeaveMap();
        }
    }

    /// <summary>
    /// A town marched on by a team of the player's new alliance is the alliance's, protected, as
    /// its watch screen and the alliance's city war tab show; its leader yields it.
    /// </summary>
    [Fact]
    public void ATownMarchedToIsTheAlliancesUntilItsLeaderYieldsIt()
    {
        try
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, (int)AllianceFuncMenuId.Create });
            AllianceCreateView create = null;
            Assert.True(NetTests.RunUntil(() => (create = Object.FindObjectOfType<AllianceCreateView>()) != null, 5));
            create.inputName.value = "Townsmen";
            create.inputTag.value = "TWN";
            Tap(create.btnCreate.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.AllianceProxy.HasAlliance(), 5));
            App.GUIMgr.MainChrome.CloseEventMenu();

            MapJobTests.EnterMap();
            MarchTeam team = Team();
            Coord town = MapView.Current.GetComponentInChildren<MapTileShellTownMainUnit>().coord;
            Tap(TileMenu<MapCityWarBuildingInfoView>(town)[0].btnMenu.gameObject);
            GameObject watch = Utils.FindChild(App.GUIMgr.uiContainer, "townInfoLayout(Clone)");
            Assert.True(NetTests.RunUntil(() => Utils.FindChild(watch, "lblWall").GetComponent<UILabel>().text == "1000", 5));
            Assert.Equal("city_war.name.1", Utils.FindChild(watch, "lblName").GetComponent<UILabel>().text);
            App.GUIMgr.CloseLuaLayout("townInfoLayout");

            Garrison(TileMenu<MapCityWarBuildingInfoView>(town)[1], team);
            Tap(TileMenu<MapCityWarBuildingInfoView>(town)[0].btnMenu.gameObject);
            watch = Utils.FindChild(App.GUIMgr.uiContainer, "townInfoLayout(Clone)");
            Assert.True(NetTests.RunUntil(() => Utils.FindChild(watch, "lblState").GetComponent<UILabel>().text == "city_war.state.1", 5));
            Assert.NotEqual("0s", Utils.FindChild(watch, "lblLeftTime").GetComponent<UILabel>().text);
            App.GUIMgr.CloseLuaLayout("townInfoLayout");

            App.GUIMgr.MainChrome.CloseCityInfoView();
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, (int)AllianceFuncMenuId.CityWar });
            AllianceCityStatusItem held = null;
            Assert.True(NetTests.RunUntil(() => (held = Object.FindObjectOfType<AllianceCityStatusItem>()) != null, 5));
            Assert.Equal("1000/1000", held.lbl_progress_rate.text);
            // The city war's list gives the town's buff to the alliance holding it.
            AllianceCityBuffItem buff = null;
            Assert.True(NetTests.RunUntil(() => (buff = Object.FindObjectOfType<AllianceCityBuffItem>()) != null, 5));
            Assert.EndsWith(" 5%", buff.lbl_desc.text);
            App.GUIMgr.MainChrome.CloseEventMenu();

            CityInfoMenuItem[] menu = TileMenu<MapCityWarBuildingInfoView>(town);
            Assert.Equal("button.yield_city", menu[3].lblMenu.text);
            Tap(menu[3].btnMenu.gameObject);
            Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityWarProxy.alliance_occupy_city_list.Count == 0, 5));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status != MarchTeamStatus.TEAM_REINFORCE, 5));
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout("townInfoLayout");
            LeaveMap();
        }
    }

    /// <summary>
    /// A spy on another player's territory costs by his fortress's level, which the server tells.
    /// </summary>
    [Fact]
    public void AnotherPlayersFortressLevelPricesASpy()
    {
        GameServer.PlayerState other = OtherDevice.Play(mGame.Server, "capital-tests-spied", CampType.CAMP_TYPE_S);
        int cost = -1;
        EventKit.EventMgr.PostDelegate seen = (id, param) => cost = id == EventId.SpyCostGot ? (int)param : cost;
        App.EventMgr.PostHandler += seen;
        try
        {
            App.ProxyMgr.MarchProxy.RequestFortressLevel(other.player.id);
            Assert.True(NetTests.RunUntil(() => cost >= 0, 5));
            // 100 a level of the target's fortress (1), 100 less a spy level under one (the
            // unbuilt sentry's 0), and 100 more.
            Assert.Equal(100 * -1 + 100 * 1 + 100, cost);
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
        }
    }
}

/// <summary>
/// The capital war won (a fixture of its own, as the war then ends): the capital's skill, its
/// leader and his offices.
/// </summary>
public class CapitalWarWonJobTests : IClassFixture<GameAgainstServerFixture>
{
    private readonly GameAgainstServerFixture mGame;

    public CapitalWarWonJobTests(GameAgainstServerFixture game)
    {
        mGame = game;
    }

    /// <summary>
    /// The capital's skill button, once the building's info has come: the menu is laid again then,
    /// its skill enabled.
    /// </summary>
    private static UIButton SkillButton(Coord capital)
    {
        CapitalWarJobTests.TileMenu<CapitalInfoView>(capital);
        UIButton button = null;
        Assert.True(NetTests.RunUntil(() => (button = System.Array.FindAll(App.GUIMgr.MainChrome.cityInfoMenu.GetComponentInChildren<CapitalInfoView>()
            .GetComponentsInChildren<CityInfoMenuItem>(), item => item.transform.parent.name == "menuGo")[2].btnMenu).isEnabled, 10));
        return button;
    }

    private static PlayerOperateFuncBtn Operation(string name)
    {
        PlayerOperateDialog operate = Dialog<PlayerOperateDialog>(GUIDialogId.PlayerOperate);
        PlayerOperateFuncBtn button = null;
        Assert.True(NetTests.RunUntil(() => (button = System.Array.Find(operate.buttonGrid.GetComponentsInChildren<PlayerOperateFuncBtn>(), b => b.lblName.text == name)) != null, 5));
        return button;
    }

    /// <summary>
    /// The camp's leader garrisons the capital and uses its skill, which then runs; held for its
    /// time, the capital wins his camp the war and him its lead: on its office board he appoints a
    /// player of another camp to an office against the capital, deposes him and bans him from the
    /// realm's chat: his line said there before reaches the player, one after is refused as banned
    /// and reaches no one.
    /// </summary>
    [Fact]
    public void TheCampHoldingTheCapitalUsesItsSkillAndWinsItsLeaderTheCapitalsOffices()
    {
        OtherDevice device = new OtherDevice(mGame.Server, "capital-tests-other", CampType.CAMP_TYPE_S);
        GameServer.PlayerState other = device.Player;
        System.Func<string, RqChat> realmLine = text => new RqChat { channelType = ChatChannelType.CH_REALM, channel = other.player.realmId.ToString(),
            msg = text, msgType = ChatMsgType.TEXT, chatMessage = System.Text.Encoding.UTF8.GetBytes(text) };
        System.Func<string, bool> heard = text => App.ProxyMgr.ChatProxy.GetMsgByChannel(ChatChannelType.CH_REALM).Exists(m => m.proto.messageInfo.chatMessage == text);
        try
        {
            // The camp's first player to look at its war leads it.
            App.GUIMgr.OpenDialog(GUIDialogId.CampWar, false);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CampLeadershipProxy.IsLeader(), 10));
            App.GUIMgr.CloseAllDialogs();
            MapJobTests.EnterMap();
            MarchTeam team = CapitalWarJobTests.Team();
            Coord capital = new Coord(400, 400);
            CapitalWarJobTests.Garrison(CapitalWarJobTests.TileMenu<CapitalInfoView>(capital)[0], team);

            Tap(SkillButton(capital).gameObject);
            CapitalSkillUseDialog skill = Dialog<CapitalSkillUseDialog>(GUIDialogId.CapitalSkillUse);
            Assert.True(skill.btnUseSkill.isEnabled);
            Tap(skill.btnUseSkill.gameObject);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.CapitalSkillUse) == null, 5));
            Tap(SkillButton(capital).gameObject);
            skill = Dialog<CapitalSkillUseDialog>(GUIDialogId.CapitalSkillUse);
            Assert.Equal("dialog.capital_war.capital.duration", skill.lblFixedTime.text);
            Assert.False(skill.btnUseSkill.isEnabled);
            App.GUIMgr.CloseAllDialogs();

            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.capitalPosition == CapitalPosition.CAPITAL_POSITION_LEADER, 40));
            CityInfoMenuItem office = CapitalWarJobTests.TileMenu<CapitalInfoView>(capital)[0];
            Assert.Equal("button.capital_leader", office.lblMenu.text);
            Tap(office.btnMenu.gameObject);
            CapitalPositionDialog board = Dialog<CapitalPositionDialog>(GUIDialogId.CapitalPosition);
            CapitalLeaderInfoItem against = null;
            Assert.True(NetTests.RunUntil(() => (against = System.Array.Find(board.GetComponentsInChildren<CapitalLeaderInfoItem>(), i => i.lbl_offcial_name.text == "kingdom_leader.8.name")) != null, 5));
            Tap(against.btn_plus.gameObject);
            CampPositionAppointDialog appoint = Dialog<CampPositionAppointDialog>(GUIDialogId.AppointPosition);
            Assert.True(NetTests.RunUntil(() => appoint.grid_view.GetComponentInChildren<CampPositionCandidateItem>() != null, 5));
            Tap(appoint.grid_view.GetComponentInChildren<CampPositionCandidateItem>().gameObject);
            Tap(appoint.btn_confirm.gameObject);
            Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
            Assert.True(NetTests.RunUntil(() => against.lbl_name.text == other.player.name, 5));

            Tap(against.spr_head.gameObject);
            Tap(Operation("button.camp_leader_deposal").gameObject);
            Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.PlayerOperate) == null, 5));
            Assert.Equal(CapitalPosition.CAPITAL_POSITION_MASSES, other.player.capitalPosition);

            device.Send(RequestId.H_PUT_CHAT_MSG, realmLine("before the ban"));
            Assert.True(NetTests.RunUntil(() => heard("before the ban"), 5));
            Tap(against.spr_head.gameObject);
            Tap(Operation("button.ban_world_chat").gameObject);
            Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.PlayerOperate) == null, 5));
            Assert.Equal(ErrorId.E_BAN_TO_POST, device.Refused(RequestId.H_PUT_CHAT_MSG, realmLine("after the ban")));
            EngineHost.RunFor(1f);
            Assert.False(heard("after the ban"));
        }
        finally
        {
            device.Dispose();
            CapitalWarJobTests.LeaveMap();
        }
    }
}
