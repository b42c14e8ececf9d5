using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using proto_structs;
using UnityEngine;
using Xunit;

public class ProxyTests : IDisposable
{
    // A folder of this run's own: other test runs on the machine use the same temp folder.
    static readonly string sRunDir = Path.Combine(Path.GetTempPath(), "proxy-tests-" + Guid.NewGuid().ToString("N"));

    // The log pipes App.Init opens stay open under the same names until the app quits; other test
    // classes start App too, so each test closes them as the quit's last step does.
    public void Dispose()
    {
        if (sAppStarted)
        {
            TestSupport.CloseAppDumpers();
            sAppStarted = false;
        }
    }

    // The buff tree BuffDataProxy sums: each source's cluster expands a buff over the levels
    // registered for its attribute, so a lookup names one full path.

    const string Wildcard = "[*]";

    static BuffDataCluster TroopCluster()
    {
        BuffDataCluster cluster = new BuffDataCluster(Wildcard);
        cluster.RegisterDependency("troop_attack", new string[][] {
            new string[] { "infantry", "cavalry" },
            new string[] { "neither", "siege" } });
        return cluster;
    }

    [Fact]
    public void AWildcardBuffReachesEveryRegisteredValueAndOnlyThose()
    {
        BuffDataCluster cluster = TroopCluster();
        cluster.AppendBuff(0.1, "troop_attack", Wildcard, "siege");

        Assert.Equal(0.1, cluster.GetBuff("troop_attack", "infantry", "siege"), 6);
        Assert.Equal(0.1, cluster.GetBuff("troop_attack", "cavalry", "siege"), 6);
        Assert.Equal(0, cluster.GetBuff("troop_attack", "infantry", "neither"));
    }

    [Fact]
    public void ALevelLeftOffCountsAsTheWildcardAndBuffsOnOnePathAddUp()
    {
        BuffDataCluster cluster = TroopCluster();
        cluster.AppendBuff(0.1, "troop_attack");
        cluster.AppendBuff(0.05, "troop_attack", "cavalry", "neither");

        Assert.Equal(0.15, cluster.GetBuff("troop_attack", "cavalry", "neither"), 6);
        Assert.Equal(0.1, cluster.GetBuff("troop_attack", "infantry", "siege"), 6);
    }

    [Fact]
    public void AnAttributeWithNoLevelsIsLookedUpByNameAndClearingDropsTheValues()
    {
        BuffDataCluster cluster = TroopCluster();
        cluster.AppendBuff(0.2, "research_speed");
        cluster.AppendBuff(0.3, "research_speed");
        Assert.Equal(0.5, cluster.GetBuff("research_speed"), 6);
        // A lookup deeper than the registered levels reads the full path it names.
        cluster.AppendBuff(1, "troop_attack", "infantry", "siege");
        Assert.Equal(1, cluster.GetBuff("troop_attack", "infantry", "siege", "extra"), 6);

        cluster.ClearBuffData();
        Assert.Equal(0, cluster.GetBuff("research_speed"));
    }

    // The battle field's points: an invalid point, and a step shortened to a length.

    [Fact]
    public void AStepIsShortenedToTheLimitKeepingItsDirectionAndAShortStepStays()
    {
        SpaceInfo.Offset step = new SpaceInfo.Offset(3, 4);
        step.Limit(0.5f);
        Assert.Equal(0.3f, step.x, 4);
        Assert.Equal(0.4f, step.y, 4);

        SpaceInfo.Offset shortStep = new SpaceInfo.Offset(0.1f, 0);
        shortStep.Limit(0.5f);
        Assert.Equal(0.1f, shortStep.x, 4);

        Assert.True(SpaceInfo.Invalid.IsInvalid);
        Assert.False(new SpaceInfo(0, 0).IsInvalid);
        Assert.Equal(System.Math.PI / 2, SpaceInfo.AngleFromOffset(0, 1), 4);
    }

    // The map's camps: the stronghold between two camps is keyed by the left camp of the
    // opposite camp, so the compass rules must be each other's inverse as MapProxy uses them.

    [Fact]
    public void CampsFaceTheirOppositeAndGoRoundToTheLeft()
    {
        Assert.Equal(CampType.CAMP_TYPE_S, MapTileVO.GetOppositeCamp(CampType.CAMP_TYPE_N));
        Assert.Equal(CampType.CAMP_TYPE_E, MapTileVO.GetOppositeCamp(CampType.CAMP_TYPE_W));
        CampType camp = CampType.CAMP_TYPE_N;
        for (int i = 0; i < 4; i++)
        {
            camp = MapTileVO.GetLeftCamp(camp);
        }
        Assert.Equal(CampType.CAMP_TYPE_N, camp);
        Assert.NotEqual(MapTileVO.GetOppositeCamp(CampType.CAMP_TYPE_N), MapTileVO.GetLeftCamp(CampType.CAMP_TYPE_N));
        Assert.Equal(CampType.CAMP_TYPE_NEUTRAL, MapTileVO.GetLeftCamp(CampType.CAMP_TYPE_NEUTRAL));
        Assert.Equal(CampType.CAMP_TYPE_W, MapTileVO.String2Camp(MapTileVO.Camp2String((int)CampType.CAMP_TYPE_W).ToUpper()));
        Assert.Equal(CampType.CAMP_TYPE_NEUTRAL, MapTileVO.String2Camp("nowhere"));
    }

