using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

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

    [Fact]
    public void TheEventCentresTournamentOpensTheDailyActivitysTournamentsAndOneOpensTheTournamentView()
    {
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
            TournamentView view = null;
            Assert.True(NetTests.RunUntil(() => (view = UnityEngine.Object.FindObjectOfType<TournamentView>()) != null && view.trSummaryRoot.gameObject.activeSelf, 5));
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
            EngineHost.RunFrame();
        }
    }

    /// <summary>
    /// The kingdom quest guide a level-up picks (the guides function_unlock names before it met)
    /// opens the daily activity on its kingdom page, which starts the guide; its assistant's lines
    /// tapped through, it ends on that page.
    /// </summary>
    [Fact]
    public void TheKingdomQuestGuideStartsOnTheDailyActivitysKingdomPageAndEndsThere()
    {
        try
        {
            foreach (TriggerFTE met in new[] { TriggerFTE.MapSceneUnlock, TriggerFTE.GeneralEnhancement, TriggerFTE.GeneralSkill, TriggerFTE.Equipment,
                TriggerFTE.Luckydraw, TriggerFTE.MysteryShop, TriggerFTE.TradeStation, TriggerFTE.Arena })
                App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(met.ToString());
            // What a level-up's reward toaster runs once the toasters are gone.
            FTETriggerCondition.isLevelUp = true;
            FTETriggerCondition.CheckForLevelUnlockFTE();
            FTEMask mask = null;
            Assert.True(NetTests.RunUntil(() => (mask = UnityEngine.Object.FindObjectOfType<FTEMask>()) != null, 5));
            Assert.Equal(TriggerFTE.NONE, FTETriggerCondition.prepareToDoFTE);
            Assert.True(NetTests.RunUntil(() => mask.typing.GetComponent<UILabel>().text == "trigger_fte.daily_quest.step_1", 5));
            Assert.True(NetTests.RunUntil(() =>
            {
                if (mask != null && mask.npc.gameObject.activeInHierarchy && Time.frameCount % 15 == 0)
                    EngineHost.Tap(mask.npc.gameObject);
                return mask == null;
            }, 20));
            Assert.True(Child(Layout("dailyActivityLayout"), "pageKingdom").activeSelf);
        }
        finally
        {
            App.GUIMgr.CloseLuaLayout("dailyActivityLayout");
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
    /// A horn bought in the store and used from the bag opens the horse race lamp's message screen;
    /// the message sent takes the horn and runs on the marquee.
    /// </summary>
    [Fact]
    public void AHornUsedFromTheBagRunsItsMessageOnTheMarquee()
    {
        try
        {
            // The shop is opened in the city, where a battle played before may have left the game.
            EngineHost.RunFor(5f);
            BackToTheCity();
            Tap(App.GUIMgr.MainChrome.transform.Find("MapMenu(Clone)/btnShop").gameObject);
            ItemShopView shop = null;
            Assert.True(NetTests.RunUntil(() => (shop = App.GUIMgr.MainChrome.GetComponentInChildren<ItemShopView>()) != null, 5));
            System.Func<ItemListItem> horn = () =>
            {
                Tap(System.Array.Find(shop.itemFilterView.GetComponentsInChildren<ItemFilterItem>(), f => f.lblTitle.text == "common.item_general").gameObject);
                ItemListItem row = null;
                Assert.True(NetTests.RunUntil(() => (row = System.Array.Find(shop.itemListView.listView.GetComponentsInChildren<ItemListItem>(), i => i.lblTitle.text == "item.item_horn.name")) != null, 5));
                return row;
            };
            Tap(shop.typeMenus[(int)ItemFilterType.Store].toggle.gameObject);
            Tap(horn().btnBuy.gameObject);
            Tap(Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation).btnFunction);
            Assert.True(NetTests.RunUntil(() => mGame.Player.items.itemList.Exists(i => i.name == "item_horn"), 5));
            Tap(shop.typeMenus[(int)ItemFilterType.Inventory].toggle.gameObject);
            Tap(horn().btnUse.gameObject);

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
            SaveArenaTeam(opponent.buttonFight.gameObject);

            Tap(opponent.buttonFight.gameObject);
            Assert.True(NetTests.RunUntil(() => played, 10));
            Assert.Equal(10u, App.ProxyMgr.ArenaProxy.arenaFightInfo.lastRank);
            // The battle is played to its result and left, its cloud lifting, before the next fight.
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.BattleResult) != null, 30));
            Tap(Dialog<BattleResultDialog>(GUIDialogId.BattleResult).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.Arena) != null && UnityEngine.Object.FindObjectOfType<GlobalCloudMask>() == null, 30));
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);
        }
    }

    /// <summary>
    /// The arena lists its robots through its opponent rows as robots and offers the next ones on
    /// a change; a win gives the rank's gold, which ends the fight cooldown, and its arena tokens,
    /// which buy a ware at the arena shop.
    /// </summary>
    [Fact]
    public void TheArenasRobotsChangeAndAWinsGoldEndsTheCooldownAndItsTokensBuyAWare()
    {
        ArenaProxy proxy = App.ProxyMgr.ArenaProxy;
        App.GUIMgr.OpenDialog(GUIDialogId.Arena, null);
        ArenaDialog arena = Dialog<ArenaDialog>(GUIDialogId.Arena);
        AssertTrigger(FTETriggerDefine.ArenaSquadButton, arena.btnSquad);
        Assert.True(NetTests.RunUntil(() => arena.opponentGrid.GetComponentInChildren<ArenaOpponentItem>() != null, 10));
        ArenaOpponentItem robot = arena.opponentGrid.GetComponentInChildren<ArenaOpponentItem>();
        Assert.Equal(DI18n.T("dialog.arena.robot.name"), robot.labelName.text);
        Assert.Equal("100", robot.labelLevel.text);
        string rank = robot.labelRank.text;
        Tap(arena.btnRefresh.gameObject);
        Assert.True(NetTests.RunUntil(() => robot.labelRank.text != rank, 5));

        if (!proxy.IsArenaTeamReady())
            SaveArenaTeam(arena.btnSquad.gameObject);
        // A fight of a test before this one has its cooldown ended first.
        if (proxy.GetChallengeCD() > 0)
            EndArenaCooldown(arena);
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
        int score = proxy.ArenaInfo.Score;
        Tap(robot.buttonFight.gameObject);
        Assert.True(NetTests.RunUntil(() => proxy.ArenaInfo.Score == score + 20, 10));
        Assert.Equal(gold + 20, App.ProxyMgr.PlayerProxy.player.gold);
        Tap(Dialog<BattleResultDialog>(GUIDialogId.BattleResult).btnOk.gameObject);
        arena = Dialog<ArenaDialog>(GUIDialogId.Arena);
        EndArenaCooldown(arena);
        Assert.Equal(gold + 20 - 10, App.ProxyMgr.PlayerProxy.player.gold);

        score = proxy.ArenaInfo.Score;
        Tap(arena.btnShop.gameObject);
        ArenaShopListItem ware = null;
        Assert.True(NetTests.RunUntil(() => (ware = App.GUIMgr.MainChrome.GetComponentInChildren<ArenaShopListItem>()) != null, 20));
        int books = App.ProxyMgr.PlayerItemProxy.GetSkillBookCount();
        Tap(ware.btnBuy.gameObject);
        Tap(Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation).btnFunction);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerItemProxy.GetSkillBookCount() == books + 1 && proxy.ArenaInfo.Score == score - 10, 5));
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        EngineHost.RunFor(1f);
    }

    /// <summary>
    /// The team dialog the tap opens, once the saved team it asks for has come (its answer lays the
    /// toggles again): its first general's toggle, off, is tapped on and the team saved.
    /// </summary>
    internal static void SaveArenaTeam(GameObject opener)
    {
        bool received = false;
        EventKit.EventMgr.PostDelegate seen = (id, param) => received |= id == EventId.ArenaTeamReceived;
        App.EventMgr.PostHandler += seen;
        try
        {
            Tap(opener);
            ArenaTeamDialog team = Dialog<ArenaTeamDialog>(GUIDialogId.ArenaTeam);
            Assert.True(NetTests.RunUntil(() => received, 10));
            UIToggle general = team.generalGrid.GetComponentInChildren<UIToggle>();
            Assert.False(general.value);
            Tap(general.gameObject);
            Tap(team.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.ArenaProxy.IsArenaTeamReady(), 10));
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
        }
    }

    private static void EndArenaCooldown(ArenaDialog arena)
    {
        Tap(arena.btnResetCD.gameObject);
        Tap(Dialog<GoldFinishDialog>(GUIDialogId.GoldFinish).buttonBuy.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.ArenaProxy.GetChallengeCD() == 0, 5));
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
        if (!App.SceneMgr.IsInCityScene)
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
    /// A team made of the player's general and troops gathers at a field of the map, is recalled
    /// and comes home: the realm's tournament scores what it brought by its gathering rule, and its
    /// ranking lists the player with that score after another player who scored more.
    /// </summary>
    [Fact]
    public void AGatheringMarchHomeScoresInTheTournamentsRanking()
    {
        try
        {
            MapTileShellResource field = EnterMapWith<MapTileShellResource>();
            string team = MapJobTests.MakeTeam().marchTeamId;
            App.ProxyMgr.MarchProxy.RequestMiningMarch(App.ProxyMgr.CityProxy.city.Coord(), field.coord, team, MarchStartPositionType.POSITION_NONE);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team).status == MarchTeamStatus.TEAM_MINING, 30));
            System.Threading.Thread.Sleep(2000);
            App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(team);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team).status == MarchTeamStatus.TEAM_IDLE, 30));

            string tournament = mGame.Player.tournaments.tournamentList[0].id;
            Assert.True(NetTests.RunUntil(() => mGame.Player.TournamentScore(tournament) > 0, 5));
            int score = mGame.Player.TournamentScore(tournament);
            // Another player of the realm gathers more, with twice the troops till they are full.
            GameServer.PlayerState rival;
            using (OtherDevice other = new OtherDevice(mGame.Server, "event-tests-rival"))
            {
                other.Gather(20);
                rival = other.Player;
            }
            Assert.True(rival.TournamentScore(tournament) > score);
            App.GUIMgr.OpenDialog(GUIDialogId.TournamentPlayerRanks, new Tupple<string, bool> { Item1 = tournament, Item2 = false });
            TournamentPlayerRankDialog ranks = Dialog<TournamentPlayerRankDialog>(GUIDialogId.TournamentPlayerRanks);
            TournamentPlayerRankListItem[] rows = null;
            Assert.True(NetTests.RunUntil(() => (rows = ranks.lsvPlayerRank.GetComponentsInChildren<TournamentPlayerRankListItem>()).Length == 2, 10));
            Assert.Equal(new[] { rival.player.name, mGame.Player.player.name }, System.Array.ConvertAll(rows, r => r.lblPlayerName.text));
            Assert.Equal(score.ToString(), rows[1].lblScore.text);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            BackToTheCity();
        }
    }

    /// <summary>
    /// The camp's leader, the first of its players to look at its leadership, turns on a skill his
    /// office holds from the skill tab, which then reads it on.
    /// </summary>
    [Fact]
    public void TheCampsLeaderTurnsOnACampSkill()
    {
        try
        {
            // As the battle before leaves the chrome: its result closed, the chrome shown again.
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.ResumeFromHide();
            SocialJobTests.CloseEventMenu();
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.CampLeadershipView, CampLeaderElectView.SubViewType.information });
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CampLeadershipProxy.IsLeader() && UnityEngine.Object.FindObjectOfType<CampLeaderShipViewItem>() != null, 10));
            Tap(System.Array.Find(UnityEngine.Object.FindObjectsOfType<CampLeaderShipViewItem>(), i => i.lblContent.text == DI18n.T("button.camp_skill")).btn.gameObject);
            CampLeaderShipSkillItem skill = null;
            Assert.True(NetTests.RunUntil(() => (skill = System.Array.Find(UnityEngine.Object.FindObjectsOfType<CampLeaderShipSkillItem>(), i => i.lblSkillName.text == "camp_skill.1.name")) != null
                && skill.btnUseSkill.gameObject.activeSelf, 10));
            Tap(skill.btnUseSkill.gameObject);
            Assert.True(NetTests.RunUntil(() => skill.lblUseSkill.text == DI18n.T("button.camp_skill_activated"), 10));
        }
        finally
        {
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            EngineHost.RunFor(1f);
        }
    }

    /// <summary>
    /// The camp's first player to look at its leadership leads it; in its information's offices he
    /// taps a free office's plus and appoints another of its players, who then holds it, as the
    /// camp's diary tells.
    /// </summary>
    [Fact]
    public void TheCampsLeaderAppointsAnotherOfItsPlayersToAnOffice()
    {
        try
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.CampLeadershipView, CampLeaderElectView.SubViewType.information });
            CampLeaderInfoSubView offices = null;
            Assert.True(NetTests.RunUntil(() => (offices = App.GUIMgr.MainChrome.GetComponentInChildren<CampLeaderInfoSubView>()) != null && App.ProxyMgr.CampLeadershipProxy.IsLeader(), 10));
            // Another player of the camp looks at its leadership.
            GameServer.PlayerState other = OtherDevice.Play(mGame.Server, "event-tests-other", (RequestId.H_GET_CAMP_LEADER_SHIP_INFO, RequestVO.CreateEmpty()));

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

            // The camp's diary tells the appointment.
            Tap(System.Array.Find(UnityEngine.Object.FindObjectsOfType<CampLeaderShipViewItem>(), i => i.lblContent.text == DI18n.T("button.camp_log")).btn.gameObject);
            Assert.True(NetTests.RunUntil(() => System.Array.Exists(UnityEngine.Object.FindObjectsOfType<CampLeaderShipLogItem>(), i => i.lblContent.text == "dialog.camp_log.appoint"), 10));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            EngineHost.RunFor(1f);
        }
    }
}

