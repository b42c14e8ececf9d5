using System;
using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;
using Xunit;

/// <summary>
/// The social jobs in the city the game logs into against the server stand-in: mail and reports,
/// chat, the alliance and the rankings. No error is logged along any of them.
/// </summary>
public class SocialJobTests : IClassFixture<GameAgainstServerFixture>, IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly LoggedErrors mErrors = new LoggedErrors();

    public SocialJobTests(GameAgainstServerFixture game)
    {
        mGame = game;
    }

    public void Dispose()
    {
        App.GUIMgr.CloseAllDialogs();
        CloseEventMenu();
        // Each test's chat line goes out, the last one's cooldown aside.
        App.ProxyMgr.ChatProxy.LastMsgTimestamp = 0;
        mErrors.Dispose();
        Assert.True(mErrors.errors.Count == 0, string.Join("\n", mErrors.errors));
    }

    /// <summary>
    /// Closes the event menu and waits until it is gone, as the chrome takes a tap only then.
    /// </summary>
    internal static void CloseEventMenu()
    {
        App.GUIMgr.MainChrome.CloseEventMenu();
        NetTests.RunUntil(() => !App.GUIMgr.MainChrome.eventMenu.Activated && !App.GUIMgr.MainChrome.isEventMenuAnimating, 5);
        EngineHost.RunFor(0.5f);
    }

    internal static T Shown<T>(Func<T> find) where T : class
    {
        T found = null;
        NetTests.RunUntil(() => (found = find()) != null, 5);
        // A sub view is handed its data on the frame after it is loaded.
        EngineHost.RunFor(0.2f);
        return found;
    }

    internal static void Tap(Component button)
    {
        EngineHost.Tap(button.gameObject);
        EngineHost.RunFor(0.5f);
    }

    /// <summary>
    /// The player's last mail of that subject, come from the server, as the mail box lists it.
    /// </summary>
    internal static MailVo Listed(GameAgainstServerFixture game, string subject)
    {
        MailSummary mail = null;
        Assert.True(NetTests.RunUntil(() => (mail = game.Player.mails.mailList.FindLast(m => m.subject == subject)) != null && App.ProxyMgr.MailProxy.GetMailSummary(mail.id) != null, 5));
        return App.ProxyMgr.MailProxy.GenerateDataFromServerData(App.ProxyMgr.MailProxy.GetMailSummary(mail.id));
    }

    /// <summary>
    /// A mail written to another player is refused without a body and, with one, lands in that
    /// player's mailbox.
    /// </summary>
    [Fact]
    public void AMailToAPlayerIsRefusedWithoutABodyAndLandsInTheirMailbox()
    {
        GameServer.PlayerState other = OtherDevice.Play(mGame.Server, "social-mail-other");
        App.GUIMgr.OpenDialog(GUIDialogId.NewMail, other.Info());
        NewMailDialog dialog = Shown(() => UnityEngine.Object.FindObjectOfType<NewMailDialog>());
        dialog.subjectInput.value = "Hello";
        Tap(dialog.btnSend);
        ConfirmationDialog refused = Shown(() => UnityEngine.Object.FindObjectOfType<ConfirmationDialog>());
        Assert.Equal(DI18n.T("popup.no_content_for_new_mail"), refused.lblConfirm.text);
        Assert.DoesNotContain(other.mails.mailList, m => m.subject == "Hello");

        dialog.bodyInput.value = "Meet at X:1 Y:2";
        Tap(dialog.btnSend);
        Assert.True(NetTests.RunUntil(() => other.mails.mailList.Exists(m => m.subject == "Hello" && m.summary == "Meet at X:1 Y:2"), 5));
    }

    /// <summary>
    /// A mail from a player in an alliance shows its sender's alliance banner once, its content come
    /// or not; its reply closes it and opens the new mail to the sender under its subject.
    /// </summary>
    [Fact]
    public void AMailsReplyCarriesItsSubjectAndTheMailShowsOneBanner()
    {
        GameServer.PlayerState sender = OtherDevice.Play(mGame.Server, "social-sender", (RequestId.H_CREATE_ALLIANCE, new RqCreateAlliance { name = "Tagged", tag = "TAG" }),
            (RequestId.H_SEND_PLAYER_MESSAGE, new RqSendPlayerMail { recipientId = mGame.Player.player.id, recipientName = mGame.Player.player.name, subject = "Gate duty", content = "meet me" }));
        MailVo vo = Listed(mGame, "Gate duty");
        App.GUIMgr.OpenDialog(GUIDialogId.Mail, vo);
        MailDialog mail = Shown(() => UnityEngine.Object.FindObjectOfType<MailDialog>());
        Assert.True(NetTests.RunUntil(() => vo.MailContent != null, 5));
        EngineHost.RunFor(0.5f);
        Assert.Equal(1, mail.allianceBannerAnchor.transform.childCount);

        Tap(mail.btnReply);
        NewMailDialog reply = Shown(() => UnityEngine.Object.FindObjectOfType<NewMailDialog>());
        Assert.Equal("Gate duty", reply.subjectInput.value);
        Assert.Equal(sender.player.name, reply.receiverInput.value);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MailDialog>());
    }

    /// <summary>
    /// A mail read in the mail box is not counted unread when the game starts anew: the console's
    /// mail tab counts only the mails the player has not read.
    /// </summary>
    [Fact]
    public void AMailReadInTheMailBoxIsNotCountedUnreadWhenTheGameStartsAnew()
    {
        OtherDevice.Play(mGame.Server, "social-read-sender", (RequestId.H_SEND_PLAYER_MESSAGE,
            new RqSendPlayerMail { recipientId = mGame.Player.player.id, recipientName = mGame.Player.player.name, subject = "Read me", content = "once" }));
        MailVo vo = Listed(mGame, "Read me");
        ConsoleMenu console = App.GUIMgr.MainChrome.consoleMenu;
        Tap(console.leftButton);
        Tap(MailTab(console));
        MailboxView box = Shown(() => UnityEngine.Object.FindObjectOfType<MailboxView>());
        Tap(Array.Find(box.GetComponentsInChildren<MailItem>(), i => i.VO.id == vo.id));
        MailSummary read = mGame.Player.mails.mailList.Find(m => m.id == vo.id);
        Assert.True(NetTests.RunUntil(() => read.readAt != 0, 5));

        TestSupport.LogInAs(GameAgainstServerFixture.DEVICE_ID);

        int unread = mGame.Player.mails.mailList.FindAll(m => m.readAt == 0 && MailProxy.kMailTypeToMailCategory[m.mailType] == MailCategory.MAIL_CATEGORY_MAILS).Count;
        console = App.GUIMgr.MainChrome.consoleMenu;
        Tap(console.leftButton);
        Assert.Equal(unread.ToString(), MailTab(console).lblCount.text);
        Tap(console.leftButton);
    }

    private static ConsoleNavigationChatMenuItem MailTab(ConsoleMenu console)
    {
        return Array.Find(console.chatMenu.GetComponentsInChildren<ConsoleNavigationChatMenuItem>(), i => i.menuState == ConsoleMenuMediator.ChatMenuState.Mail);
    }

    /// <summary>
    /// The console's reports tab tapped twice shows one report list, the second in the first's place.
    /// </summary>
    [Fact]
    public void TheReportsTappedTwiceShowOneList()
    {
        ConsoleMenu console = App.GUIMgr.MainChrome.consoleMenu;
        Tap(console.leftButton);
        ConsoleNavigationChatMenuItem reports = Array.Find(console.chatMenu.GetComponentsInChildren<ConsoleNavigationChatMenuItem>(), i => i.menuState == ConsoleMenuMediator.ChatMenuState.Report);
        Tap(reports);
        Tap(reports);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ReportboxView>());
        Tap(console.mask.transform);
        Tap(console.leftButton);
    }

    /// <summary>
    /// A line sent from the full chat comes back from the server and shows in the chat list.
    /// </summary>
    [Fact]
    public void AChatLineSentShowsInTheFullChatList()
    {
        EngineHost.Tap(App.GUIMgr.MainChrome.transform.Find("ChatMenu(Clone)").gameObject);
        ChatFullMenu chat = Shown(() => UnityEngine.Object.FindObjectOfType<ChatFullMenu>());
        EngineHost.RunFor(0.5f);
        chat.chatInput.value = "hello all";
        Tap(chat.btnSend);
        Assert.True(NetTests.RunUntil(() => Array.Exists(chat.chatList.GetComponentsInChildren<ChatItem>(), i => i.msg_chat.text == "hello all"), 5));
        Tap(chat.btnReturn);
    }

    /// <summary>
    /// An emoji picked from the full chat's emoji picker goes into the chat input.
    /// </summary>
    [Fact]
    public void AnEmojiPickedGoesIntoTheChatInput()
    {
        EngineHost.Tap(App.GUIMgr.MainChrome.transform.Find("ChatMenu(Clone)").gameObject);
        ChatFullMenu chat = Shown(() => UnityEngine.Object.FindObjectOfType<ChatFullMenu>());
        EngineHost.RunFor(0.5f);
        Tap(chat.btnEmoji);
        UISprite emoji = Shown(() => chat.emojiSelector.emojiGrid.GetComponentInChildren<UISprite>());
        Assert.Equal("emoji_smile", emoji.spriteName);
        Tap(emoji);
        Assert.Equal("[#smile]", chat.chatInput.value);
        chat.chatInput.value = string.Empty;
        Tap(chat.btnReturn);
    }

    /// <summary>
    /// The creation tab refuses an empty name; with a name and tag the alliance is founded, with the
    /// banner drawn at random in the banner editor, and the player as its leader, who then gives a
    /// member a title below their own; his own info shows the alliance.
    /// </summary>
    [Fact]
    public void AnAllianceIsFoundedAndItsLeaderGivesAMemberATitle()
    {
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, (int)AllianceFuncMenuId.Create });
        AllianceCreateView create = Shown(() => UnityEngine.Object.FindObjectOfType<AllianceCreateView>());
        create.inputTag.value = "KNT";
        Tap(create.btnCreate);
        EngineHost.RunFor(1f);
        Assert.DoesNotContain(GameServer.AllianceState.Of(mGame.Server.State), a => a.info.tag == "KNT");

        Tap(create.btnBanner);
        AllianceBannerView editor = Shown(() => create.bannerRoot.GetComponentInChildren<AllianceBannerView>());
        string drawn;
        do
        {
            Tap(editor.btnRandomize);
            drawn = editor.banner.GetFlagStr();
        }
        while (drawn == create.banner.GetFlagStr());
        Tap(editor.btnSave);
        Assert.Equal(drawn, create.banner.GetFlagStr());

        create.inputName.value = "Knights";
        Tap(create.btnCreate);
        Assert.True(NetTests.RunUntil(() => !string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId), 5));
        GameServer.AllianceState alliance = mGame.Player.alliance;
        Assert.Equal("Knights", alliance.info.name);
        Assert.Equal(drawn, alliance.info.flag);
        Assert.Equal(AllianceTitle.ALLIANCE_TITLE_LEADER, App.ProxyMgr.PlayerProxy.player.allianceTitle);

        GameServer.PlayerState member = OtherDevice.Play(mGame.Server, "social-member", (RequestId.H_APPLY_ALLIANCE, new RqApplyAlliance { allianceId = alliance.info.id }));
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceChangeTitle, member.Info());
        AllianceChangeTitle dialog = Shown(() => UnityEngine.Object.FindObjectOfType<AllianceChangeTitle>());
        EngineHost.RunFor(0.5f);
        AllianceTitleChoiceItem officer = Array.Find(dialog.titleGrid.GetComponentsInChildren<AllianceTitleChoiceItem>(), i => i.lblName.text == AllianceProxy.getTitle(AllianceTitle.ALLIANCE_TITLE_OFFICER));
        Tap(officer);
        Tap(dialog.btnOk);
        Assert.True(NetTests.RunUntil(() => member.player.allianceTitle == AllianceTitle.ALLIANCE_TITLE_OFFICER, 5));

        // The player's own info, opened from his head in the chrome, shows the alliance's tag and name.
        CloseEventMenu();
        Tap(App.GUIMgr.MainChrome.GetComponentInChildren<PlayerInfoMenu>().playerHead.transform);
        PlayerInfoDialog info = Shown(() => UnityEngine.Object.FindObjectOfType<PlayerInfoDialog>());
        // The head and the glory button are the nobility guide's triggers.
        TestSupport.AssertTrigger(FTETriggerDefine.NobilityClickPlayerHead, App.GUIMgr.MainChrome.GetComponentInChildren<PlayerInfoMenu>().playerHead.transform);
        TestSupport.AssertTrigger(FTETriggerDefine.NobilityClickNobilityButton, info.btnEnterGlory);
        Assert.True(NetTests.RunUntil(() => info.lblAllianceTag.text == "[KNT]" && info.lblAllianceName.text == "Knights", 5));
    }

    private static EventMenuItem RankListChannel()
    {
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false });
        EventMenuItem channel = Shown(() => Array.Find(UnityEngine.Object.FindObjectsOfType<EventMenuItem>(), i => i.menuInfo.channel == EventMenuMediator.EventMenuChannel.RankList));
        NetTests.RunUntil(() => !App.GUIMgr.MainChrome.isEventMenuAnimating, 5);
        return channel;
    }

    /// <summary>
    /// Taps away the toasters a claim or a level up shows, one after another.
    /// </summary>
    internal static void TapToasters()
    {
        EngineHost.RunFor(1f);
        for (int i = 0; i < 5 && App.GUIMgr.toasterContainer.transform.childCount > 0; i++)
            Tap(App.GUIMgr.toasterContainer.transform.GetChild(0));
    }

    private static void ClaimQuest()
    {
        Tap(App.GUIMgr.MainChrome.transform.Find("QuestMenu(Clone)/btnClaim"));
        NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<RewardToaster>() != null, 5);
        TapToasters();
    }

    /// <summary>
    /// The combat centre's next game level, challenged and won, back in the city.
    /// </summary>
    private static void WinGameLevel()
    {
        uint chapter = App.ProxyMgr.PlayerProxy.player.completedChapter;
        Tap(ChallengeGameLevel().btnAttack);
        Assert.True(NetTests.RunUntil(() => UnityEngine.Object.FindObjectOfType<BattleResultDialog>() != null, 60));
        Tap(UnityEngine.Object.FindObjectOfType<BattleResultDialog>().btnOk);
        Assert.True(NetTests.RunUntil(() => App.SceneMgr.CurrentSceneId == SceneId.scn_city && CityView.Current != null, 30));
        Assert.Equal(chapter + 1, App.ProxyMgr.PlayerProxy.player.completedChapter);
        TapToasters();
    }

    /// <summary>
    /// The squad dialog of the combat centre's next game level, from its challenge.
    /// </summary>
    private static PVESquadInfoDialog ChallengeGameLevel()
    {
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_113").gameObject);
        Tap(Shown(() => GameObject.Find("GUIMgr(Clone)/uiRoot/GameLevelLayout(Clone)/btnChallenge")).transform);
        return Shown(() => UnityEngine.Object.FindObjectOfType<PVESquadInfoDialog>());
    }

    /// <summary>
    /// Level 5 unlocks the first outer city: its spot opens the create dialog, whose two types are
    /// military (chosen first) and economy; built as an economy city (a second build refused), its
    /// spot enters it, where the training pitch is built on its place 2, and its centre rebuilds it
    /// as a military city.
    /// </summary>
    private void BuildTheOuterCity()
    {
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_104").gameObject);
        OuterCityCreateDialog create = Shown(() => UnityEngine.Object.FindObjectOfType<OuterCityCreateDialog>());
        Assert.True(create.tglMilitary.value);
        Tap(create.tglEconomy);
        Assert.True(create.tglEconomy.value);
        Tap(create.btnOk);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.OuterCityProxy.GetCityType(1) == SatelliteCityType.CITY_TYPE_ECONOMY, 5));
        App.ProxyMgr.OuterCityProxy.BuildOuterCity(1, SatelliteCityType.CITY_TYPE_MILITARY);
        TestSupport.Refused(mErrors.errors, RequestId.H_POST_BUILD_SATELLITE_CITY);

        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_104").gameObject);
        Assert.True(NetTests.RunUntil(() => OuterCityView.Current != null && !OuterCityView.Current.buildingManager.LoadingBuilding
            && OuterCityView.Current.GetSlot(1001).building != null, 10));
        Assert.Equal("secondary_economycenter", OuterCityView.Current.GetSlot(1001).building.building.name);
        EngineHost.Tap(OuterCityView.Current.transform.Find("BuildingsRoot/Slot_2").gameObject);
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<BuildingDetailDialog>()).btnUpgrade);
        Assert.True(NetTests.RunUntil(() => mGame.Player.buildings.buildingList.Exists(b => b.slot == 1002 && b.name == "secondary_trainingpitch" && b.level == 1)
            && OuterCityView.Current.GetSlot(1002).building != null && OuterCityView.Current.GetSlot(1002).building.building.level == 1, 5));
        // Its centre's rebuild, the item bought and used, makes it a military city under the cloud,
        // which lifts as the new centre stands.
        EngineHost.Tap(OuterCityView.Current.transform.Find("BuildingsRoot/Slot_1").gameObject);
        Tap(Shown(() => App.GUIMgr.MainChrome.cityInfoMenu.transform.Find("BaseBuildingInfoView(Clone)/menuGo/BuildingInfoMenu_2/btnMenu")));
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<OuterResetDialog>()).btnOk);
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<ItemConsumeDialog>()).transform.Find("buyAndUseGroup/btnBuyAndUse"));
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<DoubleConfirmDialogTemp>()).transform.Find("btnConfirm"));
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.OuterCityProxy.GetCityType(1) == SatelliteCityType.CITY_TYPE_MILITARY && OuterCityView.Current.GetSlot(1001).building != null
            && OuterCityView.Current.GetSlot(1001).building.building.name == "secondary_militarycenter" && UnityEngine.Object.FindObjectOfType<GlobalCloudMask>() == null, 10));
        GameUtils.SwitchToCityScene();
        Assert.True(NetTests.RunUntil(() => App.SceneMgr.CurrentSceneId == SceneId.scn_city && CityView.Current != null && !CityView.Current.buildingManager.LoadingBuilding, 10));
    }

    /// <summary>
    /// The city's building on that slot built or upgraded one level by its tap: a standing
    /// building's menu opens its detail, an empty block's tap opens it at once.
    /// </summary>
    private static void Upgrade(uint slot)
    {
        uint level = App.ProxyMgr.CityProxy.GetBuilding(slot).level;
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_" + slot).gameObject);
        if (level > 0)
            Tap(Shown(() => App.GUIMgr.MainChrome.cityInfoMenu.transform.Find("BaseBuildingInfoView(Clone)/menuGo/BuildingInfoMenu_1/btnMenu")));
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<BuildingDetailDialog>()).btnUpgrade);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetBuilding(slot).level == level + 1, 5));
    }

    /// <summary>
    /// Past the story's last chapter the quest menu is back: the farm raised to 2 and the home and
    /// the sentry built, the story's quests claimed raise the player to level 10, where the second
    /// outer city's spot creates the city (its centre on block 2001) and enters it.
    /// </summary>
    private void BuildTheSecondOuterCity()
    {
        foreach (uint slot in new uint[] { 29, 30, 3 })
        {
            Upgrade(slot);
            ClaimQuest();
        }
        Assert.Equal(10u, App.ProxyMgr.PlayerProxy.player.level);
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_105").gameObject);
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<OuterCityCreateDialog>()).btnOk);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.OuterCityProxy.GetCityType(2) == SatelliteCityType.CITY_TYPE_MILITARY, 5));
        Assert.Contains(mGame.Player.buildings.buildingList, b => b.slot == 2001 && b.name == "secondary_militarycenter");
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_105").gameObject);
        Assert.True(NetTests.RunUntil(() => OuterCityView.Current != null && OuterCityView.Current.outerCityIndex == 2 && !OuterCityView.Current.buildingManager.LoadingBuilding
            && OuterCityView.Current.GetSlot(2001).building != null && OuterCityView.Current.GetSlot(2001).building.building.name == "secondary_militarycenter"
            && UnityEngine.Object.FindObjectOfType<GlobalCloudMask>() == null, 10));
        GameUtils.SwitchToCityScene();
        Assert.True(NetTests.RunUntil(() => App.SceneMgr.CurrentSceneId == SceneId.scn_city && CityView.Current != null && !CityView.Current.buildingManager.LoadingBuilding, 10));
    }

    /// <summary>
    /// The event menu's rank list channel shows the lock toaster below the unlock level the
    /// parameter table gives. Quests and game levels raise the player to it (on the way, quest 3's
    /// glory takes a glory rank, the general exp game level 3 gives levels a general up, and past it
    /// quest 5's claim leads on to quest 6, which the quest view shows, and every game level a
    /// player can win), and it lists the server's players; the menu switched to the alliance, the
    /// level ranking activity's way in switches it back. The story's last quests then lead on to the
    /// second outer city.
    /// </summary>
    [Fact]
    public void QuestsAndGameLevelsRaiseThePlayerToTheRankListsLevelWhereItListsThePlayers()
    {
        Assert.True(mGame.Player.player.level < App.ProxyMgr.RankListProxy.FuncUnlockedLevel);
        Tap(RankListChannel());
        Assert.NotNull(Shown(() => Array.Find(UnityEngine.Object.FindObjectsOfType<TextToaster>(), t => t.lblDesc.text == DI18n.T("toaster.guide_book.lock"))));
        Assert.Null(UnityEngine.Object.FindObjectOfType<RankListView>());
        CloseEventMenu();

        WinGameLevel();
        ClaimQuest();
        ClaimQuest();
        Upgrade(1);
        Assert.Equal(2u, App.ProxyMgr.CityProxy.GetBuilding(1).level);
        ClaimQuest();
        // Quest 3's glory takes the player's first glory rank.
        App.GUIMgr.OpenDialog(GUIDialogId.PlayerGloryDialog);
        Tap(Shown(() => UnityEngine.Object.FindObjectOfType<PlayerGloryDialog>()).btnOk);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.featsLevel == 1, 5));
        Assert.Equal(0u, App.ProxyMgr.PlayerProxy.player.feats);
        App.GUIMgr.CloseAllDialogs();
        // The story's fortress quest, done with quest 3, is offered next; claimed, the open main
        // quest shows ahead of the story's open ones.
        ClaimQuest();
        Assert.Equal("quest.game_level.name", App.GUIMgr.MainChrome.transform.Find("QuestMenu(Clone)/qName").GetComponent<UILabel>().text);
        WinGameLevel();
        WinGameLevel();

        General general = App.ProxyMgr.GeneralProxy.GetGeneralByName("general_1");
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.GeneralView, null });
        GeneralManageView generals = Shown(() => UnityEngine.Object.FindObjectOfType<GeneralManageView>());
        EngineHost.RunFor(1f);
        Tap(generals.generalInfo.levelUpItem.btnLevelUp);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.GeneralProxy.GetGeneral(general.id).level == general.level + 1, 5));
        CloseEventMenu();

        Assert.Equal((uint)App.ProxyMgr.RankListProxy.FuncUnlockedLevel, App.ProxyMgr.PlayerProxy.player.level);
        BuildTheOuterCity();
        ClaimQuest();
        WinGameLevel();
        // Quest 5 claimed on the quest view's military tab, the view shows quest 6, whose reward
        // has alliance contribution (without its item row the view threw).
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.QuestView, null, false });
        QuestView quests = Shown(() => UnityEngine.Object.FindObjectOfType<QuestView>());
        Tap(Array.Find(quests.swapButtons.GetComponentsInChildren<UIToggle>(), t => t.GetComponentInChildren<UILabel>().text == DI18n.T("common.military")));
        Tap(quests.btnClaim);
        Assert.True(NetTests.RunUntil(() => quests.curQuest != null && quests.curQuest.questId == 6, 5));
        TapToasters();
        CloseEventMenu();
        WinGameLevel();
        // Past level 6 the combat centre's label moves on to level 7, whose challenge opens its squad.
        WinGameLevel();
        CombatCenterHUD hud = UnityEngine.Object.FindObjectOfType<HUDView>().HUDRoot.GetComponentInChildren<CombatCenterHUD>();
        Assert.True(NetTests.RunUntil(() => hud.labelCurrentLevel.text == "7", 5));
        Assert.NotNull(ChallengeGameLevel());
        App.GUIMgr.CloseAllDialogs();
        // Levels 7 to 9, which need the player's level 6, won, the label moves on to the table's
        // last row, whose level no player reaches: its squad shows the level it needs, and its
        // attack sends nothing.
        WinGameLevel();
        WinGameLevel();
        WinGameLevel();
        Assert.True(NetTests.RunUntil(() => hud.labelCurrentLevel.text == "10", 5));
        PVESquadInfoDialog last = ChallengeGameLevel();
        Assert.Equal(DI18n.T("dialog.game_level.need_player_level", new Dictionary<string, object> { { "player_level", "16" } }), last.attackNeedPlayerLv.text);
        Tap(last.btnAttack);
        EngineHost.RunFor(1f);
        Assert.Equal(9u, mGame.Player.player.completedChapter);
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.CloseLuaLayout("GameLevelLayout");

        Tap(RankListChannel());
        RankListView view = Shown(() => UnityEngine.Object.FindObjectOfType<RankListView>());
        RankInfoItem row = Shown(() => view.rankGrid.GetComponentInChildren<RankInfoItem>());
        Assert.Equal(mGame.Player.player.name, row.lblName.text);
        Assert.Equal(mGame.Player.player.level.ToString(), row.lblInfo.text);

        // The level ranking activity's way in switches the event menu, open on the alliance, to it.
        Tap(Array.Find(UnityEngine.Object.FindObjectsOfType<EventMenuItem>(), i => i.menuInfo.channel == EventMenuMediator.EventMenuChannel.Alliance));
        Assert.True(NetTests.RunUntil(() => UnityEngine.Object.FindObjectOfType<RankListView>() == null, 5));
        App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.LoginReward);
        Tap(Shown(() => Array.Find(UnityEngine.Object.FindObjectsOfType<ActivityTabItem>(), i => i.lblName.text == "button.new_tournament.player_level")));
        ActivityOpenServeView levels = Shown(() => UnityEngine.Object.FindObjectOfType<ActivityOpenServeView>());
        // Its ranking comes first (the player's rank shown), then its way in is tapped.
        Assert.True(NetTests.RunUntil(() => levels.lblRank.text == "1", 5));
        Tap(levels.btnCheckRank);
        Assert.NotNull(Shown(() => UnityEngine.Object.FindObjectOfType<RankListView>()));
        App.GUIMgr.CloseAllDialogs();
        CloseEventMenu();
        BuildTheSecondOuterCity();
    }
}

