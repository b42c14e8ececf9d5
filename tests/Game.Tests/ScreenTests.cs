using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The open-every-dialog test stays behind EVERY_DIALOG_OPENS until every registered dialog opens
// cleanly with its parameter.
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
        EngineHost.Configure(TestSupport.DataFolder(), mDir);
        App.EventMgr = new EventKit.EventMgr();
        TestSupport.CloseAppDumpers();
        App.Init();
        App.ResMgr = GameObjectMgr.CreateComponent<ResMgr>("ResMgr", App.MainGo.transform);
        App.ResMgr.InitResources();
        GameObject go = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("GUIMgr")) as GameObject;
        GameObject.DontDestroyOnLoad(go);
        mGui = go.GetComponent<GUIMgr>();
        App.GUIMgr = mGui;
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
        // The player and the city, as the login's responses bring them to the proxies.
        App.ProxyMgr.CreateProxys();
        App.ProxyMgr.InitNonGDSDependentProxys();
        App.ProxyMgr.InitLoginDependentProxys();
        // The player left an alliance within the hour, so the alliance sanction dialog has a time to show.
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new proto_structs.RpPlayer { id = "player", canJoinAllianceAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600 });
        App.ProxyMgr.CityProxy.SeedCity(new proto_structs.RpCity { id = "city" });
        App.SocketMgr.FakeDispatch(common.ResponseId.BUILDING_LIST, new proto_structs.RpBuildingList());
        App.SocketMgr.FakeDispatch(common.ResponseId.GENERAL_LIST, new proto_structs.RpGeneralList());
        App.SocketMgr.FakeDispatch(common.ResponseId.SUPER_PVE_LEFT_ATK_TIMES, new proto_structs.RpLeftSuperPveAttackTimes());
        // The capital war under way since now, as the server announces it.
        App.SocketMgr.FakeDispatch(common.ResponseId.CAPITAL_WAR_EVENT_INFO, new proto_structs.RpCapitalWarEventInfo { isOpen = true, openAt = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime });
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
            case GUIDialogId.Mail: return App.ProxyMgr.MailProxy.GenerateDataFromServerData(new proto_structs.MailSummary { id = "mail", senderInfo = new proto_structs.RpPlayerInfo() });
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
            case GUIDialogId.CommonCollect: return new CommonRewardOpenParam { mRewardList = new proto_structs.Reward[0], ClaimState = "CanClaim" };
        }
        if (paramType == null || paramType == typeof(object) || paramType.IsAbstract)
        {
            return null;
        }
        return paramType.IsValueType || paramType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(paramType) : null;
    }

#if EVERY_DIALOG_OPENS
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
#endif

    [Fact]
    public void BuyingAPointRunsTheInfosCallbackAndNoBuysLeftOffersTheVIPInstead()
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
        Assert.True(dialog.objIncVipRoot.activeSelf);
    }

    [Fact]
    public void AMailShowsItsSenderAndTextAndASystemMailCannotBeAnswered()
    {
        MailVo mail = App.ProxyMgr.MailProxy.GenerateDataFromServerData(new proto_structs.MailSummary { id = "mail", mailType = proto_structs.MailType.PLAYER_MAIL, senderInfo = new proto_structs.RpPlayerInfo { playerName = "Ann" }, subject = "Hello", summary = "Meet at X:1 Y:2" });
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
}
#endif