    [Fact]
    public void ATileWordDecodesIntoTheVOItFillsAndForestSlowsMarches()
    {
        MapTileVO fill = new MapTileVO();
        uint word = (uint)MapTileType.Block | (2u << 4) | (2u << 10) | (2u << 12) | (7u << 24);
        MapTileVO vo = MapTileVO.TileDecodeLocal(word, new Coord(), fill);

        Assert.Same(fill, vo);
        Assert.Equal(MapTileType.Block, vo.type);
        Assert.True(vo.IsSameCamp(CampType.CAMP_TYPE_E));
        Assert.Equal(2, vo.level);
        Assert.Equal(7, vo.GetCapitalFortressId());
        Assert.True(vo.IsSlowDown());
        Assert.False(MapTileVO.TileDecodeLocal((uint)MapTileType.Capital, new Coord()).IsSlowDown());
        Assert.True(MapTileVO.TileDecodeLocal((uint)MapTileType.Capital, new Coord()).NotAllowProtection());
    }

    // A shared battle is seen from the side of the player who shared it.

    [Fact]
    public void ASharedArenaFightTakesTheSharersSideAndResetForgetsTheShare()
    {
        BattleShareProxy proxy = new BattleShareProxy();
        proxy.isShareBattle = true;
        proxy.battleShareInfo = new BattleShareInfo { sharePlayerId = "p1" };
        RpArenaFightInfo fight = new RpArenaFightInfo();
        fight.battleList.Add(new Battle { attacker = new TroopInfo { player_id = "p1" } });

        proxy.SetSharerIsAttacker(fight);
        Assert.True(proxy.sharerIsAttacker);

        fight.battleList[0].attacker.player_id = "p2";
        proxy.SetSharerIsAttacker(fight);
        Assert.False(proxy.sharerIsAttacker);

        proxy.Reset();
        Assert.False(proxy.isShareBattle);
        Assert.Null(proxy.battleShareInfo);
    }

    // Device notifications stay on until the player switches one off, and the choice is kept.

