using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// A city's defence against another device's attack, its repair, its destruction and rebuild, and
/// the energy a PvE attack takes, in the city the game logs into against the server stand-in; the
/// other device is logged into as the player does, and the test's own after.
/// </summary>
public class CityDefenceJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public CityDefenceJobTests(GameAgainstServerFixture game)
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

    /// <summary>
    /// The game started anew on the device, in its player's city.
    /// </summary>
    private void LogInAs(string device)
    {
        TestSupport.LogInAs(device, OnLog);
    }

    /// <summary>
    /// Another device's player, whose city the map shows once the game is started anew (a block
    /// the map has is not asked for again while it stays in view).
    /// </summary>
    private GameServer.PlayerState Other(string device)
    {
        GameServer.PlayerState other = OtherDevice.Play(mGame.Server, device, CampType.CAMP_TYPE_S);
        LogInAs(GameAgainstServerFixture.DEVICE_ID);
        return other;
    }

    /// <summary>
    /// The team attacks the other's city that many times, each time home again before the next.
    /// </summary>
    private static Coord Attack(GameServer.PlayerState other, int times)
    {
        MapJobTests.EnterMap();
        MarchTeam team = Team();
        Coord city = new Coord((int)other.city.x, (int)other.city.y);
        App.ProxyMgr.MapProxy.MoveTo(city);
        for (int i = 0; i < times; i++)
        {
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(city) != null && App.ProxyMgr.MapProxy.GetTileData(city).cityData != null, 10));
            Tap(MapJobTests.TileMenu<MapCityInfoView>(city)[0].btnMenu.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status != MarchTeamStatus.TEAM_IDLE, 5));
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 30));
        }
        return city;
    }

    /// <summary>
    /// Another device's city, defended by a team of four infantry, is attacked by ten, who win: the
    /// four defenders and four of the ten fall, as the report says, and both teams keep only what
    /// is left; both players' info counts the battle. The six left lower the city's defence by
    /// their strikes (ten each), as the attacker's map shows it; the owner's fortress and tips show
    /// it, its repair starts the recovery, and a second repair while it recovers is refused.
    /// </summary>
    [Fact]
    public void ACityBeatenByAnAttackShowsItsDefenceLoweredAndItsOwnerRepairsItOnce()
    {
        GameServer.PlayerState other = Other("defence-tests-repaired");
        using (OtherDevice device = new OtherDevice(mGame.Server, "defence-tests-repaired"))
            device.Send(common.RequestId.H_UPDATE_MARCH_TEAM_OPERATION, new RqUpdateMarchTeamOperation { marchTeamId = device.Team(4), operation = MarchTeamOperation.SET_DEFENCE });
        try
        {
            Coord city = Attack(other, 1);
            Assert.Equal(6UL, App.ProxyMgr.MarchTeamProxy.GetAvailableTeam().generalList[0].unitQty);
            Assert.NotEqual("0", BattleRecord("dialog.playerinfo.attack.wintimes"));
            MapTileShellCity shell = null;
            Assert.True(NetTests.RunUntil(() => (shell = System.Array.Find(MapView.Current.GetComponentsInChildren<MapTileShellCity>(), s => s.coord == city)) != null
                && shell.defenseRoot.activeSelf, 5));
            Assert.Equal(240f / 300, shell.foreDefenseBar.transform.localScale.x, 3);

            LogInAs("defence-tests-repaired");
            Assert.Equal(0UL, App.ProxyMgr.MarchTeamProxy.GetDefenseTeam().generalList[0].unitQty);
            Assert.Equal("1", BattleRecord("dialog.playerinfo.defence.losetimes"));
            Assert.Equal("4", BattleRecord("dialog.playerinfo.losecount"));
            Tap(CityView.Current.GetSlot(1).gameObject);
            BaseBuildingInfoView info = App.GUIMgr.MainChrome.cityInfoMenu.GetComponentInChildren<BaseBuildingInfoView>();
            Assert.Equal("City defence 240/300", info.basicBuildingInfoView.lblCityDefense.text);
            Assert.Equal("button.city_defense", info.menuGo.transform.Find("BuildingInfoMenu_2/lblMenu").GetComponent<UILabel>().text);
            App.GUIMgr.MainChrome.CloseCityInfoView();
            // The chrome's tips tell the damage: their tile opens the defence.
            TriggerTipsMenu tips = (TriggerTipsMenu)App.GUIMgr.MainChrome.GetMenu(MainChrome.kTriggerTipsMenu);
            Assert.True(tips.newMsgTips.activeSelf);
            Tap(tips.button.gameObject);
            Tap(tips.unfoldView.GetComponentInChildren<TriggerTipsUnfoldItem>().gameObject);
            CityDefenseDialog defence = Dialog<CityDefenseDialog>(GUIDialogId.CityDefense);
            Assert.Equal("240/300", defence.lblDefense.text);
            Tap(defence.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.city.cityStatus == CityStatusType.CITYSTATUS_RECOVERING, 5));
            long recovering = App.ProxyMgr.CityProxy.city.recoverAt;
            EngineHost.RunFor(1f);
            Tap(defence.btnOk.gameObject);
            Refused(mErrors, common.RequestId.H_REPAIRE_CITY);
            Assert.Equal(recovering, App.ProxyMgr.CityProxy.city.recoverAt);
        }
        finally
        {
            LogInAs(GameAgainstServerFixture.DEVICE_ID);
        }
    }

    /// <summary>
    /// The row of the player's battle record his info shows, opened from his head in the chrome.
    /// </summary>
    private static string BattleRecord(string title)
    {
        Tap(App.GUIMgr.MainChrome.GetComponentInChildren<PlayerInfoMenu>().playerHead);
        PlayerInfoDialog info = Dialog<PlayerInfoDialog>(GUIDialogId.PlayerInfo);
        PlayerInfoGroupItem row = null;
        Assert.True(NetTests.RunUntil(() => (row = System.Array.Find(info.GetComponentsInChildren<PlayerInfoGroupItem>(), r => r.lblFix.text == title)) != null, 5));
        App.GUIMgr.CloseDialog(GUIDialogId.PlayerInfo);
        return row.lblContent.text;
    }

    /// <summary>
    /// A city the attacks bring to nothing leaves the map, broken; its owner is shown where it
    /// stood and where it comes back, and rebuilds it there.
    /// </summary>
    [Fact]
    public void ACityBroughtToNothingLeavesTheMapAndItsOwnerRebuildsIt()
    {
        GameServer.PlayerState other = Other("defence-tests-destroyed");
        try
        {
            Coord city = Attack(other, 3);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MapProxy.GetTileData(city) == null || App.ProxyMgr.MapProxy.GetTileData(city).cityData == null, 5));

            LogInAs("defence-tests-destroyed");
            Assert.Equal(CityStatusType.CITYSTATUS_BROKEN, App.ProxyMgr.CityProxy.city.cityStatus);
            // The client asks for the destroyed city's debuff at the city's next message (not the
            // login's), as a training's cost brings it; the debuff pops the rebuild.
            App.ProxyMgr.TroopProxy.RequestTraining(common.RequestId.H_TRAIN_UNIT, "infantry", 1, 1);
            ReBuildCityDialog rebuild = Dialog<ReBuildCityDialog>(GUIDialogId.ReBuildCity);
            Assert.NotEmpty(rebuild.lblAreaBefore.text);
            Tap(rebuild.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.city.Coord() == city && App.GUIMgr.GetDialog(GUIDialogId.ReBuildCity) == null, 5));
            Assert.Equal(CityStatusType.CITYSTATUS_NONE, App.ProxyMgr.CityProxy.city.cityStatus);
        }
        finally
        {
            LogInAs(GameAgainstServerFixture.DEVICE_ID);
        }
    }

    /// <summary>
    /// An attack on a PvE space takes the energy its squad dialog shows; without it, the attack
    /// opens the energy's purchase, whose gold buys it once a day: bought again, it is refused.
    /// </summary>
    [Fact]
    public void APvEAttackTakesItsEnergyAndWithoutItTheEnergyIsBoughtOnceADay()
    {
        MapJobTests.EnterMap();
        try
        {
            MarchTeam team = Team();
            Coord pve = MapView.Current.GetComponentInChildren<MapTileShellPVE>().coord;
            System.Func<bool> attack = () =>
            {
                Tap(MapJobTests.TileMenu<MapPVESpaceInfoView>(pve)[0].btnMenu.gameObject);
                Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnAttack.gameObject);
                Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.EnergyBuy) != null
                    || App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status != MarchTeamStatus.TEAM_IDLE, 5));
                if (App.GUIMgr.GetDialog(GUIDialogId.EnergyBuy) != null)
                    return false;
                // Turned back at once, the team is home again.
                App.ProxyMgr.MarchTeamProxy.RecallMarchTeam(team.marchTeamId);
                return NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(team.marchTeamId).status == MarchTeamStatus.TEAM_IDLE, 10);
            };
            uint energy = App.ProxyMgr.PlayerProxy.GetCurrentEnergy();
            ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
            Assert.True(attack());
            Assert.Equal(energy - 10, App.ProxyMgr.PlayerProxy.GetCurrentEnergy());

            while (attack())
                Assert.True(App.ProxyMgr.PlayerProxy.GetCurrentEnergy() < energy);
            EnergyDialog buy = Dialog<EnergyDialog>(GUIDialogId.EnergyBuy);
            Assert.Equal("0", buy.lblEnergy.text);
            Tap(buy.btnOk.gameObject);
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.EnergyBuy) == null, 5));
            App.GUIMgr.CloseAllDialogs();
            Assert.Equal(20u, App.ProxyMgr.PlayerProxy.GetCurrentEnergy());
            Assert.Equal(gold - 20, App.ProxyMgr.PlayerProxy.player.gold);

            Assert.True(attack() && attack());
            Assert.False(attack());
            Tap(Dialog<EnergyDialog>(GUIDialogId.EnergyBuy).btnOk.gameObject);
            Refused(mErrors, common.RequestId.H_PUT_BUY_ENERGY_TIMES);
            Assert.Equal(0u, App.ProxyMgr.PlayerProxy.GetCurrentEnergy());
        }
        finally
        {
            App.GUIMgr.CloseAllDialogs();
            GameUtils.SwitchToCityScene();
            NetTests.RunUntil(() => App.SceneMgr.IsInCityScene, 10);
        }
    }

    /// <summary>
    /// An idle team with ten infantry, trained at once for the gold it takes.
    /// </summary>
    private static MarchTeam Team()
    {
        if (App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null && App.ProxyMgr.MarchTeamProxy.GetAvailableTeam().generalList[0].unitQty == 10)
            return App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        MapJobTests.TrainInfantry();
        MarchTeam team = App.ProxyMgr.MarchTeamProxy.marchTeamList.marchTeam.Find(t => true);
        MarchTeamVO vo = new MarchTeamVO { cityId = App.ProxyMgr.CityProxy.city.id, marchTeamId = team == null ? null : team.marchTeamId };
        vo.teamConfiguration.Add(new MarchTeamVO.TeamConfiguration { generalId = App.ProxyMgr.GeneralProxy.GeneralList.generalList[0].id, unitType = "infantry", unitLevel = 1, unitQty = 10, teamPosition = 1 });
        if (team == null)
            App.ProxyMgr.MarchTeamProxy.CreateMarchTeam(vo);
        else
            App.ProxyMgr.MarchTeamProxy.UpdateMarchTeam(vo);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null && App.ProxyMgr.MarchTeamProxy.GetAvailableTeam().generalList[0].unitQty == 10, 5));
        return App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
    }
}