/// <summary>
/// Joining an alliance another player founded, from a device outside any alliance.
/// </summary>
public class AllianceJoinTests : IClassFixture<GameAgainstServerFixture>
{
    private readonly GameAgainstServerFixture mGame;

    public AllianceJoinTests(GameAgainstServerFixture game)
    {
        mGame = game;
    }

    /// <summary>
    /// An alliance a new player of that device founds, its leader.
    /// </summary>
    internal static GameServer.AllianceState Founded(GameAgainstServerFixture game, string device, string name, string tag)
    {
        return OtherDevice.Play(game.Server, device, (RequestId.H_CREATE_ALLIANCE, new RqCreateAlliance { name = name, tag = tag })).alliance;
    }

    /// <summary>
    /// The search tab lists the alliance another player founded by the tag typed in; its join button
    /// takes the player in, and the first alliance's reward comes as a mail, whose attachments show
    /// once its content comes; its collect button claims them, the server credits them, and the
    /// dialog reads them claimed. The members tab then lists both, a member's menu showing the
    /// member's alliance; so does the rally point's menu, the rally point built.
    /// </summary>
    [Fact]
    public void AnAllianceFoundByTheSearchIsJoinedAndListsItsMembers()
    {
        GameServer.AllianceState alliance = Founded(mGame, "social-founder", "Knights", "KNT");
        GameServer.PlayerState founder = alliance.members[0];

        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, (int)AllianceFuncMenuId.Search });
        AllianceSearchView search = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<AllianceSearchView>());
        search.input.value = "KN";
        EngineHost.Tap(search.transform.Find("btnSearch").gameObject);
        AllianceListItem row = SocialJobTests.Shown(() => search.GetComponentInChildren<AllianceListItem>());
        Assert.Equal("[KNT]Knights", row.lblName.text);
        SocialJobTests.Tap(row.btnJoin);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.allianceId == alliance.info.id, 5));
        Assert.Equal(2, alliance.members.Count);
        App.GUIMgr.OpenDialog(GUIDialogId.Mail, SocialJobTests.Listed(mGame, "First alliance"));
        MailDialog reward = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<MailDialog>());
        Assert.True(NetTests.RunUntil(() => reward.gridAttachment.GetComponentsInChildren<DropItem>().Length == 2, 5));
        Assert.Equal("The reward of your first alliance.", reward.lblMailContent.text);
        int owned = mGame.Player.items.itemList.Exists(i => i.name == "food_1000") ? mGame.Player.items.itemList.Find(i => i.name == "food_1000").quantity : 0;
        SocialJobTests.Tap(reward.btnCollectAll);
        Assert.True(NetTests.RunUntil(() => reward.lblBtnCollect.text == DI18n.T("button.claimed"), 5));
        Assert.Equal(owned + 2, mGame.Player.items.itemList.Find(i => i.name == "food_1000").quantity);
        App.GUIMgr.CloseAllDialogs();

        EngineHost.RunFor(1f);
        SocialJobTests.Tap(Array.Find(UnityEngine.Object.FindObjectsOfType<AllianceFuncMenuItem>(), i => i.menuId == AllianceFuncMenuId.Members));
        AllianceMembersView members = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<AllianceMembersView>());
        Assert.True(NetTests.RunUntil(() => members.GetComponentsInChildren<AllianceMemberListItem>().Length == 2, 5));
        SocialJobTests.Tap(Array.Find(members.GetComponentsInChildren<AllianceMemberListItem>(), i => i.lblName.text == founder.player.name));
        PlayerOperateDialog menu = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<PlayerOperateDialog>());
        Assert.True(NetTests.RunUntil(() => menu.lblAlliance.text == "[KNT]Knights", 5));
        App.GUIMgr.CloseAllDialogs();
        SocialJobTests.CloseEventMenu();

        // The rally point, built, opens the members too.
        CityJobTests.Upgrade(8);
        TestSupport.Tap(CityView.Current.GetSlot(8).gameObject);
        SocialJobTests.Tap(CityJobTests.InfoMenuButton(2).transform);
        members = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<AllianceMembersView>());
        Assert.True(NetTests.RunUntil(() => members.GetComponentsInChildren<AllianceMemberListItem>().Length == 2, 5));
        SocialJobTests.CloseEventMenu();
    }
}

