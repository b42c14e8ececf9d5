using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

#if INITGUITASK_BUILT
/// <summary>
/// The registered screens, set up as InitGUITask sets them up: App and its managers, the GUIMgr
/// prefab published as App.GUIMgr, and every template, dialog and view InitGUITask.Exec registers
/// before it waits for the HUD; a player and a city as the login gives them.
/// </summary>
public class ScreenTests : IDisposable
{
    readonly string mDir;
    readonly GUIMgr mGui;
    readonly List<string> mErrors = new List<string>();

    public ScreenTests()
    {
        mDir = Path.Combine(Path.GetTempPath(), "screen-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(mDir);
        mGui = TestSupport.StartGUI(mDir);
        // Exec registers everything in its first step, up to the wait for the HUD.
        new InitGUITask().Exec().MoveNext();
        // The Lua layer and the design tables, as the load status starts the one and the GDS task
        // loads the other before the login's responses come.
        LuaGameManager.instance().InitAllManager();
        foreach (string file in Directory.GetFiles(Path.Combine(TestSupport.DataFolder(), "gds"), "*.csv"))
        {
            Type table = typeof(GDSKit.CSVParser).Assembly.GetType("GDSKit." + Path.GetFileNameWithoutExtension(file), true);
            table.GetMethod("Initialize").Invoke(null, new object[] { GDSKit.CSVParser.Parse(File.ReadAllText(file)).data });
        }
        // The player (the leader of the camp, as the castle skin dialog's camp leader skin and office icon
        // need; in an alliance, with a gift offer on sale, and barred from joining another for the
        // hour the alliance sanction dialog counts down), the city, its buildings and the generals, as
        // the login's responses bring them to the proxies, the realm and camp lists the login keeps for
        // its dialogs, and a city on the map as the response for its block brings it.
        App.ProxyMgr.CreateProxys();
        App.ProxyMgr.InitNonGDSDependentProxys();
        App.ProxyMgr.InitGDSDependentProxys();
        App.ProxyMgr.PaymentProxy.OnGDSInitFinish();
        App.ProxyMgr.InitLoginDependentProxys();
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new proto_structs.RpPlayer { id = "player", name = "player", realmId = 1, campPosition = proto_structs.CampPosition.POSITION_LEADER, allianceId = "alliance", canJoinAllianceAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600 });
        App.ProxyMgr.CityProxy.SeedCity(new proto_structs.RpCity { id = "city" });
        App.SocketMgr.FakeDispatch(common.ResponseId.BUILDING_LIST, new proto_structs.RpBuildingList { buildingList = { new proto_structs.Building { id = "fortress", slot = 1, name = "fortress", level = 1 } } });
        App.SocketMgr.FakeDispatch(common.ResponseId.GENERAL_LIST, new proto_structs.RpGeneralList());
        App.SocketMgr.FakeDispatch(common.ResponseId.SUPER_PVE_LEFT_ATK_TIMES, new proto_structs.RpLeftSuperPveAttackTimes());
        App.ProxyMgr.LoginProxy.realmList.Add(new proto_structs.Realm { id = 1 });
        App.ProxyMgr.LoginProxy.CampList = new proto_structs.RpCampStatusList();
        App.SocketMgr.FakeDispatch(common.ResponseId.ALLIANCE_INFO, new proto_structs.RpAllianceInfo { allianceInfo = new proto_structs.AllianceInfo { id = "alliance", tag = "ally", name = "alliance" } });
        App.SocketMgr.FakeDispatch(common.ResponseId.OFFER_LIST, new proto_structs.RpOfferList { offerList = { new proto_structs.Offer { id = "offer", startTime = 0, endTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 86400, offerType = 1, offerPrice = "gift_offer_1", giftName = "offer.name", discribe = "offer.desc", bigBgImage = "" } } });
        App.SocketMgr.FakeDispatch(common.ResponseId.MAP, new proto_structs.RpMap { blockId = MapBlockData.TileCoord2BlockId(10, 10), mapCities = { new proto_structs.MapCity { x = 10, y = 10 } } });
        // The capital war under way since now, as the server announces it.
        App.SocketMgr.FakeDispatch(common.ResponseId.CAPITAL_WAR_EVENT_INFO, new proto_structs.RpCapitalWarEventInfo { isOpen = true, openAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime });
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stack, LogType type)
    {
        // A dialog that asks the server for its data when it opens finds no server here: the drop
        // of its request is not a fault of the dialog.
        if ((type == LogType.Error || type == LogType.Exception) && !message.StartsWith("Socket not connected, drop "))
        {
            mErrors.Add(message);
        }
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        // The session ends as the player's quit ends it, so the next App.Init opens its log pipes anew.
        App.OnApplicationQuit();
        Directory.Delete(mDir, true);
    }