    [Fact]
    public void ANotificationIsOnUntilSwitchedOffAndTheChoiceOutlivesTheProxy()
    {
        string dir = Path.Combine(sRunDir, "notification");
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));

        Assert.True(new NotificationProxy().GetNotificationState(3));
        new NotificationProxy().SetNotificationState(3, false);

        Assert.False(new NotificationProxy().GetNotificationState(3));
        Assert.True(new NotificationProxy().GetNotificationState(4));
    }

    // Mail and chat texts: the server's translation for the player's language, where there is one.

    [Fact]
    public void ATranslatedTextShowsTheTranslationAndAnUntranslatedOneTheOriginal()
    {
        Assert.Equal("Hallo", new TranslateHelper(Locale.EN, "Hallo", "Hello").TextNoTransSuffix);
        Assert.Equal("Hello", new TranslateHelper(Locale.EN, string.Empty, "Hello").TextNoTransSuffix);
        TextWithTrans trans = new TextWithTrans { text = "Hallo" };
        Assert.Equal("Hello", new TranslateHelper(Locale.EN, trans, "Hello", false).TextNoTransSuffix);
        Assert.Equal("Hallo", new TranslateHelper(Locale.EN, trans, "Hello", true).TextNoTransSuffix);
    }

    // Server data reaches the proxies as the program joins them: App's SocketMgr dispatches each
    // response to the listeners the proxies register in DoInit, and the proxies post their events.

    class EventLog : EventKit.IEventListener
    {
        public List<string> log = new List<string>();
        public void OnEvent(EventId eventId, object param) { log.Add(eventId.ToString()); }
    }

    static bool sAppStarted;

    static EventLog StartApp(string name, params EventId[] events)
    {
        string dir = Path.Combine(sRunDir, name);
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
        EngineHost.Configure(TestSupport.DataFolder(), dir);
        App.EventMgr = new EventKit.EventMgr();
        // Each test gets a fresh App, with fresh proxies listening on a fresh router.
        TestSupport.CloseAppDumpers();
        App.Init();
        sAppStarted = true;
        App.ResMgr = GameObjectMgr.CreateComponent<ResMgr>("ResMgr", null);
        App.ResMgr.InitResources();
        App.ProxyMgr.DestroyProxys();
        // These tests need no design table; a table another test loaded in this process is put
        // back to unread.
        TestSupport.UnloadTable(typeof(GDSKit.city_building));
        App.SocketMgr.Init();
        App.ProxyMgr.CreateFileNotDepProxys();
        App.ProxyMgr.CreateProxys();
        App.ProxyMgr.InitNonGDSDependentProxys();
        App.ProxyMgr.InitGDSDependentProxys();
        EventLog log = new EventLog();
        foreach (EventId id in events)
        {
            App.EventMgr.Register(id, log);
        }
        return log;
    }

    [Fact]
    public void APlayerResponseReplacesThePlayerAndAnAllianceMovePostsTheChangeFirst()
    {
        EventLog events = StartApp("player", EventId.PlayerUpdate, EventId.OnChangeAlliance);
        // The player's buffs, rebuilt on each PlayerUpdate, read the glory script of the Lua
        // layer, which starts after the login; this test stops at the proxy.
        App.EventMgr.Remove(EventId.PlayerUpdate, App.ProxyMgr.BuffDataProxy);

        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new RpPlayer { id = "p1", gold = 50 });
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new RpPlayer { id = "p1", gold = 50 });
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new RpPlayer { id = "p1", gold = 80, allianceId = "a1" });

        Assert.Equal(new[] { "PlayerUpdate", "PlayerUpdate", "OnChangeAlliance", "PlayerUpdate" }, events.log);
        Assert.Equal("a1", App.ProxyMgr.PlayerProxy.player.allianceId);
        Assert.True(App.ProxyMgr.PlayerProxy.IsEnoughGold(80));
        Assert.False(App.ProxyMgr.PlayerProxy.IsEnoughGold(81));
    }

    [Fact]
    public void AJobIsAddedThenUpdatedByIdAndACompletionDropsItOnce()
    {
        EventLog events = StartApp("job", EventId.OneJobAdded, EventId.OneJobUpdated, EventId.OneJobRemoving);
        JobProxy jobs = App.ProxyMgr.JobProxy;

        App.SocketMgr.FakeDispatch(common.ResponseId.JOB_INFO, new RpJobInfo { id = "j1", type = 4, args = "{\"type\":\"infantry\",\"level\":1,\"quantity\":30}" });
        App.SocketMgr.FakeDispatch(common.ResponseId.JOB_INFO, new RpJobInfo { id = "j2", type = 4, args = "{\"type\":\"cavalry\",\"level\":1,\"quantity\":12}" });
        App.SocketMgr.FakeDispatch(common.ResponseId.JOB_INFO, new RpJobInfo { id = "j1", type = 4, args = "{\"type\":\"infantry\",\"level\":1,\"quantity\":40}" });
        Assert.Equal(52, jobs.TrainingTroopNumber);
        Assert.False(jobs.HasMainCityBJ);

        App.SocketMgr.FakeDispatch(common.ResponseId.JOB_COMPLETE, new RpJobComplete { completedJobId = "j2" });
        App.SocketMgr.FakeDispatch(common.ResponseId.JOB_COMPLETE, new RpJobComplete { completedJobId = "j2" });

        Assert.Equal(new[] { "OneJobAdded", "OneJobAdded", "OneJobUpdated", "OneJobRemoving" }, events.log);
        Assert.Null(jobs.GetJobByJobID("j2"));
        Assert.Equal(40, jobs.TrainingTroopNumber);
    }

    [Fact]
    public void ACityResponseIsKeptAndOnlyAResourceChangeAfterTheFirstPostsAnUpdate()
    {
        EventLog events = StartApp("city", EventId.CityReceived, EventId.CityResourceUpdate);

        App.SocketMgr.FakeDispatch(common.ResponseId.CITY, new RpCity { id = "c1", wood = 100 });
        App.SocketMgr.FakeDispatch(common.ResponseId.CITY, new RpCity { id = "c1", wood = 100 });
        App.SocketMgr.FakeDispatch(common.ResponseId.CITY, new RpCity { id = "c1", wood = 70, food = 5 });

        Assert.Equal(new[] { "CityReceived", "CityReceived", "CityResourceUpdate", "CityReceived" }, events.log);
        Assert.Equal(70UL, App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.WOOD));
        Assert.Equal(5UL, App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.FOOD));
    }

    [Fact]
    public void AMailListCountsEachNewMailOnceUnderItsCategory()
    {
        EventLog events = StartApp("mail", EventId.MailsReceived);
        MailProxy mails = App.ProxyMgr.MailProxy;
        RpMailList list = new RpMailList { category = MailCategory.MAIL_CATEGORY_MAILS };
        list.mailList.Add(new MailSummary { id = "m1", mailType = MailType.PLAYER_MAIL, createdAt = 10 });
        list.mailList.Add(new MailSummary { id = "r1", mailType = MailType.PVP_BATTLE_REPORT, createdAt = 20 });

        App.SocketMgr.FakeDispatch(common.ResponseId.MAIL_LIST, list);
        App.SocketMgr.FakeDispatch(common.ResponseId.MAIL_LIST, list);
        App.SocketMgr.FakeDispatch(common.ResponseId.MAIL_LIST, new RpMailList { category = MailCategory.MAIL_CATEGORY_MAILS });

        Assert.Equal(new[] { "MailsReceived", "MailsReceived" }, events.log);
        Assert.Equal("m1", mails.most_recent_mail_);
        Assert.Equal(1, mails.unread_mail_count_);
        Assert.Equal(1, mails.unread_report_count_);
        Assert.Equal(1, mails.TotalMessageCount(MailCategory.MAIL_CATEGORY_REPORTS));
        Assert.Equal("r1", mails.GetMailSummary("r1").id);
    }
}