/// <summary>
/// The camp's election, in a realm of its own: another player leads the camp until the player, who
/// signs up and has the only vote, is elected.
/// </summary>
public class CampElectionTests : IClassFixture<GameAgainstServerFixture>
{
    private readonly GameAgainstServerFixture mGame;

    public CampElectionTests(GameAgainstServerFixture game)
    {
        mGame = game;
    }

    /// <summary>
    /// The election tab's sign-up signs the player up; once the vote opens, his vote for himself
    /// counts; once it ends, he leads the camp, the leader before him stands down, and the diary
    /// tells the election.
    /// </summary>
    [Fact]
    public void TheCampElectsTheCandidateWithTheMostVotes()
    {
        // Another player of the camp looks at its leadership first, and leads it.
        GameServer.PlayerState leader = OtherDevice.Play(mGame.Server, "camp-leader", mGame.Player.player.campType, (RequestId.H_GET_CAMP_LEADER_SHIP_INFO, RequestVO.CreateEmpty()));
        try
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.CampLeadershipView, CampLeaderElectView.SubViewType.elect });
            CampLeaderElectSubView elect = null;
            Assert.True(NetTests.RunUntil(() => (elect = UnityEngine.Object.FindObjectOfType<CampLeaderElectSubView>()) != null && elect.btn_sign.isEnabled, 10));
            EngineHost.Tap(elect.btn_sign.gameObject);
            SignCampLeaderDialog sign = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<SignCampLeaderDialog>());
            EngineHost.Tap(sign.transform.Find("btnSign").gameObject);
            Assert.True(NetTests.RunUntil(() => elect.lbl_sign.text == DI18n.T("button.camp_leader_signed_up"), 10));

            Assert.True(NetTests.RunUntil(() => elect.obj_vote.activeSelf, 40));
            EngineHost.Tap(elect.btn_vote.gameObject);
            VoteDialogPlayerItem candidate = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<VoteDialogPlayerItem>());
            EngineHost.Tap(candidate.btn_vote.gameObject);
            Assert.True(NetTests.RunUntil(() => candidate.lbl_ticket_num.text == "1", 10));
            App.GUIMgr.CloseAllDialogs();

            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CampLeadershipProxy.IsLeader(), 40));
            Assert.Equal(CampPosition.POSITION_MASSES, leader.player.campPosition);
            EngineHost.Tap(System.Array.Find(UnityEngine.Object.FindObjectsOfType<CampLeaderShipViewItem>(), i => i.lblContent.text == DI18n.T("button.camp_log")).btn.gameObject);
            Assert.True(NetTests.RunUntil(() => System.Array.Exists(UnityEngine.Object.FindObjectsOfType<CampLeaderShipLogItem>(), i => i.lblContent.text == "dialog.camp_log.new_leader"), 10));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            EngineHost.RunFor(1f);
        }
    }
}