    /// <summary>
    /// A parameter of the type a dialog is registered with, as its openers give it.
    /// </summary>
    static object Sample(GUIDialogId id, Type paramType)
    {
        switch (id)
        {
            case GUIDialogId.GoldFinish: return new GoldFinishInfo();
            case GUIDialogId.AllianceStrongHoldGarrison: return new List<object> { new proto_structs.AllianceTerritory { type = AllianceTerritoryProxy.STRONGHOLD_TYPE }, AllianceStrongHoldGarrisonDialog.PageType.Troop };
            case GUIDialogId.AppointPosition: return new Tupple<string, int>("camp", (int)proto_structs.CampPosition.POSITION_LEADER);
            case GUIDialogId.AllianceShare: return "alliance";
            case GUIDialogId.CapitalWarBattle: return new proto_structs.CapitalBuildingId();
            case GUIDialogId.CapitalWarArtilleryConfirm: return new Coord();
            case GUIDialogId.CastleSkinTicket: return new SkinItem { skins = new List<SkinItemVO>() };
            case GUIDialogId.CityWarBuildingBuffInfo: return new Tupple<string, string, List<proto_structs.CityWar>>("gather_speed", "icon_city_buff", new List<proto_structs.CityWar> { new proto_structs.CityWar { cityId = 1, allianceId = "alliance" } });
            case GUIDialogId.TreasureListDialog: return TriggerTipsMenuControl.UnfoldViewType.Treasure;
            case GUIDialogId.TrainingConfirm: return new proto_structs.RqTraining { type = "infantry", level = 1, quantity = 1 };
            case GUIDialogId.SquadCenter: return (uint)0;
            case GUIDialogId.SquadPopup: return new object[] { (uint)0 };
            case GUIDialogId.TroopDismiss: return new List<string> { "infantry", "1" };
            case GUIDialogId.SuperPveAttackTimesBuy: return 1;
            case GUIDialogId.OuterCityCreate: return 1;
            case GUIDialogId.OuterCityReset: return 1;
            case GUIDialogId.DailyActivityCollect: return "dailyactivity_reward_level_1";
            case GUIDialogId.BookmarkEdit: return new Coord();
            case GUIDialogId.InstantFinish: return new Tupple<string, Action>("job", null);
            case GUIDialogId.Confirmation: return "text";
            case GUIDialogId.Mail: return ListedMail(new proto_structs.MailSummary { id = "mail", mailType = proto_structs.MailType.PLAYER_MAIL, senderInfo = new proto_structs.RpPlayerInfo() });
            case GUIDialogId.Report: return new MailVo { subjectTrans = new TranslateHelper(App.ProxyMgr.ApplicationProxy.ApplicationLocale, null, "report"), ReportContent = new proto_structs.ReportContent() };
            case GUIDialogId.MarchInfo: return new MarchVO(new proto_structs.MarchInfo { from = new proto_structs.Coord(), to = new proto_structs.Coord() });
            case GUIDialogId.AttackersDetail: return new proto_structs.MarchInfo { from = new proto_structs.Coord(), to = new proto_structs.Coord() };
            case GUIDialogId.PVESquadInfo: return new object[] { SquadInfoType.SuperPve, new proto_structs.MarchTeam { status = proto_structs.MarchTeamStatus.TEAM_IDLE }, new MapTileVO { coord = new Coord(), pveLevel = 1 } };
            case GUIDialogId.BattleResult: return new Tupple<proto_structs.Battle, bool>(new proto_structs.Battle(), true);
            case GUIDialogId.GeneralDetail: return GeneralProxy.CreateOriginalGeneral("general_1");
            case GUIDialogId.SharedGeneralDetail: return new object[] { "general", (Action<object>)(key => { }) };
            case GUIDialogId.GeneralReBirth: return new GeneralProxy.RebornInfo { generalName = "general_1", items = new List<Tupple<string, ulong>>(), consumes = new GDSKit.general_reborn.composed_general_reborn_consume[0] };
            case GUIDialogId.ItemOperation: return new ItemOperationVO { opType = ItemOperationType.Use, Item = new ItemVO { item = GDSKit.item.GetInstance("item_1") }, ItemType = 1 };
            case GUIDialogId.ItemInfo: return DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_NORMAL, "item_1", 1, DropItemVO.DropStyle.CountBelowIcon, true, false);
            case GUIDialogId.AllianceChangeTitle:
            case GUIDialogId.AllianceTransport: return new proto_structs.RpPlayerInfo { playerId = "member" };
            case GUIDialogId.PlayerOperate:
            case GUIDialogId.PlayerInfo: return "member";
            case GUIDialogId.CommonCollect: return new CommonRewardOpenParam { mRewardList = new proto_structs.Reward[0], ClaimState = "CanClaim" };
            case GUIDialogId.AllianceBuildingInfoDialog: return new AllianceTerritoryView.AllianceBuilding { building_status = new proto_structs.AllianceTerritory { type = AllianceTerritoryProxy.STRONGHOLD_TYPE }, building_cfg = GDSKit.alliance_building.GetInstance(AllianceTerritoryProxy.STRONGHOLD_TYPE) };
            case GUIDialogId.AllianceStrongHoldTroopDismiss: return new List<object> { new proto_structs.AllianceTerritory { stronghold = new proto_structs.AllianceStronghold() } };
            case GUIDialogId.CapitalSkillUse: return new proto_structs.RpCapitalBuildingInfo { skill = new proto_structs.CapitalwarSkill() };
            case GUIDialogId.RealmList: return App.ProxyMgr.LoginProxy.realmList;
            case GUIDialogId.ChooseCamp: return App.ProxyMgr.LoginProxy.CurrentCreatingRealmId;
            case GUIDialogId.Announcement: return new proto_structs.Announcement();
            case GUIDialogId.TournamentRules: return new List<proto_structs.TournamentRules>();
            case GUIDialogId.TournamentScoreReward: return new List<proto_structs.Reward>();
            case GUIDialogId.TournamentRewards: return new List<proto_structs.TournamentRankReword>();
            case GUIDialogId.TournamentPlayerRanks: return new Tupple<string, bool>();
            case GUIDialogId.TournamentAllianceRanks: return new Tupple<string, bool>();
            case GUIDialogId.SkillPoint: return new BuyPointInfo();
            case GUIDialogId.FortressBattleDialog: return "fortress_1";
            case GUIDialogId.TreasureItemDilog: return "treasure_1";
            case GUIDialogId.ActivitySevenGoalReward: return 1;
            case GUIDialogId.MassTimeSelect: return new Tupple<Coord, string>(new Coord(10, 10), "team");
            case GUIDialogId.MassSquadInfo: return new Tupple<List<proto_structs.General>, bool>(new List<proto_structs.General>(), true);
            case GUIDialogId.ResearchInfo: return new ResearchGraphVO { name = "research_1", maxLevel = 1, nextLevelGDS = GDSKit.research.GetInstance("research_1", 1) };
        }
        if (paramType == null || paramType == typeof(object) || paramType.IsAbstract)
        {
            return null;
        }
        return paramType.IsValueType || paramType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(paramType) : null;
    }

    [Fact]
    public void EveryRegisteredDialogOpensThroughGUIMgrWithItsParameter()
    {
        List<string> failed = new List<string>();
        foreach (GUIDialogId id in Enum.GetValues(typeof(GUIDialogId)))
        {
            GUIMgr.GUIDialogInfo info = mGui.QueryDialogInfo(id);
            if (info == null)
            {
                continue;
            }
            mErrors.Clear();
            try
            {
                mGui.OpenDialog(id, Sample(id, info.paramType));
                EngineHost.RunFor(0.5f);
            }
            catch (Exception e)
            {
                mErrors.Add(e.Message);
            }
            GUIMgr.GUIDialogItem item = mGui.GetDialog(id);
            if (item == null || mErrors.Count > 0)
            {
                failed.Add(id + ": " + string.Join("; ", mErrors.ToArray()));
            }
            mGui.CloseAllDialogs();
            EngineHost.RunFor(0.5f);
        }
        Assert.Empty(failed);
    }

    [Fact]
    public void BuyingAPointRunsTheInfosCallbackAndNoBuysLeftHidesTheBuyAndOffersTheVIP()
    {
        int bought = 0;
        BuyPointInfo info = new BuyPointInfo();
        info.maxBuyTimes = 2;
        info.buyTimesToday = 1;
        info.CallbackGetCost = times => 0;
        info.CallbackBuyPoint = () => bought++;
        mGui.OpenDialog(GUIDialogId.SkillPoint, info);
        EngineHost.RunFor(0.5f);
        SkillPointDialog dialog = mGui.GetDialog(GUIDialogId.SkillPoint).dialog as SkillPointDialog;
        Assert.True(dialog.objBuyRoot.activeSelf);
        Assert.Equal("1/2", dialog.lblBuyTimes.text);

        EngineHost.Tap(dialog.btnBuy.gameObject);
        Assert.Equal(1, bought);

        mGui.CloseAllDialogs();
        EngineHost.RunFor(0.5f);
        info.buyTimesToday = 2;
        mGui.OpenDialog(GUIDialogId.SkillPoint, info);
        EngineHost.RunFor(0.5f);
        dialog = mGui.GetDialog(GUIDialogId.SkillPoint).dialog as SkillPointDialog;
        Assert.False(dialog.objBuyRoot.activeSelf);
        Assert.False(dialog.btnBuy.gameObject.activeInHierarchy);
        Assert.True(dialog.objIncVipRoot.activeSelf);
    }

    /// <summary>
    /// A mail as the mail box opens it: one of the mail list the server sent.
    /// </summary>
    static MailVo ListedMail(proto_structs.MailSummary summary)
    {
        App.SocketMgr.FakeDispatch(common.ResponseId.MAIL_LIST, new proto_structs.RpMailList { category = proto_structs.MailCategory.MAIL_CATEGORY_MAILS, mailList = { summary } });
        return App.ProxyMgr.MailProxy.GenerateDataFromServerData(App.ProxyMgr.MailProxy.GetMailSummary(summary.id));
    }

    [Fact]
    public void AMailShowsItsSenderAndTextAndASystemMailCannotBeAnswered()
    {
        MailVo mail = ListedMail(new proto_structs.MailSummary { id = "mail", mailType = proto_structs.MailType.PLAYER_MAIL, senderInfo = new proto_structs.RpPlayerInfo { playerName = "Ann" }, subject = "Hello", summary = "Meet at X:1 Y:2" });
        mGui.OpenDialog(GUIDialogId.Mail, mail);
        EngineHost.RunFor(0.5f);
        MailDialog dialog = mGui.GetDialog(GUIDialogId.Mail).dialog as MailDialog;
        Assert.Equal("Ann", dialog.lblPlayerName.text);
        Assert.Equal("Hello", dialog.subject.text);
        Assert.Equal("Meet at X:1 Y:2", dialog.lblMailContent.text);
        Assert.True(dialog.btnReply.isEnabled);

        mGui.CloseAllDialogs();
        EngineHost.RunFor(0.5f);
        mail.mailType = proto_structs.MailType.SYSTEM_MAIL;
        mGui.OpenDialog(GUIDialogId.Mail, mail);
        EngineHost.RunFor(0.5f);
        dialog = mGui.GetDialog(GUIDialogId.Mail).dialog as MailDialog;
        Assert.False(dialog.btnReply.isEnabled);
    }

    [Fact]
    public void ABattleReportSharedInChatShowsInTheBattleReportViewWithNoShareButton()
    {
        // A mass attack: with no mass list the view hides its switch before it names it.
        ChatShareUtils.ClickShare(new ShareInfo { type = proto_structs.ChatMsgType.SHARE_BATTLEREPORT, id = "report", sharePlayerId = "sharer", battleType = proto_structs.BattleType.BATTLE_TYPE_CITY });
        App.SocketMgr.FakeDispatch(common.ResponseId.REPORT, new proto_structs.RpReport { reportSummary = new proto_structs.MailSummary { id = "report", mailType = proto_structs.MailType.PVP_BATTLE_REPORT, subject = "Battle at the gate" }, reportContent = new proto_structs.ReportContent { battleReportContent = new proto_structs.BattleReportContent { defender_x = 12, defender_y = 34, massMemberList = { new proto_structs.MassMarchMember() } } } });
        EngineHost.RunFor(0.5f);
        ReportDialog dialog = mGui.GetDialog(GUIDialogId.Report).dialog as ReportDialog;
        BattleReportView view = dialog.content.GetComponentInChildren<BattleReportView>();
        Assert.Empty(mErrors);
        Assert.Equal("Battle at the gate", view.lblHeaderSubject.text);
        Assert.Equal("(12, 34)", view.headerBattleCoordAnchor.GetComponentInChildren<BattleReportCoord>().lblCoord.text);
        Assert.False(view.btnShare.activeSelf);
    }

    [Fact]
    public void ABuildingsDetailShowsItsNextLevelsCostAndAtTheTopLevelOffersNoUpgrade()
    {
        App.SocketMgr.FakeDispatch(common.ResponseId.BUILDING_LIST, new proto_structs.RpBuildingList { buildingList = { new proto_structs.Building { id = "farm", slot = 5, name = "farm", level = 1 } } });
        mGui.OpenDialog(GUIDialogId.BuildingDetail, new Tupple<uint, bool>(5, false));
        EngineHost.RunFor(0.5f);
        BuildingDetailDialog dialog = mGui.GetDialog(GUIDialogId.BuildingDetail).dialog as BuildingDetailDialog;
        Assert.Equal("1", dialog.lblLevel.text);
        Assert.Equal("50", dialog.lblFood.text);
        Assert.Equal("80", dialog.lblWood.text);
        Assert.True(dialog.btnUpgrade.gameObject.activeSelf);

        App.SocketMgr.FakeDispatch(common.ResponseId.BUILDING_LIST, new proto_structs.RpBuildingList { buildingList = { new proto_structs.Building { id = "farm", slot = 5, name = "farm", level = 25 } } });
        Assert.Equal("25", dialog.lblLevel.text);
        Assert.False(dialog.btnUpgrade.gameObject.activeSelf);
    }

    [Fact]
    public void TheBuildingListsOuterCityTabOffersANewOuterCityFromItsUnlockLevelAndTellsTheLevelBelowIt()
    {
        mGui.OpenDialog(GUIDialogId.BuildingList, null);
        EngineHost.RunFor(0.5f);
        BuildingListDialog dialog = mGui.GetDialog(GUIDialogId.BuildingList).dialog as BuildingListDialog;
        Assert.True(dialog.gridView.gameObject.activeSelf);
        Assert.False(dialog.labelOuterCityLocked.gameObject.activeSelf);

        EngineHost.Tap(dialog.toggleOuterCity.gameObject);
        Assert.False(dialog.gridView.gameObject.activeSelf);
        Assert.False(dialog.buttonCreateOuterCity.gameObject.activeSelf);
        Assert.True(dialog.labelOuterCityLocked.gameObject.activeSelf);

        App.ProxyMgr.PlayerProxy.player.level = (uint)GDSKit.function_unlock.GetInstance("secondary_city1").player_level;
        EngineHost.Tap(dialog.toggleOuterCity.gameObject);
        Assert.True(dialog.buttonCreateOuterCity.gameObject.activeSelf);
        Assert.False(dialog.labelOuterCityLocked.gameObject.activeSelf);
        Assert.Empty(mErrors);
    }

    [Fact]
    public void TheEquipmentDialogLoadsItsOfferPictureWhileTheOfferIsHidden()
    {
        mGui.OpenDialog(GUIDialogId.Equipment, new Tupple<EquipmentDialog.SourceType, string, string>(default(EquipmentDialog.SourceType), null, null));
        EngineHost.RunFor(0.5f);
        EquipmentDialog dialog = mGui.GetDialog(GUIDialogId.Equipment).dialog as EquipmentDialog;
        Assert.Empty(mErrors);
        Assert.False(dialog.webSmallOffer.gameObject.activeSelf);
        Assert.NotNull(dialog.webSmallOffer.mainTexture);
    }

    [Fact]
    public void ResearchIsOfferedOnlyOnceTheCityHoldsWhatTheNextLevelCosts()
    {
        GDSKit.research next = GDSKit.research.GetInstance("research_1", 1);
        mGui.OpenDialog(GUIDialogId.ResearchInfo, new ResearchGraphVO { name = "research_1", maxLevel = 1, nextLevelGDS = next });
        EngineHost.RunFor(0.5f);
        ResearchInfoDialog dialog = mGui.GetDialog(GUIDialogId.ResearchInfo).dialog as ResearchInfoDialog;
        Assert.True(dialog.buttonResearch.gameObject.activeSelf);
        Assert.False(dialog.buttonResearch.isEnabled);

        App.ProxyMgr.CityProxy.SeedCity(new proto_structs.RpCity { id = "city", food = (ulong)next.need_food, wood = (ulong)next.need_wood, silver = (ulong)next.need_silver });
        App.EventMgr.Post(EventId.ResearchDataReceived);
        Assert.True(dialog.buttonResearch.isEnabled);
        Assert.Empty(mErrors);
    }

    [Fact]
    public void TheFullMapLayersAreKeptByNameAndNoneIsKeptAsADash()
    {
        FullMapMenu menu = new GameObject("FullMapMenu").AddComponent<FullMapMenu>();
        App.ProxyMgr.ApplicationProxy.setting_list = new List<string> { "capital", "location" };
        menu.OnPrefsSettingSave();
        Assert.Equal("capital|location", PlayerPrefs.GetString(FullMapMenu.prefs_key));

        App.ProxyMgr.ApplicationProxy.setting_list.Clear();
        menu.OnPrefsSettingSave();
        Assert.Equal("-", PlayerPrefs.GetString(FullMapMenu.prefs_key));
    }

    [Fact]
    public void ConfirmingTheGoldDialogRunsItsCallbackAndClosesIt()
    {
        int confirmed = 0;
        mGui.OpenDialog(GUIDialogId.GoldFinish, new GoldFinishInfo { gold = 50, confirm = "reset", buy = "buy", callbackConfirm = () => confirmed++ });
        EngineHost.RunFor(0.5f);
        GoldFinishDialog dialog = mGui.GetDialog(GUIDialogId.GoldFinish).dialog as GoldFinishDialog;
        Assert.Equal("50", dialog.labelGold.text);

        EngineHost.Tap(dialog.buttonBuy.gameObject);
        EngineHost.RunFor(0.5f);
        Assert.Equal(1, confirmed);
        Assert.Null(mGui.GetDialog(GUIDialogId.GoldFinish));
    }

    [Fact]
    public void TheCityWarBuffSumsOnlyTheCitiesThePlayersAllianceHolds()
    {
        // City 1 gives a gather speed of 0.05, shown as a percentage.
        List<proto_structs.CityWar> cities = new List<proto_structs.CityWar>
        {
            new proto_structs.CityWar { cityId = 1, allianceId = "alliance" },
            new proto_structs.CityWar { cityId = 1, allianceId = "alliance" },
            new proto_structs.CityWar { cityId = 1, allianceId = "other" },
        };
        mGui.OpenDialog(GUIDialogId.CityWarBuildingBuffInfo, new Tupple<string, string, List<proto_structs.CityWar>>("gather_speed", "icon", cities));
        EngineHost.RunFor(0.5f);
        CityBuildingBuffInfoDialog dialog = mGui.GetDialog(GUIDialogId.CityWarBuildingBuffInfo).dialog as CityBuildingBuffInfoDialog;
        Assert.EndsWith(" 10%", dialog.lbl_desc.text);
    }
}
#endif
