using System.Collections.Generic;
using System.IO;
using common;
using proto_structs;
using UnityEngine;
using Xunit;

/// <summary>
/// The event jobs in the city the game logs into against the server stand-in: the Lua layer's
/// screens posted from C#, the tournament, the arena, camp war and leadership, the capital war,
/// city war and border fortress screens.
/// </summary>
public class EventJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public EventJobTests(GameAgainstServerFixture game)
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

    private static GameObject Layout(string name)
    {
        Transform layout = App.GUIMgr.uiRoot.transform.Find(name + "(Clone)");
        return layout != null && layout.gameObject.activeSelf ? layout.gameObject : null;
    }

    private static GameObject Child(GameObject root, string name)
    {
        return Utils.FindChild(root, name);
    }

    private static string Text(GameObject root, string name)
    {
        return Child(root, name).GetComponent<UILabel>().text;
    }

    private static void Tap(GameObject go)
    {
        EngineHost.Tap(go);
        EngineHost.RunFrame();
    }

    private static TournamentInfo RunningTournament(string id)
    {
        ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        TournamentInfo info = new TournamentInfo { id = id, templateId = "gather", category = TournamentCategory.TOURNAMENT_CATEGORY_PLAYER, openAt = now - 60, closeAt = now + 3600 };
        info.tierList.Add(new TournamentTier());
        return info;
    }

    [Fact]
    public void TheEventCentresTournamentOpensTheDailyActivitysTournamentsAndOneOpensTheTournamentView()
    {
        RpTournamentList list = new RpTournamentList();
        list.tournamentList.Add(RunningTournament("t1"));
        App.SocketMgr.FakeDispatch(ResponseId.TOURNAMENT_LIST, list);
        try
        {
            App.EventMgr.PostLuaEvent("eventcenter", null);
            Tap(Child(Layout("eventCenterLayout"), "tournament"));

            GameObject daily = Layout("dailyActivityLayout");
            Assert.Null(Layout("eventCenterLayout"));
            Assert.True(Child(daily, "pageActive").activeSelf);
            GameObject row = Child(Child(daily, "gridTournament"), "tournamentTemplate(Clone)");
            Assert.Equal("tournament.gather.name", Text(row, "lblName"));
            Tap(row);
            NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.TournamentView) != null, 5);
            Assert.NotNull(App.GUIMgr.GetDialog(GUIDialogId.TournamentView));
            Tap(Child(daily, "btnClose"));
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.TournamentView) == null, 5));
            Assert.Null(Layout("dailyActivityLayout"));
        }
        finally
        {
            if (App.GUIMgr.GetDialog(GUIDialogId.TournamentView) != null)
                App.GUIMgr.CloseDialog(GUIDialogId.TournamentView);
            App.GUIMgr.CloseLuaLayout("dailyActivityLayout");
            App.GUIMgr.CloseLuaLayout("eventCenterLayout");
            App.SocketMgr.FakeDispatch(ResponseId.TOURNAMENT_LIST, new RpTournamentList());
            EngineHost.RunFrame();
        }
    }

    /// <summary>
    /// Each Lua screen opens from the post the C# side makes for it, with the arguments it posts.
    /// </summary>
    [Theory]
    [InlineData("dailyActivity", "dailyActivityLayout", "kingdom")]
    [InlineData("eventcenter", "eventCenterLayout", null)]
    [InlineData("showOneArmBandit", "oneArmBanditLayout", null)]
    [InlineData("gotoLuckyTurnTable", "luckyTurnTableLayout", null)]
    [InlineData("tradePort", "tradePortLayout", null)]
    [InlineData("luckyDrawShow", "luckyDrawLayout", true)]
    [InlineData("plotShow", "plotLayout", true)]
    [InlineData("openTownInfoLayout", "townInfoLayout", 1, 5, -1)]
    [InlineData("OpenFirstCaptureTownRuleLayout", "firstCaptureTownRuleLayout", 1)]
    [InlineData("capitalWarArtilleryShow", "capitalWarArtilleryLayout", true, CapitalBuildingType.FORTRESS, 1)]
    [InlineData("horseRaceLampItemUseShow", "horseRaceLampLayout", "item_horn")]
    [InlineData("horseRaceLampShowClientMsg", "horseRaceLamp", "dialog.trumpet.camp_war")]
    public void ALuaScreenOpensFromItsPost(string eventName, string layoutName, params object[] args)
    {
        try
        {
            App.EventMgr.PostLuaEvent(eventName, args);
            EngineHost.RunFrame();
            Assert.NotNull(Layout(layoutName));
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout(layoutName);
            EngineHost.RunFrame();
        }
    }

    /// <summary>
    /// A horn used from the bag opens the horse race lamp's message screen; the message sent takes
    /// the horn and runs on the marquee.
    /// </summary>
    [Fact]
    public void AHornUsedFromTheBagRunsItsMessageOnTheMarquee()
    {
        try
        {
            lock (mGame.Server.State)
            {
                mGame.Player.items.itemList.Add(new PlayerItem { name = "item_horn", quantity = 1 });
            }
            mGame.Server.Push(p => p == mGame.Player, ResponseId.PLAYER_ITEM_LIST, mGame.Player.items);
            // The bag is opened in the city, where a battle played before may have left the game.
            EngineHost.RunFor(5f);
            BackToTheCity();
            Tap(App.GUIMgr.MainChrome.transform.Find("MapMenu(Clone)/btnShop").gameObject);
            ItemShopView shop = null;
            Assert.True(NetTests.RunUntil(() => (shop = App.GUIMgr.MainChrome.GetComponentInChildren<ItemShopView>()) != null, 5));
            Tap(shop.typeMenus[(int)ItemFilterType.Inventory].toggle.gameObject);
            Tap(System.Array.Find(shop.itemFilterView.GetComponentsInChildren<ItemFilterItem>(), f => f.lblTitle.text == "common.item_general").gameObject);
            ItemListItem horn = null;
            Assert.True(NetTests.RunUntil(() => (horn = System.Array.Find(shop.itemListView.listView.GetComponentsInChildren<ItemListItem>(), i => i.lblTitle.text == "item.item_horn.name")) != null, 5));
            Tap(horn.btnUse.gameObject);

            GameObject send = Layout("horseRaceLampLayout");
            Child(send, "inputMsg").GetComponent<UIInput>().value = "to arms";
            Tap(Child(send, "btnSend"));
            Assert.True(NetTests.RunUntil(() => Layout("horseRaceLamp") != null && Text(Layout("horseRaceLamp"), "lblMsg") == "to arms", 5));
            Assert.DoesNotContain(mGame.Player.items.itemList, i => i.name == "item_horn");
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout("horseRaceLamp");
            App.GUIMgr.MainChrome.CloseEventMenu();
            EngineHost.RunFor(1f);
        }
    }

    private static void HandToLua(ResponseId id, object message)
    {
        MemoryStream bytes = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(bytes, message);
        LuaGameManager.instance().GetState().getFunction("OnProtobufCallBack").call((int)id, new SLua.ByteArray(bytes.ToArray()));
    }

    [Fact]
    public void TheBanditsMenuShowsWhileTheServerListsTheActivityAndItsScreenShowsTheFreeTurns()
    {
        try
        {
            HandToLua(ResponseId.BANDIT_LIST, new RpBanditInfoList { name = "spring", endAt = 100 });
            HandToLua(ResponseId.BANDIT_FREE_LINES, new RpBanditFreeLines { freeTimes = 3 });
            OneArmBanditMenu menu = App.GUIMgr.MainChrome.GetMenu(MainChrome.kOneArmBanditMenu) as OneArmBanditMenu;
            Assert.True(menu.isShown);
            Assert.Equal("slot.spring.name", menu.nameLb.text);

            App.EventMgr.PostLuaEvent("showOneArmBandit", null);
            GameObject layout = Layout("oneArmBanditLayout");
            Assert.Equal("slot.spring.name", Text(layout, "lblName"));
            Assert.Equal("3", Text(layout, "lblFreeTimes"));

            HandToLua(ResponseId.BANDIT_LIST, new RpBanditInfoList());
            Assert.False(menu.isShown);
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout("oneArmBanditLayout");
            EngineHost.RunFrame();
        }
    }

    private static T Dialog<T>(GUIDialogId id) where T : Component
    {
        NetTests.RunUntil(() => App.GUIMgr.GetDialog(id) != null && App.GUIMgr.GetDialog(id).dialog != null, 5);
        GUIMgr.GUIDialogItem item = App.GUIMgr.GetDialog(id);
        return item == null ? null : item.dialog.GetComponent<T>();
    }

    /// <summary>
    /// The arena: a challenge with no team opens the team dialog, where a general is put in the
    /// team and saved; the challenge then is fought, its battle played back, and the win takes
    /// the opponent's rank.
    /// </summary>
    [Fact]
    public void AChallengeWithoutATeamOpensTheTeamDialogAndWithOneTheBattlePlaysAndTheRankRises()
    {
        bool played = false;
        EventKit.EventMgr.PostDelegate seen = (id, param) => played |= id == EventId.BattleSpectatorPlayback;
        App.EventMgr.PostHandler += seen;
        try
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Arena, null);
            ArenaDialog arena = Dialog<ArenaDialog>(GUIDialogId.Arena);
            Assert.True(NetTests.RunUntil(() => arena.opponentGrid.GetComponentInChildren<ArenaOpponentItem>() != null, 10));
            Assert.Equal("11", arena.lblRank.text);
            ArenaOpponentItem opponent = arena.opponentGrid.GetComponentInChildren<ArenaOpponentItem>();
            Tap(opponent.btnFight.gameObject);

            ArenaTeamDialog team = Dialog<ArenaTeamDialog>(GUIDialogId.ArenaTeam);
            UIToggle general = team.generalGrid.GetComponentInChildren<UIToggle>();
            Assert.False(general.value);
            general.value = true;
            Tap(team.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.ArenaProxy.IsArenaTeamReady(), 10));

            Tap(opponent.btnFight.gameObject);
            Assert.True(NetTests.RunUntil(() => played, 10));
            Assert.Equal(10u, App.ProxyMgr.ArenaProxy.arenaFightInfo.lastRank);
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);
        }
    }

    /// <summary>
    /// "No office" is the protocol's POSITION_MASSES, which the server sends for a player without
    /// one: his city keeps its level's look and no leader icon, and an office gives the skin.
    /// </summary>
    [Fact]
    public void APlayerOfTheMassesKeepsHisCitysLevelLookAndAnOfficeGivesTheLeadersSkin()
    {
        Assert.Equal(6u, MapPrefabDef.GetMapTileCityPfbKey(5, CampPosition.POSITION_MASSES, null));
        Assert.Equal(1u << 24, MapPrefabDef.GetMapTileCityPfbKey(5, CampPosition.POSITION_LEADER, null));
        Assert.False(CampLeadershipProxy.IsOffice(CampPosition.POSITION_MASSES));
    }

    [Fact]
    public void TheCampWarHallShowsTheCampsRankingAndItsRankRewards()
    {
        try
        {
            App.GUIMgr.OpenDialog(GUIDialogId.CampWar, false);
            CampWarDialog hall = Dialog<CampWarDialog>(GUIDialogId.CampWar);
            Assert.True(NetTests.RunUntil(() => hall.scoreView.rankList.GetComponentInChildren<CampWarRankItem>() != null, 10));
            Assert.Equal(App.ProxyMgr.PlayerProxy.player.name, hall.scoreView.rankList.GetComponentInChildren<CampWarRankItem>().lblName.text);
            Assert.Equal("dialog.camp_war.state.open", hall.lblState.text);
            // The ranking took the player into his camp first, as its leader, and he is told so.
            Assert.True(App.ProxyMgr.CampLeadershipProxy.IsLeader());

            Tap(hall.btnRankReward.gameObject);
            CampWarRankRewardDialog rewards = Dialog<CampWarRankRewardDialog>(GUIDialogId.CampWarRankReward);
            Assert.Equal(2, rewards.rewardGrid.GetComponentsInChildren<CampWarRankRewardItem>().Length);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);
        }
    }

    /// <summary>
    /// The map, once a shell of the kind asked stands on it: the first.
    /// </summary>
    private static T EnterMapWith<T>() where T : MapTileShellBase
    {
        Tap(App.GUIMgr.MainChrome.transform.Find("MapMenu(Clone)/btnSwitchSceneMap").gameObject);
        T shell = null;
        Assert.True(NetTests.RunUntil(() => MapView.Current != null && (shell = MapView.Current.GetComponentInChildren<T>()) != null, 10));
        return shell;
    }

    private static void BackToTheCity()
    {
        GameUtils.SwitchToCityScene();
        NetTests.RunUntil(() => App.SceneMgr.IsInCityScene, 10);
        EngineHost.RunFor(1f);
    }

    [Fact]
    public void TheStrongholdsTileTellsWhenItsFortressRoundEndsAndTheTownsTileOpensItsInformation()
    {
        try
        {
            MapTileStrongholdShell stronghold = EnterMapWith<MapTileStrongholdShell>();
            EngineHost.RunFor(1f);
            MapView.Current.DoClickOnTile(stronghold.coord);
            FortressInfoView info = null;
            Assert.True(NetTests.RunUntil(() => (info = App.GUIMgr.MainChrome.GetComponentInChildren<FortressInfoView>()) != null && info.lbNotOccRemindTime.text.Contains("border_fortress.tile.end_in"), 10));
            // The town's main unit stands on its tile, whose tap opens the town's information.
            EngineHost.RunFor(3f);
            MapTileShellTownMainUnit town = MapView.Current.GetComponentInChildren<MapTileShellTownMainUnit>();
            MapView.Current.DoClickOnTile(town.coord);
            MapCityWarBuildingInfoView townInfo = null;
            Assert.True(NetTests.RunUntil(() => (townInfo = App.GUIMgr.MainChrome.GetComponentInChildren<MapCityWarBuildingInfoView>()) != null, 10));
            Assert.Equal("city_war.name.1 Lv1", townInfo.lblTownName.text);
        }
        finally
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            BackToTheCity();
        }
    }

    /// <summary>
    /// A team the server keeps gathers at a field of the map, is recalled and comes home: the
    /// tournament scores what it brought by its gathering rule, and its ranking lists the player
    /// with that score.
    /// </summary>
    [Fact]
    public void AGatheringMarchHomeScoresInTheTournamentsRanking()
    {
        try
        {
            MapTileShellResource field = EnterMapWith<MapTileShellResource>();
            MarchTeam team = new MarchTeam { marchTeamId = "event-tests-gatherers", position = 0, status = MarchTeamStatus.TEAM_IDLE };
            lock (mGame.Server.State)
            {
                General general = ProtoBuf.Serializer.DeepClone(mGame.Player.generals.generalList[0]);
                general.unitType = "infantry";
                general.unitLevel = 1;
                general.unitQty = 10;
                team.generalList.Add(general);
                mGame.Player.marchTeams.marchTeam.Add(team);
            }
            mGame.Server.Push(p => p == mGame.Player, ResponseId.MARCH_TEAM_LIST, mGame.Player.marchTeams);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId) != null, 5));
            App.ProxyMgr.MarchProxy.RequestMiningMarch(App.ProxyMgr.CityProxy.city.Coord(), field.coord, team.marchTeamId, MarchStartPositionType.POSITION_NONE);
            Assert.True(NetTests.RunUntil(() => team.status == MarchTeamStatus.TEAM_MINING, 30));
            System.Threading.Thread.Sleep(2000);
            App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(team.marchTeamId);
            Assert.True(NetTests.RunUntil(() => team.status == MarchTeamStatus.TEAM_IDLE, 30));

            App.GUIMgr.OpenDialog(GUIDialogId.TournamentPlayerRanks, new Tupple<string, bool> { Item1 = mGame.Player.tournaments.tournamentList[0].id, Item2 = false });
            TournamentPlayerRankDialog ranks = Dialog<TournamentPlayerRankDialog>(GUIDialogId.TournamentPlayerRanks);
            TournamentPlayerRankListItem row = null;
            Assert.True(NetTests.RunUntil(() => (row = ranks.lsvPlayerRank.GetComponentInChildren<TournamentPlayerRankListItem>()) != null, 10));
            Assert.True(mGame.Player.tournamentScore > 0);
            Assert.Equal(mGame.Player.tournamentScore.ToString(), row.lblScore.text);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            BackToTheCity();
        }
    }

    /// <summary>
    /// The camp's first player to look at its leadership leads it; in its information's offices he
    /// taps a free office's plus and appoints another of its players, who then holds it.
    /// </summary>
    [Fact]
    public void TheCampsLeaderAppointsAnotherOfItsPlayersToAnOffice()
    {
        try
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.CampLeadershipView, CampLeaderElectView.SubViewType.information });
            CampLeaderInfoSubView offices = null;
            Assert.True(NetTests.RunUntil(() => (offices = App.GUIMgr.MainChrome.GetComponentInChildren<CampLeaderInfoSubView>()) != null && App.ProxyMgr.CampLeadershipProxy.IsLeader(), 10));
            string token;
            GameServer.PlayerState other = mGame.Server.State.CreatePlayer(mGame.Server.State.Register("event-tests-other", out token), GameServer.ServerState.REALM_ID, CampType.CAMP_TYPE_N);
            lock (mGame.Server.State)
            {
                GameServer.Camp.Of(mGame.Server.State, other);
            }

            CampLeaderInfoItem[] items = offices.drag_content.GetComponentsInChildren<CampLeaderInfoItem>();
            Assert.True(NetTests.RunUntil(() => items[0].set_data_status, 10));
            CampLeaderInfoItem office = items[1];
            Tap(office.btn_plus.gameObject);
            CampPositionAppointDialog appoint = Dialog<CampPositionAppointDialog>(GUIDialogId.AppointPosition);
            Assert.True(NetTests.RunUntil(() => appoint.grid_view.GetComponentInChildren<CampPositionCandidateItem>() != null, 10));
            Tap(appoint.grid_view.GetComponentInChildren<CampPositionCandidateItem>().gameObject);
            Tap(appoint.btn_confirm.gameObject);
            Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);

            Assert.True(NetTests.RunUntil(() => office.lbl_name.text == other.player.name, 10));
            Assert.Equal(CampPosition.POSITION_PRIMEMINISTER, other.player.campPosition);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            EngineHost.RunFor(1f);
        }
    }
}
