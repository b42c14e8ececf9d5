using System.Linq;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The alliance's lands on the world map: its stronghold and the boss it summons.
/// </summary>
public partial class MapJobTests
{
    /// <summary>
    /// An alliance's stronghold is built where its vice leader chose, by its march: the open tile's
    /// alliance building menu opens the alliance's territory tab, whose build button places it, and
    /// the station its tile then offers sends the team, which builds it (its endurance full) and
    /// stays; the dismissal the stronghold's troop page opens dismisses the team's troops in it, and
    /// the remove in the building's info takes it off the map, the team turning home.
    /// </summary>
    [Fact]
    public void AStrongholdIsBuiltByItsMarchItsTroopsDismissedAndItIsRemoved()
    {
        InAlliance(AllianceTitle.ALLIANCE_TITLE_VICE_LEADER);
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            Coord tile = BuildStronghold(team);
            Assert.Equal("100000/100000", App.GUIMgr.MainChrome.GetComponentInChildren<MapTerritoryView>().lblEndurance.text);

            Tap(App.GUIMgr.MainChrome.GetComponentInChildren<MapTerritoryView>().btnViewArmyPool.gameObject);
            AllianceStrongHoldGarrisonDialog pool = Dialog<AllianceStrongHoldGarrisonDialog>(GUIDialogId.AllianceStrongHoldGarrison);
            Assert.Equal("10/500000", pool.lblCount.text);
            Tap(pool.btnOk.gameObject);
            AllianceStrongHoldTroopDismissDialog dismiss = Dialog<AllianceStrongHoldTroopDismissDialog>(GUIDialogId.AllianceStrongHoldTroopDismiss);
            Assert.Equal("10", dismiss.lblCount.text);
            Tap(dismiss.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).generalList[0].unitQty == 0, 5));

            Tap(TileMenu<MapTerritoryView>(tile)[0].btnMenu.gameObject);
            Tap(Dialog<AllianceBuildingInfoDialog>(GUIDialogId.AllianceBuildingInfoDialog).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(tile) == null, 5));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));

            // The team takes new troops for the other map tests.
            TrainInfantry();
            MarchTeamVO vo = new MarchTeamVO { cityId = App.ProxyMgr.CityProxy.city.id, marchTeamId = team.marchTeamId, position = team.position };
            vo.teamConfiguration.Add(new MarchTeamVO.TeamConfiguration { generalId = team.generalList[0].id, unitType = "infantry", unitLevel = 1, unitQty = 10, teamPosition = 1 });
            App.ProxyMgr.MarchTeamProxy.UpdateMarchTeam(vo);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null, 5));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// Another alliance's stronghold offers the mass, whose time dialog names the target's alliance
    /// by its tag and its name.
    /// </summary>
    [Fact]
    public void AnotherAlliancesStrongholdsMassNamesItsAlliance()
    {
        InAlliance(AllianceTitle.ALLIANCE_TITLE_MEMBER);
        try
        {
            EnterMap();
            MakeTeam();
            Coord tile = OpenTileEastOfCity();
            OtherDevice.Play(mGame.Server, "lands-rival", (common.RequestId.H_CREATE_ALLIANCE, new RqCreateAlliance { name = "Rivals", tag = "RVL" }),
                (common.RequestId.H_POST_CREATE_ALLIANCE_TERRITORY, new RqCreateAllianceTerritory { type = "stronghold", x = (uint)tile.x, y = (uint)tile.y }));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(tile) != null && App.ProxyMgr.MapProxy.GetTileData(tile).allianceTerritoryData != null, 5));
            Tap(System.Array.Find(TileMenu<MapTerritoryView>(tile), m => m.lblMenu.text == "button.mass").btnMenu.gameObject);
            Assert.Equal("[RVL]Rivals", Dialog<MassTimeSelectDialog>(GUIDialogId.MassTimeSelect).targetItem.lblAllianceName.text);
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// The alliance's boss is summoned beside its built stronghold by the boss tab's call, and the
    /// tab's page counts it open; the attack its tile offers sends the team, whose 10 troops beat
    /// its 5, so the page names the next boss; the tab's ranking lists the player with the 5 troops
    /// he took, its drops the boss's drop, whose share goes to him by mail.
    /// </summary>
    [Fact]
    public void AnAllianceBossIsSummonedBeatenRankedAndItsDropShared()
    {
        InAlliance(AllianceTitle.ALLIANCE_TITLE_VICE_LEADER);
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            BuildStronghold(team);
            Tap(BossTab("0").btnCall.gameObject);
            Tap(Dialog<AllianceCallDialog>(GUIDialogId.AllianceBossCall).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => MapView.Current.GetComponentInChildren<MapTileAllianceBossShell>() != null, 5));
            BossTab("1");

            App.GUIMgr.MainChrome.CloseEventMenu(null);
            EngineHost.RunFor(1f);
            Tap(TileMenu<AllianceBossMapView>(MapView.Current.GetComponentInChildren<MapTileAllianceBossShell>().coord)[0].btnMenu.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.AllianceBossProxy.GetMyOpenBoss().strongHoldList.Count == 0, 30));
            AllianceBossView tab = BossTab("0");
            Assert.Equal("alliance_boss.2.name 2", tab.lblNext.text);

            Tap(tab.btnRank.gameObject);
            AllianceBossRankDialog rank = Dialog<AllianceBossRankDialog>(GUIDialogId.AllianceBossRank);
            Assert.True(NetTests.RunUntil(() => Rows<RankInfoItem>(rank.bossGrid).Count == 1, 5));
            Assert.Equal(mGame.Player.player.name + " 5", Rows<RankInfoItem>(rank.bossGrid)[0].lblName.text + " " + Rows<RankInfoItem>(rank.bossGrid)[0].lblInfo.text);
            Tap(rank.btnOk.gameObject);

            Tap(tab.btnDrop.gameObject);
            AllianceDropItemDialog drops = Dialog<AllianceDropItemDialog>(GUIDialogId.AllianceBossDropItem);
            Assert.True(NetTests.RunUntil(() => Rows<DropItem>(drops.bossGrid).Count == 1, 5));
            Assert.Equal("x2", Rows<DropItem>(drops.bossGrid)[0].count.text);
            Tap(drops.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => mGame.Player.mails.mailList.Exists(m => m.subject == "Alliance boss drops" && m.hasAttachment), 5));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            LeaveMap();
        }
    }

    /// <summary>
    /// A member below an officer may not summon the alliance's boss, nor below a vice leader share
    /// its drops: the server refuses each, and the dialog stays open.
    /// </summary>
    [Fact]
    public void AMemberMayNotSummonTheAllianceBossOrShareItsDrops()
    {
        InAlliance(AllianceTitle.ALLIANCE_TITLE_MEMBER);
        try
        {
            Tap(BossTab("0").btnCall.gameObject);
            Tap(Dialog<AllianceCallDialog>(GUIDialogId.AllianceBossCall).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => mErrors.Exists(e => e.Contains("Request error " + common.RequestId.H_POST_BOSS_SUMMON_OPEN)), 5));
            Assert.NotNull(App.GUIMgr.GetDialog(GUIDialogId.AllianceBossCall));
            App.GUIMgr.CloseAllDialogs();
            EngineHost.RunFor(1f);
            Tap(BossTab("0").btnDrop.gameObject);
            Tap(Dialog<AllianceDropItemDialog>(GUIDialogId.AllianceBossDropItem).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => mErrors.Exists(e => e.Contains("Request error " + common.RequestId.H_POST_BOSS_SUMMON_DISTRIBUTE_ITEMS)), 5));
            Assert.NotNull(App.GUIMgr.GetDialog(GUIDialogId.AllianceBossDropItem));
            mErrors.Clear();
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            EngineHost.RunFor(1f);
        }
    }

    /// <summary>
    /// The player in the alliance another player founded, joined where he is outside any, with the
    /// title its leader gives him.
    /// </summary>
    private GameServer.AllianceState InAlliance(AllianceTitle title)
    {
        if (!App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            App.ProxyMgr.AllianceProxy.ApplyAlliance(AllianceJoinTests.Founded(mGame, "lands-leader", "Lands", "LND").info.id);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.AllianceProxy.HasAlliance(), 5));
        }
        if (App.ProxyMgr.PlayerProxy.player.allianceTitle != title)
        {
            OtherDevice.Play(mGame.Server, "lands-leader", (common.RequestId.H_ALLIANCE_MEMBER_MANAGEMENT,
                new RqAllianceMemberManagement { type = MemberManagementType.MEMBER_MANAGEMENT_CHANGE_TITLE, playerId = mGame.Player.player.id, title = title }));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.allianceTitle == title, 5));
        }
        return mGame.Player.alliance;
    }

    /// <summary>
    /// The first open tile east of the city, three tiles out or more.
    /// </summary>
    private static Coord OpenTileEastOfCity()
    {
        Coord tile = App.ProxyMgr.CityProxy.city.Coord();
        do
        {
            tile = new Coord(tile.x + 1, tile.y);
        } while (tile.x - App.ProxyMgr.CityProxy.city.x < 3 || App.ProxyMgr.MapProxy.GetTileData(tile) != null);
        return tile;
    }

    /// <summary>
    /// The alliance's stronghold on the first open tile east of the city, built by the team's march
    /// there, which stays in it; its tile's info left open.
    /// </summary>
    private Coord BuildStronghold(MarchTeam team)
    {
        Coord tile = OpenTileEastOfCity();
        CityInfoMenuItem build = TileMenu<MapOpenSpaceInfoView>(tile)[0];
        Assert.Equal("button.alliance_building", build.lblMenu.text);
        Tap(build.btnMenu.gameObject);
        System.Func<AllianceTerritoryView> territory = () => Object.FindObjectOfType<AllianceTerritoryView>();
        Assert.True(NetTests.RunUntil(() => territory() != null && territory().btnBuild.gameObject.activeSelf, 5));
        Tap(territory().btnBuild.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(tile) != null && App.ProxyMgr.MapProxy.GetTileData(tile).allianceTerritoryData != null, 5));
        EngineHost.RunFor(1f);
        CityInfoMenuItem station = TileMenu<MapTerritoryView>(tile)[1];
        Assert.Equal("button.stronghold_station", station.lblMenu.text);
        Tap(station.btnMenu.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_REINFORCE
            && App.GUIMgr.MainChrome.GetComponentInChildren<MapTerritoryView>() == null, 30));
        Assert.Equal("button.recall", TileMenu<MapTerritoryView>(tile)[1].lblMenu.text);
        return tile;
    }

    /// <summary>
    /// The menu items of the info view of type T the tile's tap opens, once it has risen (a tap
    /// while it rises stops its rise, and it stays).
    /// </summary>
    internal static CityInfoMenuItem[] TileMenu<T>(Coord tile) where T : Component, ICityInfoView
    {
        CityInfoMenuItem first = TileMenuItem<T>(tile, v => v.GetMenuGo());
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.MainChrome.cityInfoMenu.Opened, 5));
        return first.transform.parent.GetComponentsInChildren<CityInfoMenuItem>();
    }

    /// <summary>
    /// The alliance's boss tab, once its page counts the bosses open.
    /// </summary>
    private static AllianceBossView BossTab(string open)
    {
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        EngineHost.RunFor(1f);
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, (int)AllianceFuncMenuId.Boss });
        Assert.True(NetTests.RunUntil(() => Object.FindObjectOfType<AllianceBossView>() != null && Object.FindObjectOfType<AllianceBossView>().lblOpen.text == open, 5));
        return Object.FindObjectOfType<AllianceBossView>();
    }
}
