using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The world map jobs in the city the game logs into against the server stand-in: the map and its
/// tiles, bookmarks, marches, PvE and the battle scenes, and the reports the battles bring.
/// </summary>
public partial class MapJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public MapJobTests(GameAgainstServerFixture game)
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

    private static List<T> Rows<T>(UIGrid grid) where T : Component
    {
        var rows = new List<T>();
        foreach (T row in grid.GetComponentsInChildren<T>())
            rows.Add(row);
        return rows;
    }

    /// <summary>
    /// The first menu item of the info view of type T the tile's tap opens, once it shows.
    /// </summary>
    private static CityInfoMenuItem TileMenuItem<T>(Coord tile, System.Func<T, GameObject> menu) where T : Component
    {
        MapView.Current.DoClickOnTile(tile);
        System.Func<CityInfoMenuItem> item = () => App.GUIMgr.MainChrome.GetComponentInChildren<T>() == null ? null
            : menu(App.GUIMgr.MainChrome.GetComponentInChildren<T>()).GetComponentInChildren<CityInfoMenuItem>();
        Assert.True(NetTests.RunUntil(() => item() != null, 5));
        return item();
    }

    private static Transform Menu(string name)
    {
        return App.GUIMgr.MainChrome.transform.Find(name + "(Clone)");
    }

    /// <summary>
    /// The world map opens from the city's map button at the player's city, whose tile a tap opens
    /// the info of.
    /// </summary>
    [Fact]
    public void TheMapOpensAtTheCityWhoseTileATapShows()
    {
        try
        {
            EnterMap();
            Assert.Equal(App.ProxyMgr.CityProxy.city.Coord(), MapView.Current.At);

            Tap(MapView.Current.GetComponentInChildren<MapTileShellCity>().gameObject);
            MapCityInfoView info = App.GUIMgr.MainChrome.GetComponentInChildren<MapCityInfoView>();
            Assert.NotNull(info);
            Assert.Equal("X:" + mGame.Player.city.x + " Y:" + mGame.Player.city.y, info.lblCoord.text);
            App.GUIMgr.MainChrome.CloseCityInfoView();

            // The map's illustration button lists the map's kinds, the first selected; a tap on
            // another row selects it and shows its description.
            Tap(Menu("MapGuideMenu").gameObject);
            MapSceneGuideView guide = TestSupport.Dialog<MapSceneGuideView>(GUIDialogId.MapSceneGuide);
            Assert.Equal("City", GuideSelected(guide).lbl_name.text);
            MapSceneGuideItem[] rows = guide.guide_list_view.GetComponentsInChildren<MapSceneGuideItem>();
            Tap(rows[2].gameObject);
            Assert.Equal(rows[2], GuideSelected(guide));
            Assert.Equal("The dead hold this space.", guide.tips_anchor.GetComponentInChildren<MapSceneTipsInfo>().content.text);
            Tap(guide.btn_close.gameObject);

            // Zoomed out, the full map's legend (which an arrow marks) and its back button are the
            // map guide's triggers; the back button comes back to the near map.
            Tap(Menu("MapMenu").Find("btnTopMap").gameObject);
            FullMapMenu full = null;
            Assert.True(NetTests.RunUntil(() => (full = App.GUIMgr.MainChrome.GetComponentInChildren<FullMapMenu>()) != null && MapView.Current.State == MapView.LodState.Lod1, 10));
            Assert.Equal(FTETriggerDefine.MapGuideIllustration, full.toggleCapital.GetComponent<FTETrigger>().triggerName);
            AssertTrigger(FTETriggerDefine.MoveCityMapGoBtn, full.btnBack);
            Tap(full.btnBack.gameObject);
            Assert.True(NetTests.RunUntil(() => MapView.Current.State == MapView.LodState.Lod0, 10));
        }
        finally
        {
            LeaveMap();
        }
    }

    /// <summary>
    /// The illustration dialog's one selected row, once it lists every row of the table.
    /// </summary>
    internal static MapSceneGuideItem GuideSelected(MapSceneGuideView guide)
    {
        MapSceneGuideItem[] rows = guide.guide_list_view.GetComponentsInChildren<MapSceneGuideItem>();
        Assert.Equal(GDSKit.world_map_illustration.GetCount(), rows.Length);
        return Assert.Single(rows, row => row.obj_select_item.activeSelf);
    }

    internal static void EnterMap()
    {
        Tap(Menu("MapMenu").Find("btnSwitchSceneMap").gameObject);
        Assert.True(NetTests.RunUntil(() => MapView.Current != null && MapView.Current.GetComponentInChildren<MapTileShellCity>() != null, 10));
        EngineHost.RunFor(1f);
    }

    internal static void LeaveMap()
    {
        if (App.SceneMgr.IsInMapScene)
        {
            // The map menu's switch button takes the player back to the city.
            Tap(Menu("MapMenu").Find("btnSwitchSceneCity").gameObject);
            Assert.True(NetTests.RunUntil(() => App.SceneMgr.IsInCityScene, 10));
            EngineHost.RunFor(1f);
        }
    }

    /// <summary>
    /// The music playing: the clips of the sound manager's playing audio sources that are music.
    /// </summary>
    internal static string Music()
    {
        return string.Join(" ", System.Array.ConvertAll(System.Array.FindAll(App.SoundMgr.GetComponents<AudioSource>(),
            a => a.isPlaying && a.clip.name.StartsWith("bgm_")), a => a.clip.name));
    }

    /// <summary>
    /// Frames at the clock's pace, as the player host runs them, until done: the client's server
    /// clock, by which a battle's end is reckoned, runs on the frames' time.
    /// </summary>
    internal static bool RunInRealTime(System.Func<bool> done, double seconds)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        float start = Time.realtimeSinceStartup;
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
        {
            if (Time.realtimeSinceStartup - start < clock.Elapsed.TotalSeconds)
                EngineHost.RunFrame();
            else
                System.Threading.Thread.Sleep(2);
        }
        return done();
    }

    /// <summary>
    /// A team made of the player's general with ten troops, through the squad's request; one made
    /// before leads ten again where a battle took some.
    /// </summary>
    internal static MarchTeam MakeTeam()
    {
        if (App.ProxyMgr.MarchTeamProxy.marchTeamList.marchTeam.Count > 0)
        {
            // A team left without troops is no available one.
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null || App.ProxyMgr.MarchTeamProxy.marchTeamList.marchTeam[0].status == MarchTeamStatus.TEAM_IDLE, 30));
            MarchTeam made = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() ?? App.ProxyMgr.MarchTeamProxy.marchTeamList.marchTeam[0];
            return made.generalList[0].unitQty < 10 ? Troops(made, 10) : made;
        }
        // The team takes its troops from the city's.
        TrainInfantry();
        General general = App.ProxyMgr.GeneralProxy.GetGeneralListForMarchteam().Find(g => true) ?? App.ProxyMgr.GeneralProxy.GeneralList.generalList[0];
        MarchTeamVO vo = new MarchTeamVO { cityId = App.ProxyMgr.CityProxy.city.id, position = 0 };
        vo.teamConfiguration.Add(new MarchTeamVO.TeamConfiguration { generalId = general.id, unitType = "infantry", unitLevel = 1, unitQty = 10, teamPosition = 1 });
        App.ProxyMgr.MarchTeamProxy.CreateMarchTeam(vo);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null, 5));
        return App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
    }

    /// <summary>
    /// Infantry trained in the city, ten unless told: the training lasts its troops' time, so it
    /// is sped up.
    /// </summary>
    internal static void TrainInfantry(ulong quantity = 10)
    {
        App.ProxyMgr.TroopProxy.RequestTraining(common.RequestId.H_TRAIN_UNIT, "infantry", 1, quantity);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.TrainingJobs.Count == 1));
        App.ProxyMgr.JobProxy.RequestInstantJob(App.ProxyMgr.JobProxy.TrainingJobs[0].JobID);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.TrainingJobs.Count == 0));
    }

    /// <summary>
    /// The gather offered by a resource field's info sends the team there; it gathers, is recalled
    /// while at it and comes home with the food gathered so far, less than its troops carry, which
    /// the field's info shows it holds no more. Its report, its content asked for as the report
    /// dialog opens, shows the field's resource and place in the gather view.
    /// </summary>
    [Fact]
    public void AGatherMarchRecalledComesHomeWithWhatItGathered()
    {
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            Coord city = App.ProxyMgr.CityProxy.city.Coord();
            MapTileShellResource field = null;
            foreach (MapTileShellResource shell in MapView.Current.GetComponentsInChildren<MapTileShellResource>())
                if (field == null || App.ProxyMgr.MapProxy.GetLoopCountBetweenTwoPos(shell.coord.x, shell.coord.y, city.x, city.y) < App.ProxyMgr.MapProxy.GetLoopCountBetweenTwoPos(field.coord.x, field.coord.y, city.x, city.y))
                    field = shell;
            ulong food = mGame.Player.city.food;

            MapView.Current.DoClickOnTile(field.coord);
            EngineHost.RunFor(1f);
            MapResourceInfoView info = App.GUIMgr.MainChrome.GetComponentInChildren<MapResourceInfoView>();
            ulong remain = ulong.Parse(info.lblRemainValue.text);
            CityInfoMenuItem gather = info.menuGo.GetComponentInChildren<CityInfoMenuItem>();
            Assert.Equal("button.gather", gather.lblMenu.text);
            Tap(gather.btnMenu.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_MINING, 20));
            // The server's clock counts whole seconds of gathering.
            System.Threading.Thread.Sleep(2000);

            App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(team.marchTeamId);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 20));
            EngineHost.RunFor(0.5f);
            Assert.Empty(App.ProxyMgr.MarchProxy.Marches);
            ulong gathered = App.ProxyMgr.CityProxy.city.food - food;
            Assert.InRange(gathered, 1UL, 99UL);
            // The field holds what was gathered no more.
            MapView.Current.DoClickOnTile(field.coord);
            EngineHost.RunFor(1f);
            Assert.Equal(remain - gathered, ulong.Parse(App.GUIMgr.MainChrome.GetComponentInChildren<MapResourceInfoView>().lblRemainValue.text));
            App.GUIMgr.MainChrome.CloseCityInfoView();

            ResourceReportView report = Report<ResourceReportView>(mGame.Player.mails.mailList.FindLast(m => m.mailType == MailType.GATHER_REPORT).id);
            Assert.True(NetTests.RunUntil(() => report.lblResource.text == DI18n.T("common.food"), 5));
            Assert.Equal("(" + field.coord.x + ", " + field.coord.y + ")", report.coordAnchor.GetComponentInChildren<BattleReportCoord>().lblCoord.text);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// The report dialog on a report the mailbox lists, as the mail list opens it, and its view of
    /// type T once its content has come.
    /// </summary>
    private static T Report<T>(string id) where T : Component
    {
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MailProxy.GetMailSummary(id) != null, 5));
        App.GUIMgr.OpenDialog(GUIDialogId.Report, new Tupple<MailList, string> { Item1 = App.ProxyMgr.MailProxy.SelectTotalMessageByTypeAndPage(MailCategory.MAIL_CATEGORY_REPORTS, 1), Item2 = id });
        return SocialJobTests.Shown(() => Object.FindObjectOfType<T>());
    }

    /// <summary>
    /// A PvE space's attack, from its tile's info through the squad dialog, sends the team; the
    /// team's row in the console, tapped while it fights, plays the battle in the PvE battle scene
    /// to its result, and the battle's report comes to the mailbox; its replay plays the battle in
    /// the PvE battle scene again to the same result, lost (its ten monsters match the ten troops),
    /// which took the team's ten troops. The city, the map and the battle each play their own music.
    /// </summary>
    [Fact]
    public void APvESpaceAttackedFromItsTileIsWatchedToItsResultAndReportedAndItsReportReplaysIt()
    {
        try
        {
            Assert.Equal("bgm_city", Music());
            EnterMap();
            Assert.Equal("bgm_map", Music());
            MarchTeam team = MakeTeam();
            Tap(TileMenuItem<MapPVESpaceInfoView>(MapView.Current.GetComponentInChildren<MapTileShellPVE>().coord, v => v.menuGo).btnMenu.gameObject);
            Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnAttack.gameObject);
            Assert.True(RunInRealTime(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_BATTLE, 30));
            // The battle lasts a turn for each troop that falls: the team's ten and as many monsters.
            Assert.Equal(20UL, mGame.Player.battles.battleList[0].result.total_turns);

            RunInRealTime(() => false, 1);
            Menu("ConsoleMenu").Find("marchTeamMenu/ConsoleNavigationTeamMenuItem(Clone)").GetComponent<ConsoleNavigationTeamMenuItem>().OnMenuClick();
            Assert.True(RunInRealTime(() => App.SceneMgr.CurrentSceneId == SceneId.scn_pve_wild, 5));
            Assert.True(NetTests.RunUntil(() => Music() == "bgm_battle", 5));
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.BattleResult) != null, 60));
            Assert.True(NetTests.RunUntil(() => mGame.Player.mails.mailList.Exists(m => m.mailType == MailType.PVE_BATTLE_REPORT)
                && App.ProxyMgr.MailProxy.GetMailSummary(mGame.Player.mails.mailList.FindLast(m => m.mailType == MailType.PVE_BATTLE_REPORT).id) != null, 30));
            Tap(Dialog<BattleResultDialog>(GUIDialogId.BattleResult).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.SceneMgr.IsInMapScene, 10));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));
            // The battle lost took the ten troops the report says the team lost.
            Assert.Equal(0UL, App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).generalList[0].unitQty);

            BattleReportView report = Report<BattleReportView>(mGame.Player.mails.mailList.FindLast(m => m.mailType == MailType.PVE_BATTLE_REPORT).id);
            Assert.True(NetTests.RunUntil(() => report.lblHeaderSubject.text == "battle_lose", 5));
            Tap(report.btnReplay.gameObject);
            Assert.True(NetTests.RunUntil(() => App.SceneMgr.CurrentSceneId == SceneId.scn_pve_wild && BattleV3.BattleViewNew.Instance != null, 10));
            Assert.Equal(BattleV3.WatchType.PVE_WILD, BattleV3.BattleViewNew.Instance.WatchType);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.BattleResult) != null, 240));
            BattleResultDialog result = Dialog<BattleResultDialog>(GUIDialogId.BattleResult);
            EngineHost.RunFor(1f);
            Assert.True(result.objLose.activeSelf);
            Tap(result.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.SceneMgr.IsInMapScene && MapView.Current != null, 10));
            EngineHost.RunFor(2f);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// The attack from another device's city tile sends the team there, and the battle's report
    /// comes to both before the team is home. The report lists the battle with both sides, the player's in
    /// his own colour; the device's first look at a battle won asks for the rating, whose answer
    /// gives its reward with its toaster, then the follow-up. The report's share button opens the
    /// share dialog once, which sends it to the world chat. The other side's report, shared, opens
    /// from the share, the server finding it in that player's mailbox.
    /// </summary>
    [Fact]
    public void AnotherDevicesCityAttackedReportsTheBattleToBoth()
    {
        GameServer.PlayerState rival = OtherDevice.Play(mGame.Server, "map-rival");
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            Coord city = new Coord((int)rival.city.x, (int)rival.city.y);
            // The map asks for the blocks in view as they change: it looks elsewhere, then at his city.
            App.ProxyMgr.MapProxy.MoveTo(new Coord(city.x + 100, city.y));
            EngineHost.RunFor(1f);
            App.ProxyMgr.MapProxy.MoveTo(city);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(city) != null && App.ProxyMgr.MapProxy.GetTileData(city).cityData != null, 10));
            CityInfoMenuItem attack = TileMenuItem<MapCityInfoView>(city, v => v.menuGo);
            Assert.Equal("button.attack", attack.lblMenu.text);
            Tap(attack.btnMenu.gameObject);
            Assert.True(NetTests.RunUntil(() => rival.mails.mailList.Exists(m => m.mailType == MailType.PVP_BATTLE_REPORT), 30));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));

            string report = mGame.Player.mails.mailList.FindLast(m => m.mailType == MailType.PVP_BATTLE_REPORT).id;
            BattleReportView view = Report<BattleReportView>(report);
            BattleReportListItem row = SocialJobTests.Shown(() => view.reportList.GetComponentInChildren<BattleReportListItem>());
            Assert.EndsWith(mGame.Player.player.name, row.attackerSideItem.labelName.text);
            Assert.EndsWith(rival.player.name, row.defenderSideItem.labelName.text);
            Assert.Equal(row.attackerSideItem.colorConfig.ally, row.attackerSideItem.spriteColor.color);
            ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
            Tap(Dialog<CommentDialog>(GUIDialogId.CommentDialog).transform.Find("btnPositive").gameObject);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<MailRewardToaster>() != null, 5));
            Assert.Equal(gold + 100, App.ProxyMgr.PlayerProxy.player.gold);
            // The follow-up opens once the toaster is tapped away.
            Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.GoToCommentDialog));
            EngineHost.RunFor(1f);
            Tap(App.GUIMgr.toasterContainer.GetComponentInChildren<MailRewardToaster>().gameObject);
            Assert.NotNull(Dialog<GoToCommentDialog>(GUIDialogId.GoToCommentDialog));
            App.GUIMgr.CloseDialog(GUIDialogId.GoToCommentDialog);

            Tap(view.btnShare);
            ChatShareDialog share = SocialJobTests.Shown(() => Object.FindObjectOfType<ChatShareDialog>());
            Assert.Single(Object.FindObjectsOfType<ChatShareDialog>());
            Tap(share.transform.Find("btnWorld").gameObject);
            Tap(share.transform.Find("btnSend").gameObject);
            Assert.True(NetTests.RunUntil(() => mGame.Server.State.chat.Exists(l => l.messageInfo.shareInfo != null && l.messageInfo.shareInfo.shareId == report), 5));
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);

            ChatShareUtils.ClickShare(new ShareInfo { type = ChatMsgType.SHARE_BATTLEREPORT, id = rival.mails.mailList.FindLast(m => m.mailType == MailType.PVP_BATTLE_REPORT).id,
                battleType = BattleType.BATTLE_TYPE_CITY, sharePlayerId = rival.player.id });
            Assert.Equal("battle_lose", SocialJobTests.Shown(() => Object.FindObjectOfType<ReportDialog>()).lblTitle.text);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// In an alliance, a level 5 boss's mass, from its tile through the squad and mass time
    /// dialogs, waits with the team in it, counted and listed in the mass list the mass centre's
    /// menu opens; called off, the team is home.
    /// </summary>
    [Fact]
    public void ABossMassWaitsListedTillCalledOff()
    {
        InAlliance(AllianceTitle.ALLIANCE_TITLE_MEMBER);
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            MapTileShellPVEBoss boss = System.Array.Find(MapView.Current.GetComponentsInChildren<MapTileShellPVEBoss>(), b => App.ProxyMgr.MapProxy.GetTileData(b.coord).bossPveData.level == 5);
            CityInfoMenuItem mass = TileMenuItem<MapBossPVESpaceInfoView>(boss.coord, v => v.menuGo);
            Assert.Equal("button.mass", mass.lblMenu.text);
            Tap(mass.btnMenu.gameObject);
            Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnAttack.gameObject);
            Tap(Dialog<MassTimeSelectDialog>(GUIDialogId.MassTimeSelect).btnMass.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_WAIT_MASS, 5));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchProxy.MassAttackCount == 1, 5));
            // The mass list opens from the mass centre's menu, the centre built first.
            LeaveMap();
            CityJobTests.Upgrade(7);
            Tap(CityView.Current.GetSlot(7).gameObject);
            Tap(CityJobTests.InfoMenuButton(2));
            MassListDialog list = Dialog<MassListDialog>(GUIDialogId.MassList);
            Assert.True(NetTests.RunUntil(() => list.massItemListView.GetComponentsInChildren<MassListItem>().Length == 1, 5));
            bool info = false;
            App.ProxyMgr.MarchProxy.RequestMassMarchInfo(App.ProxyMgr.MarchProxy.MassMarchList[0].id, MassMarchType.MASS_MARCH_TYPE_ATTACK, () => info = true, null);
            Assert.True(NetTests.RunUntil(() => info, 5));
            Assert.Equal(team.marchTeamId, App.ProxyMgr.MarchProxy.MassMarchList[0].massMarchInfo.memberList[0].marchTeam.marchTeamId);

            App.ProxyMgr.MarchProxy.RequestDismissMassMarch(App.ProxyMgr.MarchProxy.MassMarchList[0].id);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 5));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// The transport dialog, opened with an alliance member as the member's player info opens it,
    /// refuses more food than the city has; sent, the food leaves the city on a transport march to
    /// the member's city and becomes the member's.
    /// </summary>
    [Fact]
    public void ATransportMarchCarriesFoodToAnAllianceMember()
    {
        GameServer.PlayerState member = InAlliance(AllianceTitle.ALLIANCE_TITLE_MEMBER).members.Find(m => m != mGame.Player);
        ulong food = mGame.Player.city.food, memberFood = member.city.food;
        try
        {
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceTransport, member.Info());
            AllianceTransportDialog dialog = Dialog<AllianceTransportDialog>(GUIDialogId.AllianceTransport);
            dialog.inputFood.value = (food + 1).ToString();
            Tap(dialog.btnOk.gameObject);
            EngineHost.RunFor(1f);
            Assert.Equal(food, mGame.Player.city.food);
            dialog.inputFood.value = "100";
            Tap(dialog.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => System.Linq.Enumerable.Any(App.ProxyMgr.MarchProxy.Marches.Values, m => m.MarchInfo.marchType == MarchType.TRANSPORT_MARCH), 5));
            Assert.Equal(food - 100, App.ProxyMgr.CityProxy.city.food);
            Assert.True(NetTests.RunUntil(() => member.city.food == memberFood + 100, 10));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
        }
    }

    /// <summary>
    /// A treasure's tile opens its info, whose treasure march sends the team to dig it; dug, the
    /// treasure is gone from the map, its report comes and its drop (item_1) is in the bag once
    /// the team is home.
    /// </summary>
    [Fact]
    public void ATreasureOpensFromItsTileAndItsMarchDigsItForItsDrop()
    {
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            Coord tile = MapView.Current.GetComponentInChildren<MapTileTreasureShell>().coord;
            int items = App.ProxyMgr.PlayerItemProxy.GetItemCount("item_1");
            CityInfoMenuItem dig = TileMenuItem<MapTreasureView>(tile, v => v.menuGo);
            Assert.Equal("button.treasure_march", dig.lblMenu.text);
            Tap(dig.btnMenu.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_MINING, 30));
            Assert.Equal(MarchType.TREASURE_MARCH, App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(team.marchTeamId).MarchInfo.marchType);
            // Being dug, the treasure's tile shows its digger, and offers him no march to it.
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(tile).treasureData.status == TreasureStatus.TREASURE_MINING, 5));
            MapView.Current.DoClickOnTile(tile);
            MapTreasureView info = null;
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.MainChrome.cityInfoMenu.Opened && (info = App.GUIMgr.MainChrome.GetComponentInChildren<MapTreasureView>()) != null, 5));
            Assert.Equal(App.ProxyMgr.PlayerProxy.player.name, info.lblOwner.text);
            Assert.Empty(info.menuGo.GetComponentsInChildren<CityInfoMenuItem>());
            App.GUIMgr.MainChrome.CloseCityInfoView();
            // Its info makes it the player's own.
            App.ProxyMgr.TreasureProxy.ReqTreasureInfo(tile);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.TreasureProxy.FindMyTreasure((uint)tile.x, (uint)tile.y) != null, 5));

            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 60));
            Assert.True(App.ProxyMgr.MapProxy.GetTileData(tile) == null || App.ProxyMgr.MapProxy.GetTileData(tile).treasureData == null);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerItemProxy.GetItemCount("item_1") == items + 1, 5));
            MailSummary report = mGame.Player.mails.mailList.FindLast(m => m.mailType == MailType.TREASURE_REPORT);
            Assert.Equal("item_1", mGame.Player.reports[report.id].treasureContent.hijackInfo.itemList[0].name);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// A bookmark made in the bookmark dialog under a category is kept by the server and listed
    /// under that category's tab only; deleted from the list, it goes from the server too.
    /// </summary>
    [Fact]
    public void ABookmarkIsKeptUnderItsCategoryListedAndDeleted()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, BookmarkProxy.GenerateBookMark(new Coord(120, 130)) });
        BookmarkEditView edit = Dialog<BookmarkEditView>(GUIDialogId.BookmarkEdit);
        EngineHost.RunFor(0.5f);
        edit.inputName.value = "Mine";
        Tap(edit.toggleEnemy.gameObject);
        Tap(edit.btnOk.gameObject);
        Assert.True(NetTests.RunUntil(() => mGame.Player.bookmarks.bookmarks.Count == 1, 5));
        Assert.Equal(BookmarkCategory.ENEMY, mGame.Player.bookmarks.bookmarks[0].category);

        App.GUIMgr.OpenDialog(GUIDialogId.BookMarkList, new Coord(0, 0));
        BookmarkListDialog list = Dialog<BookmarkListDialog>(GUIDialogId.BookMarkList);
        EngineHost.RunFor(1f);
        List<BookMarkListItem> tabs = Rows<BookMarkListItem>(list.categoryGrid);
        Assert.Equal("dialog.bookmark.category.enemy(1)", tabs[2].lblName.text);
        Assert.Empty(Rows<BookmarkItem>(list.bookmarkGrid));
        Tap(tabs[2].tglButton.gameObject);
        BookmarkItem row = Assert.Single(Rows<BookmarkItem>(list.bookmarkGrid));
        Assert.Equal("Mine", row.lblName.text);
        Assert.Equal("X:120 Y:130", row.lblCoord.text);

        Tap(row.btnDelete.gameObject);
        Assert.True(NetTests.RunUntil(() => Rows<BookmarkItem>(list.bookmarkGrid).Count == 0, 5));
        Assert.Empty(mGame.Player.bookmarks.bookmarks);
        Assert.Equal("dialog.bookmark.category.enemy(0)", tabs[2].lblName.text);
        App.GUIMgr.CloseDialog(GUIDialogId.BookMarkList);
        EngineHost.RunFor(0.5f);
    }
}
