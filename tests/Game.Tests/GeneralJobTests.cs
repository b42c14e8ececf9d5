using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The generals' jobs in the city the game logs into against the server stand-in, by taps: the
/// generals' view and its recruit, a general's growth in and out of his team, his equipment.
/// </summary>
public class GeneralJobTests : IClassFixture<GameAgainstServerFixture>, IDisposable
{
    private readonly List<string> mErrors = new List<string>();

    public GeneralJobTests(GameAgainstServerFixture game)
    {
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
        CloseAll();
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    private static void CloseAll()
    {
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        EngineHost.RunFor(1f);
    }

    private static T EventMenuView<T>() where T : Component
    {
        NetTests.RunUntil(() => App.GUIMgr.MainChrome.GetComponentInChildren<T>() != null, 3);
        EngineHost.RunFor(1f);
        return App.GUIMgr.MainChrome.GetComponentInChildren<T>();
    }

    private static General General1()
    {
        return App.ProxyMgr.GeneralProxy.GetGeneralByName("general_1");
    }

    /// <summary>
    /// The console's first team opens the squad centre (a team with generals through its raised
    /// squad menu), where the action is tapped; it closes again.
    /// </summary>
    private static void InSquadCentre(Action<SquadCenterView> tap)
    {
        CloseAll();
        ConsoleNavigationTeamMenuItem team = App.GUIMgr.MainChrome.GetComponentInChildren<ConsoleNavigationTeamMenuItem>();
        team.OnMenuClick();
        EngineHost.RunFor(0.5f);
        if (App.GUIMgr.GetDialog(GUIDialogId.SquadCenter) == null)
            Tap(team.subMenus.GetComponentInChildren<ConsoleNavigationSubMenu>().gameObject);
        tap(Dialog<SquadCenterView>(GUIDialogId.SquadCenter));
        CloseAll();
    }

    private static GeneralManageView GeneralView(string tab)
    {
        App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, new Tupple<string, string, string> { Item1 = tab });
        return EventMenuView<GeneralManageView>();
    }

