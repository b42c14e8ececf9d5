using System.Linq;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The border fortress, the super PvE spaces and the sweeps of PvE spaces on the world map.
/// </summary>
public partial class MapJobTests
{
    /// <summary>
    /// In the fortress war's round the border fortress's station sends the team, stationed there
    /// for the player's camp; the spectator lists it among the fortress's defenders and the log
    /// tells of the camp taking it. Recalled, the team comes home.
    /// </summary>
    [Fact]
    public void AFortressStationedByItsMarchListsItsDefenderAndLog()
    {
        try
        {
            EnterMap();
            MarchTeam team = MakeTeam();
            Coord tile = MapView.Current.GetComponentInChildren<MapTileStrongholdShell>().coord;
            CityInfoMenuItem station = null;
            Assert.True(NetTests.RunUntil(() => (station = TileMenu<FortressInfoView>(tile)[0]).btnMenu.isEnabled, 5));
            Tap(station.btnMenu.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_REINFORCE, 60));

            Tap(TileMenu<FortressInfoView>(tile).Last().btnMenu.gameObject);
            FortressBattleDialog battle = Dialog<FortressBattleDialog>(GUIDialogId.FortressBattleDialog);
            Assert.True(NetTests.RunUntil(() => battle.goMyCampList.lblCampName.text == "common.camp0(1)", 5));
            Assert.Contains(mGame.Player.player.name, battle.goMyCampList.lsvPlayers.GetComponentInChildren<FortressBattleListItem>().lblPlayerName.text);
            Assert.NotNull(battle.goLogBlackboard.GetComponentInChildren<FortressBattleLogItem>());

            App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(team.marchTeamId);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            LeaveMap();
        }
    }

    /// <summary>
    /// A PvE space, then a super PvE space, each of a level won, is swept with a sweep ticket.
    /// Once the team has won a level 1 PvE space, the squad dialog of the other level 1 space
    /// sweeps it with a sweep ticket: the battle shows won, and the ticket and its energy are spent.
    /// Then a super PvE space's info shows the one attack its level has, spent by the team's won
    /// attack; the other space's sweep then opens the purchase of an attack, bought with its gold;
    /// with a sweep ticket the sweep shows its battle won, the ticket and the attack spent, and the
    /// next attack, dearer than the gold left, is refused.
    /// </summary>
    [Fact]
    public void APvESpaceAndASuperPvESpaceOfALevelWonAreSweptWithSweepTickets()
    {
        MarchTeam team = null;
        try
        {
            EnterMap();
            team = Troops(MakeTeam(), 40);
            MapTileShellPVE[] spaces = System.Array.FindAll(MapView.Current.GetComponentsInChildren<MapTileShellPVE>(), s => App.ProxyMgr.MapProxy.GetTile(s.coord).pveLevel == 1);
            Tap(TileMenuItem<MapPVESpaceInfoView>(spaces.Last().coord, v => v.menuGo).btnMenu.gameObject);
            Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnAttack.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.RaidRecordProxy.PveRaidProcess == 1, 60));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));
            // The won battle took the troops its report says the team lost: the super PvE space's
            // attack goes with 40 again.
            team = Troops(team, 40);

            int tickets = App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket");
            App.ProxyMgr.PlayerItemProxy.BuyItem("sweep_ticket", 1);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket") == tickets + 1, 5));
            uint energy = App.ProxyMgr.PlayerProxy.GetCurrentEnergy();
            Tap(TileMenuItem<MapPVESpaceInfoView>(spaces[0].coord, v => v.menuGo).btnMenu.gameObject);
            Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnSweep.gameObject);
            Assert.True(Dialog<BattleResultDialog>(GUIDialogId.BattleResult).objWin.activeSelf);
            Assert.Equal(tickets, App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket"));
            Assert.Equal(energy - 10, App.ProxyMgr.PlayerProxy.GetCurrentEnergy());
            App.GUIMgr.CloseAllDialogs();

            MapTileShellSuperPVE[] supers = MapView.Current.GetComponentsInChildren<MapTileShellSuperPVE>();
            CityInfoMenuItem attack = TileMenuItem<MapSuperPVESpaceInfoView>(supers[0].coord, v => v.menuGo);
            Assert.Equal("1", App.GUIMgr.MainChrome.GetComponentInChildren<MapSuperPVESpaceInfoView>().lblAttackTimes.text);
            // The attack item is the super PvE guide's trigger.
            Assert.True(NetTests.RunUntil(() => attack.GetComponent<FTETrigger>() != null, 5));
            AssertTrigger(FTETriggerDefine.MapPVESpaceInfoViewAttackButton, attack);
            Tap(attack.btnMenu.gameObject);
            Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnAttack.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess == 1, 60));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));

            Tap(TileMenu<MapSuperPVESpaceInfoView>(supers[1].coord)[0].btnMenu.gameObject);
            SuperPveTimesDialog buy = Dialog<SuperPveTimesDialog>(GUIDialogId.SuperPveAttackTimesBuy);
            Assert.Equal("0", buy.lblLeft.text);
            Tap(buy.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => buy.lblLeft.text == "1", 5));
            App.GUIMgr.CloseAllDialogs();
            // The gold left but 10 to 19 goes on sweep tickets, 10 gold each.
            int bought = (int)((App.ProxyMgr.PlayerProxy.player.gold - 10) / 10);
            tickets = App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket") + bought;
            App.ProxyMgr.PlayerItemProxy.BuyItem("sweep_ticket", bought);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket") == tickets, 5));

            Tap(TileMenu<MapSuperPVESpaceInfoView>(supers[1].coord)[0].btnMenu.gameObject);
            Assert.True(Dialog<BattleResultDialog>(GUIDialogId.BattleResult).objWin.activeSelf);
            Assert.Equal(tickets - 1, App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket"));
            Assert.Equal(0, App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(1));
            App.GUIMgr.CloseAllDialogs();

            // The next attack costs 40 gold, more than is left.
            Tap(TileMenu<MapSuperPVESpaceInfoView>(supers[1].coord)[0].btnMenu.gameObject);
            Tap(Dialog<SuperPveTimesDialog>(GUIDialogId.SuperPveAttackTimesBuy).btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => mErrors.Exists(e => e.Contains("Request error " + common.RequestId.H_BUY_SUPER_PVE_TIMES)), 5));
            mErrors.Clear();
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.CloseCityInfoView();
            Troops(team, 10);
            LeaveMap();
        }
    }

    /// <summary>
    /// The team led by its general with this many infantry, those lacking trained in the city.
    /// </summary>
    private static MarchTeam Troops(MarchTeam team, ulong quantity)
    {
        if (team == null || (team = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId)).status != MarchTeamStatus.TEAM_IDLE)
            return team;
        if (quantity > team.generalList[0].unitQty)
            TrainInfantry(quantity - team.generalList[0].unitQty);
        MarchTeamVO vo = new MarchTeamVO { cityId = App.ProxyMgr.CityProxy.city.id, marchTeamId = team.marchTeamId, position = team.position };
        vo.teamConfiguration.Add(new MarchTeamVO.TeamConfiguration { generalId = team.generalList[0].id, unitType = "infantry", unitLevel = 1, unitQty = (uint)quantity, teamPosition = 1 });
        App.ProxyMgr.MarchTeamProxy.UpdateMarchTeam(vo);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).generalList[0].unitQty == quantity, 5));
        return App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId);
    }
}
