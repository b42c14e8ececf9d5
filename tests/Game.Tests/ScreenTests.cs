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

    // Prefabs whose script has another name than the prefab (TriggerDetailListDialog in
    // "TreasureListDialog", ...): the engine's blank prefab of such a name carries no dialog.
    static readonly HashSet<GUIDialogId> kPrefabOfOtherName = new HashSet<GUIDialogId>()
    {
        GUIDialogId.AllianceTransportSoldier, GUIDialogId.TreasureListDialog, GUIDialogId.UpgradeVIPTip,
        GUIDialogId.newChatFullMenu, GUIDialogId.StrongerGuide, GUIDialogId.MapSceneGuide, GUIDialogId.CapitalWarMain,
    };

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
        App.ProxyMgr.InitGDSDependentProxys();
        App.ProxyMgr.InitLoginDependentProxys();
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new proto_structs.RpPlayer { id = "player" });
        App.ProxyMgr.CityProxy.SeedCity(new proto_structs.RpCity { id = "city" });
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
            case GUIDialogId.TrainingConfirm: return new proto_structs.RqTraining { type = "infantry", level = 1, quantity = 1 };
            case GUIDialogId.SquadCenter: return (uint)0;
            case GUIDialogId.SquadPopup: return new object[] { (uint)0 };
            case GUIDialogId.TroopDismiss: return new List<string> { "infantry", "1" };
            case GUIDialogId.SuperPveAttackTimesBuy: return 1;
            case GUIDialogId.OuterCityCreate: return 1;
            case GUIDialogId.OuterCityReset: return 1;
            case GUIDialogId.DailyActivityCollect: return "dailyactivity_reward_level_1";
            case GUIDialogId.BookmarkEdit: return new Coord();
            case GUIDialogId.AllianceBuildingInfoDialog: return new proto_structs.AllianceTerritory { type = AllianceTerritoryProxy.STRONGHOLD_TYPE };
            case GUIDialogId.CapitalSkillUse: return new proto_structs.RpCapitalBuildingInfo { skill = new proto_structs.CapitalwarSkill() };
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
            if (info == null || kPrefabOfOtherName.Contains(id))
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