    [Fact]
    public void TheRecruitIconsGeneralViewOffersRecruitOnItsGeneralsTabAndDecomposeOnItsFragmentsTab()
    {
        Tap(App.GUIMgr.MainChrome.GetComponentInChildren<GeneralRecruitMenu>().btnRecruit.gameObject);
        GeneralView view = EventMenuView<GeneralView>();
        Assert.True(view.btnRecruit.gameObject.activeSelf);
        Assert.False(view.btnDecompose.gameObject.activeSelf);
        Tap(view.tglFragments.gameObject);
        Assert.True(view.btnDecompose.gameObject.activeSelf);
        Assert.False(view.btnRecruit.gameObject.activeSelf);
        Tap(view.tglGenerals.gameObject);
        Tap(view.btnRecruit.gameObject);
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.uiRoot.transform.Find("luckyDrawLayout(Clone)") != null, 5));
        App.GUIMgr.CloseLuaLayout("luckyDrawLayout");
    }

    /// <summary>
    /// A general not grown is not reborn, and stays in the arena team. Enhanced in his team for the
    /// new player's growth points, he evolves, which unlocks his second skill; the skill is
    /// levelled. In his team he is not reborn; taken out of it, he is for general_reborn's gold,
    /// once confirmed off the arena team, evolves and enhancements undone, most of the growth back.
    /// </summary>
    [Fact]
    public void AGeneralEnhancedInATeamEvolvesHisSkillIsLevelledAndTakenOutOfTheTeamHeIsReborn()
    {
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_111").gameObject);
        EventJobTests.SaveArenaTeam(Dialog<ArenaDialog>(GUIDialogId.Arena).btnSquad.gameObject);
        Assert.True(App.ProxyMgr.ArenaProxy.IsGeneralInArenaTeam("general_1"));
        CloseAll();
        Tap(GeneralView("general_info").generalStatus.btnRebirth.gameObject);
        Assert.Equal(DI18n.T("dialog.general.reborn.misscondition1"), App.GUIMgr.toasterContainer.GetComponentInChildren<TextToaster>().lblDesc.text);
        Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.DoubleConfirm));
        Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.GeneralReBirth));
        Assert.True(App.ProxyMgr.ArenaProxy.IsGeneralInArenaTeam("general_1"));
        InSquadCentre(squad => Tap(squad.generalItemGrid.GetComponentInChildren<GeneralItem>().gameObject));
        Assert.True(NetTests.RunUntil(() => General1().teamPosition >= 0, 5));

        long growth = App.ProxyMgr.PlayerProxy.player.growthPoint;
        GeneralManageView view = GeneralView("general_enhance_level");
        Tap(view.generalEnhancement.btnEnhance.gameObject);
        Assert.True(NetTests.RunUntil(() => General1().enhanseTimes == 1, 5));
        Assert.Equal(growth - 10, App.ProxyMgr.PlayerProxy.player.growthPoint);
        Tap(view.generalEnhancement.btnEvolve.gameObject);
        Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
        Assert.True(NetTests.RunUntil(() => General1().evolveTimes == 1, 5));

        Tap(view.tglSkill.gameObject);
        GeneralSkillItem skill = view.generalSkills.generalSkillList.GetItem(1);
        Assert.True(skill.btnLevelup.isEnabled);
        Tap(skill.btnLevelup.gameObject);
        Assert.True(NetTests.RunUntil(() => General1().skillInfos.Exists(s => s.pos == 1 && s.level == 1), 5));

        Tap(view.tglCombo.gameObject);
        Tap(view.generalStatus.btnRebirth.gameObject);
        Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.GeneralReBirth));
        InSquadCentre(squad => Tap(squad.squadUnitList[General1().teamPosition].gameObject));
        Assert.True(NetTests.RunUntil(() => General1().teamPosition < 0, 5));

        view = GeneralView("general_info");
        Tap(view.generalStatus.btnRebirth.gameObject);
        Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
        Assert.True(NetTests.RunUntil(() => !App.ProxyMgr.ArenaProxy.IsGeneralInArenaTeam("general_1"), 5));
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
        Tap(Dialog<GeneralReBirthDialog>(GUIDialogId.GeneralReBirth).btnReBirth.gameObject);
        Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
        Assert.True(NetTests.RunUntil(() => General1().evolveTimes == 0 && General1().enhanseTimes == 0, 5));
        Assert.Equal(growth - 10 + 8, App.ProxyMgr.PlayerProxy.player.growthPoint);
        Assert.Equal(gold - 100, App.ProxyMgr.PlayerProxy.player.gold);
    }

    /// <summary>
    /// The player's info shows his best general, whose detail the server sends (by the general's
    /// id) and the shared detail dialog shows.
    /// </summary>
    [Fact]
    public void APlayersBestGeneralTappedInHisInfoShowsHisDetail()
    {
        Tap(App.GUIMgr.MainChrome.GetComponentInChildren<PlayerInfoMenu>().playerHead);
        PlayerInfoDialog info = Dialog<PlayerInfoDialog>(GUIDialogId.PlayerInfo);
        Assert.True(NetTests.RunUntil(() => info.topFiveGeneralSlots[0].transform.childCount > 0, 5));
        Tap(info.topFiveGeneralSlots[0].transform.GetChild(0).gameObject);
        SharedGeneralDetailDialog detail = Dialog<SharedGeneralDetailDialog>(GUIDialogId.SharedGeneralDetail);
        Assert.True(NetTests.RunUntil(() => detail.gameObject.activeInHierarchy && detail.generalName.text == "general.general_1.name", 5));
    }

    /// <summary>
    /// The metal smith forges the new player's weapon fragments into a weapon, which a general puts
    /// on and takes off.
    /// </summary>
    [Fact]
    public void FragmentsForgedAtTheMetalSmithMakeAPieceAGeneralPutsOnAndTakesOff()
    {
        int pieces = App.ProxyMgr.EquipmentProxy.EquipmentList.Count;
        Tap(CityView.Current.GetSlot(112).gameObject);
        EquipmentDialog smith = Dialog<EquipmentDialog>(GUIDialogId.Equipment);
        EngineHost.RunFor(1f);
        Tap(smith.toggleFragment.gameObject);
        Tap(smith.fragmentView.buttonCompose.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.EquipmentProxy.EquipmentList.Count == pieces + 1
            && App.ProxyMgr.EquipmentProxy.EquipmentFragmentList.Count == 0, 5));
        CloseAll();

        GeneralEquipment tab = GeneralView("general_equipment").generalEquipment;
        Tap(tab.slots[(int)EquipmentPostion.WEAPON].gameObject);
        // Nothing is chosen or worn yet: neither button can be pressed.
        Assert.False(tab.btnPutOn.isEnabled);
        Assert.False(tab.btnTakeOff.isEnabled);
        Tap(tab.candidateGrid.GetComponentInChildren<EquipmentItem>().gameObject);
        Tap(tab.btnPutOn.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.EquipmentProxy.GetEquipmentGeneralWear(General1().id) != null, 5));
        Assert.True(tab.btnTakeOff.isEnabled);
        Tap(tab.btnTakeOff.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.EquipmentProxy.GetEquipmentGeneralWear(General1().id) == null, 5));
    }
}