/// <summary>
/// A member's jobs in an alliance another player leads, the device joining it first where it is
/// outside.
/// </summary>
public class AllianceMemberTests : IClassFixture<GameAgainstServerFixture>, IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly GameServer.AllianceState mAlliance;
    private readonly LoggedErrors mErrors = new LoggedErrors();

    public AllianceMemberTests(GameAgainstServerFixture game)
    {
        mGame = game;
        if (mGame.Player.alliance == null)
        {
            App.ProxyMgr.AllianceProxy.ApplyAlliance(AllianceJoinTests.Founded(mGame, "social-leader", "Guards", "GRD").info.id);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.AllianceProxy.HasAlliance(), 5));
        }
        mAlliance = mGame.Player.alliance;
    }

    public void Dispose()
    {
        SocialJobTests.CloseEventMenu();
        mErrors.Dispose();
        Assert.True(mErrors.errors.Count == 0, string.Join("\n", mErrors.errors));
    }

    /// <summary>
    /// The reinforcements' hall in the city opens from its menu the teams reinforcing the city, as
    /// many as the server lists, of the most it takes.
    /// </summary>
    [Fact]
    public void TheReinforcementsHallShowsTheTeamsReinforcingTheCity()
    {
        TestSupport.Tap(CityView.Current.GetSlot(9).gameObject);
        SocialJobTests.Tap(CityJobTests.InfoMenuButton(2).transform);
        ReinforceHallDialog hall = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<ReinforceHallDialog>());
        Assert.Equal("0/" + MarchProxy.MaxReinforceMarchsCount, hall.lblCount.text);
        App.GUIMgr.CloseAllDialogs();
    }

    /// <summary>
    /// The shop's alliance tab lists the wares of the alliance shop, one locked below its alliance
    /// level.
    /// </summary>
    [Fact]
    public void TheShopsAllianceTabListsTheAllianceWares()
    {
        // The player has had the bag's guide, which the shop's first opening starts.
        App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Inventory.ToString());
        EngineHost.Tap(App.GUIMgr.MainChrome.transform.Find("MapMenu(Clone)/btnShop").gameObject);
        ItemShopView shop = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<ItemShopView>());
        EngineHost.RunFor(0.5f);
        SocialJobTests.Tap(shop.typeMenus[(int)ItemFilterType.AllianceShop].toggle);
        AllianceShopItem[] wares = null;
        Assert.True(NetTests.RunUntil(() => (wares = shop.gvAllianceShopItems.GetComponentsInChildren<AllianceShopItem>()).Length == 2, 5));
        Assert.True(wares[0].btnBuy.isEnabled);
        Assert.False(wares[1].btnBuy.isEnabled);
    }

    /// <summary>
    /// The full chat's alliance toggle switches to the alliance's channel: a line said there is
    /// kept for the alliance and shows there, not in the realm's channel.
    /// </summary>
    [Fact]
    public void ALineInTheAlliancesChannelGoesToTheAlliance()
    {
        EngineHost.Tap(App.GUIMgr.MainChrome.transform.Find("ChatMenu(Clone)").gameObject);
        ChatFullMenu chat = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<ChatFullMenu>());
        EngineHost.RunFor(0.5f);
        SocialJobTests.Tap(chat.channels.Find(t => t.name == "CH_ALLIANCE"));
        chat.chatInput.value = "guards only";
        SocialJobTests.Tap(chat.btnSend);
        Assert.True(NetTests.RunUntil(() => Array.Exists(chat.chatList.GetComponentsInChildren<ChatItem>(), i => i.msg_chat.text == "guards only"), 5));
        Assert.True(mGame.Server.State.chat.Exists(l => l.chatChannelType == ChatChannelType.CH_ALLIANCE && l.chatChannel == mAlliance.info.id && l.messageInfo.chatMessage == "guards only"));

        SocialJobTests.Tap(chat.channels.Find(t => t.name == "CH_REALM"));
        Assert.DoesNotContain(chat.chatList.GetComponentsInChildren<ChatItem>(), i => i.msg_chat.text == "guards only");
        App.ProxyMgr.ChatProxy.LastMsgTimestamp = 0;
        SocialJobTests.Tap(chat.btnReturn);
    }

    /// <summary>
    /// In the realm's alliance tournament, where another member has scored by his gathering, the
    /// member ranking lists him with his score and the alliance ranking the alliance with it,
    /// marked as the player's own.
    /// </summary>
    [Fact]
    public void TheAllianceTournamentRanksTheMembersAndTheAlliancesByScore()
    {
        GameServer.PlayerState other;
        using (OtherDevice device = new OtherDevice(mGame.Server, "social-leader"))
        {
            device.Gather(10);
            other = device.Player;
        }
        string tournament = mGame.Player.tournaments.tournamentList.Find(t => t.category == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE).id;
        string score = other.TournamentScore(tournament).ToString();
        Assert.NotEqual("0", score);
        App.GUIMgr.OpenDialog(GUIDialogId.TournamentMemberRanks, tournament);
        TournamentMemberRankDialog members = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<TournamentMemberRankDialog>());
        TournamentPlayerRankListItem row = SocialJobTests.Shown(() => members.rankGrid.GetComponentInChildren<TournamentPlayerRankListItem>());
        Assert.Equal(new[] { other.player.name, score }, new[] { row.lblPlayerName.text, row.lblScore.text });
        App.GUIMgr.CloseAllDialogs();

        App.GUIMgr.OpenDialog(GUIDialogId.TournamentAllianceRanks, new Tupple<string, bool> { Item1 = tournament, Item2 = true });
        TournamentAllianceRankDialog alliances = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<TournamentAllianceRankDialog>());
        row = SocialJobTests.Shown(() => alliances.rankGrid.GetComponentInChildren<TournamentPlayerRankListItem>());
        Assert.Equal(new[] { "[GRD]Guards", score }, new[] { row.lblAllianceName.text, row.lblScore.text });
        App.GUIMgr.CloseAllDialogs();
    }

    /// <summary>
    /// Another member's team beats a third player's city; the battle reports tab's history, tapped,
    /// lists that battle as the alliance's win.
    /// </summary>
    [Fact]
    public void TheAlliancesBattleHistoryListsAMembersCityBattle()
    {
        GameServer.PlayerState raided = OtherDevice.Play(mGame.Server, "social-raided");
        using (OtherDevice other = new OtherDevice(mGame.Server, "social-leader"))
            other.March(other.Team(10), raided.city.x, raided.city.y, false);
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, (int)AllianceFuncMenuId.BattleReport });
        AllianceBattleReportView view = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<AllianceBattleReportView>());
        SocialJobTests.Tap(view.togRaidHistroy);
        AllianceBattleReportItem row = SocialJobTests.Shown(() => view.listReportHistroy.GetComponentInChildren<AllianceBattleReportItem>());
        Assert.Equal("icon_alliance_report_victory", row.sprWinOrLose.spriteName);
    }

    /// <summary>
    /// Another member's building job needs help: the help menu counts it, and its tap helps, which
    /// takes a minute off the job's end (the fortress's minute, done at once) and leaves nothing to
    /// help with: the help button hides.
    /// </summary>
    [Fact]
    public void AMemberHelpsWithAnotherMembersBuildingJob()
    {
        GameServer.PlayerState other = OtherDevice.Play(mGame.Server, "social-leader", (RequestId.H_PUT_UPGRADE_BUILDING, new RqBuilding { slot = 1 }));
        AllianceHelpMenu menu = SocialJobTests.Shown(() => UnityEngine.Object.FindObjectOfType<AllianceHelpMenu>());
        Assert.True(NetTests.RunUntil(() => menu.btnAllianceHelp.activeInHierarchy && menu.lblCount.text == "1", 5));
        SocialJobTests.Tap(menu.btnAllianceHelp.GetComponent<UIButton>());
        Assert.True(NetTests.RunUntil(() => other.buildings.buildingList.Find(b => b.slot == 1).level == 2, 5));
        Assert.True(NetTests.RunUntil(() => !menu.btnAllianceHelp.activeSelf, 5));
    }
}
