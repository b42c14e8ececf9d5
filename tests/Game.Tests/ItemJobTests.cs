using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The item, player, quest, activity and payment jobs in the city the game logs into
/// against the server stand-in, each through the screens' taps as a user makes them.
/// </summary>
public class ItemJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public ItemJobTests(GameAgainstServerFixture game)
    {
        mGame = game;
        Application.logMessageReceived += OnLog;
        // The player has had the bag's guide, which the shop's first opening starts.
        App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Inventory.ToString());
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Log && type != LogType.Warning)
            mErrors.Add(type + ": " + condition + "\n" + stackTrace);
    }

    public void Dispose()
    {
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu();
        EngineHost.RunFor(1f);
        Application.logMessageReceived -= OnLog;
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    private void Push(ResponseId responseId, object message)
    {
        mGame.Server.Push(p => p == mGame.Player, responseId, message);
        EngineHost.RunFor(0.5f);
    }

    /// <summary>
    /// The active object at a path of names below root, waited for; a step name#N is the Nth
    /// active child of that name, as the player's commands name it.
    /// </summary>
    internal static GameObject Find(Transform root, string path)
    {
        GameObject found = null;
        NetTests.RunUntil(() => (found = Active(root, path)) != null, 5);
        return found;
    }

    private static GameObject Active(Transform at, string path)
    {
        foreach (string step in path.Split('/'))
        {
            int hash = step.IndexOf('#');
            string name = hash < 0 ? step : step.Substring(0, hash);
            int nth = hash < 0 ? 1 : int.Parse(step.Substring(hash + 1));
            Transform next = null;
            foreach (Transform child in at)
                if (child.name == name && child.gameObject.activeInHierarchy && --nth == 0) { next = child; break; }
            if (next == null)
                return null;
            at = next;
        }
        return at.gameObject;
    }

    private static GameObject Chrome(string path)
    {
        return Find(App.GUIMgr.MainChrome.transform, path);
    }

    private ItemShopView OpenShop()
    {
        Tap(Chrome("MapMenu(Clone)/btnShop"));
        return Chrome("EventMenuClick(Clone)/subViewContent/ItemShopView(Clone)").GetComponent<ItemShopView>();
    }

    private int Owned(string item)
    {
        PlayerItem owned = mGame.Player.items.itemList.Find(i => i.name == item);
        return owned == null ? 0 : owned.quantity;
    }

    /// <summary>
    /// The row of an item in the shop's list, once it shows.
    /// </summary>
    private static ItemListItem Row(ItemShopView shop, string item)
    {
        ItemListItem row = null;
        NetTests.RunUntil(() => (row = System.Array.Find(shop.itemListView.listView.GetComponentsInChildren<ItemListItem>(), r => r.lblTitle.text == "item." + item + ".name")) != null, 5);
        return row;
    }

    /// <summary>
    /// Wares bought in the store, as many as the count typed and stepped, take their price. The bag
    /// uses many owned through the count dialog, whose use switches on PlayerItemType, and one at
    /// once, the bag's direct use switching on ItemType: a resource item goes the same way through
    /// both.
    /// </summary>
    [Fact]
    public void WaresBoughtInTheStoreTakeTheirPriceAndTheBagUsesManyThroughTheCountDialogAndOneAtOnce()
    {
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold, food = App.ProxyMgr.CityProxy.city.food;
        int owned = Owned("food_1000") + 2;
        ItemShopView shop = OpenShop();
        Tap(Row(shop, "food_1000").btnBuy.gameObject);
        ItemOperationDialog buy = Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation);
        Tap(buy.btnAdd);
        // The count typed over the one the add made is the one the subtract takes from.
        buy.inputItemCount.value = "3";
        Tap(buy.btnSubstract);
        Tap(buy.btnFunction);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.gold == gold - 160, 5));
        Assert.Equal(owned, Owned("food_1000"));

        Tap(shop.typeMenus[(int)ItemFilterType.Inventory].toggle.gameObject);
        Tap(Row(shop, "food_1000").btnUse.gameObject);
        ItemOperationDialog count = Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation);
        Assert.Equal("button.use", count.lblBtnFunction.text);
        Tap(count.btnFunction);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.city.food == food + 1000 * (ulong)owned, 5));
        Assert.Equal(0, Owned("food_1000"));

        Tap(shop.typeMenus[(int)ItemFilterType.Store].toggle.gameObject);
        Tap(Row(shop, "food_1000").btnBuy.gameObject);
        Tap(Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation).btnFunction);
        Assert.True(NetTests.RunUntil(() => Owned("food_1000") == 1, 5));
        Tap(shop.typeMenus[(int)ItemFilterType.Inventory].toggle.gameObject);
        Tap(Row(shop, "food_1000").btnUse.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.city.food == food + 1000 * (ulong)owned + 1000, 5));
        Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.ItemOperation));
        Assert.Equal(gold - 240, App.ProxyMgr.PlayerProxy.player.gold);
    }

    /// <summary>
    /// A timed castle skin bought in the store and used from the bag is worn for its skin row's
    /// time (10 seconds); its time run out, the client's word of it (the sundry option) has the
    /// server drop it.
    /// </summary>
    [Fact]
    public void ATimedCastleSkinBoughtAndUsedIsWornTillItsTimeRunsOut()
    {
        var sent = new List<RequestId>();
        EventKit.EventMgr.PostDelegate seen = (id, param) => { if (id == EventId.SocketRequest) sent.Add((RequestId)param); };
        ItemShopView shop = OpenShop();
        System.Func<ItemListItem> row = () => System.Array.Find(shop.itemListView.listView.GetComponentsInChildren<ItemListItem>(), r => r.lblTitle.text == "item.castle_skin_2.name");
        // The general filter: the store's after its hot one, the bag's after its resources.
        System.Action general = () => Tap(shop.itemFilterView.filterList.GetComponentsInChildren<ItemFilterItem>()[1].gameObject);
        general();
        Assert.True(NetTests.RunUntil(() => row() != null, 5));
        Tap(row().btnBuy.gameObject);
        Tap(Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation).btnFunction);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerItemProxy.GetItemCount("castle_skin_2") == 1, 5));
        Tap(shop.typeMenus[(int)ItemFilterType.Inventory].toggle.gameObject);
        general();
        Assert.True(NetTests.RunUntil(() => row() != null, 5));
        Tap(row().btnUse.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.current_castle_skin_ != null && App.ProxyMgr.CityProxy.current_castle_skin_.skin.skin_id == 3, 5));

        App.EventMgr.PostHandler += seen;
        try
        {
            Assert.True(MapJobTests.RunInRealTime(() => !App.ProxyMgr.CityProxy.IsOwnCastleSkin(3), 15));
            Assert.Contains(RequestId.H_SUNDRY_OPTION, sent);
            Assert.Null(App.ProxyMgr.CityProxy.current_castle_skin_);
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
        }
    }

    /// <summary>
    /// The shop's first opening guides the player to the bag: the assistant speaks, points at the
    /// bag's button and, once it is tapped, speaks again.
    /// </summary>
    [Fact]
    public void TheShopsFirstOpeningGuidesToTheBag()
    {
        PlayerPrefs.DeleteKey("TriggerFTE_" + App.ProxyMgr.ApplicationProxy.mobileId + "_" + TriggerFTE.Inventory);
        ItemShopView shop = OpenShop();
        FTEMask mask = null;
        Assert.True(NetTests.RunUntil(() => (mask = SingleInstanceComponent<FTEMask>.Get()) != null, 5));
        // The assistant's lines go on at a tap each.
        System.Func<bool> talk = () => { if (Time.frameCount % 15 == 0 && mask.npc.gameObject.activeInHierarchy) EngineHost.Tap(mask.npc.gameObject); return false; };
        Assert.True(NetTests.RunUntil(() => talk() || mask.hollow.gameObject.activeInHierarchy, 10));
        Tap(shop.btnInventory);
        Assert.True(NetTests.RunUntil(() => talk() || SingleInstanceComponent<FTEMask>.Get() == null, 10));
        Assert.True(App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(TriggerFTE.Inventory.ToString()));
    }

    /// <summary>
    /// The go button of the guide book's entry of that name (null if the book leaves it out).
    /// </summary>
    private static GameObject GuideBookEntry(GuideDialog book, string name)
    {
        UILabel title = System.Array.Find(book.GetComponentsInChildren<UILabel>(), l => l.text == "dialog.guide_book." + name + ".name");
        return title == null ? null : title.transform.parent.Find("btnGoGuide").gameObject;
    }

    /// <summary>
    /// The guide book, from the chrome's top-left menu, leaves out the payment while payment is
    /// closed; an entry locked below its unlock's level shows the lock and starts nothing; the
    /// treasure's entry starts its guide, which opens the shop, points at the bag and its common
    /// items, and speaks its line.
    /// </summary>
    [Fact]
    public void TheGuideBooksEntryStartsItsGuideWhichRunsToItsEnd()
    {
        AppEnv.ClosePayment = true;
        GuideDialog book;
        try
        {
            Tap(App.GUIMgr.MainChrome.GetComponentInChildren<StrongerGuideMenu>().gameObject);
            book = Dialog<GuideDialog>(GUIDialogId.StrongerGuide);
        }
        finally
        {
            AppEnv.ClosePayment = false;
        }
        Assert.Null(GuideBookEntry(book, "specialPayment"));
        Assert.NotNull(GuideBookEntry(book, "specialVip"));

        Tap(GuideBookEntry(book, "developSecondary"));
        Assert.NotNull(System.Array.Find(Object.FindObjectsOfType<TextToaster>(), t => t.lblDesc.text == DI18n.T("toaster.guide_book.lock")));
        Assert.Null(SingleInstanceComponent<FTEMask>.Get());

        Tap(GuideBookEntry(book, "boringTreasure"));
        ItemShopView shop = Chrome("EventMenuClick(Clone)/subViewContent/ItemShopView(Clone)").GetComponent<ItemShopView>();
        FTEMask mask = SingleInstanceComponent<FTEMask>.Get();
        Assert.NotNull(mask);
        Tap(shop.btnInventory);
        Tap(mask.GetTrigger("eventMenuIncentoryCommon").gameObject);
        UILabel line = mask.typing.GetComponent<UILabel>();
        Assert.True(NetTests.RunUntil(() => line.text == DI18n.T("dialog.guide_book.boring_treasure.desc"), 5));
        Tap(mask.npc.gameObject);
        Assert.True(NetTests.RunUntil(() => SingleInstanceComponent<FTEMask>.Get() == null, 5));
        Tap(Chrome("EventMenuClick(Clone)/mask"));
        Assert.True(NetTests.RunUntil(() => !App.GUIMgr.MainChrome.eventMenu.Activated, 5));
    }

    /// <summary>
    /// The fortress's instant upgrade takes the gold its detail shows, and no food, wood or silver.
    /// At the level block 32 unlocks at, the block's first tap gives it its building to build.
    /// </summary>
    [Fact]
    public void TheFortresssInstantUpgradeTakesTheGoldItsDetailShowsUpToTheLevelThatUnlocksABlock()
    {
        ulong food = App.ProxyMgr.CityProxy.city.food;
        while (App.ProxyMgr.CityProxy.GetBuilding(1).level < 3)
        {
            ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
            uint level = App.ProxyMgr.CityProxy.GetBuilding(1).level;
            EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_1").gameObject);
            Tap(Chrome("CityInfoMenu(Clone)/BaseBuildingInfoView(Clone)/menuGo/BuildingInfoMenu_1/btnMenu"));
            BuildingDetailDialog detail = Dialog<BuildingDetailDialog>(GUIDialogId.BuildingDetail);
            ulong price = ulong.Parse(detail.lblGold.text);
            Tap(detail.btnInstantUpgrade.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetBuilding(1).level == level + 1 && App.GUIMgr.GetDialog(GUIDialogId.BuildingDetail) == null, 5));
            Assert.Equal(gold - price, App.ProxyMgr.PlayerProxy.player.gold);
            Assert.Equal(food, App.ProxyMgr.CityProxy.city.food);
        }
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_32").gameObject);
        BuildingDetailDialog block = Dialog<BuildingDetailDialog>(GUIDialogId.BuildingDetail);
        Assert.Equal(new[] { "building.farm.name", "0" }, new[] { block.lblName.text, block.lblLevel.text });
    }

    /// <summary>
    /// The building list's auto building, bought for its gold, runs its time; its switch stops it,
    /// its time kept.
    /// </summary>
    [Fact]
    public void TheAutoBuildingBoughtRunsAndItsSwitchStopsIt()
    {
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
        Tap(Chrome("JobMenu(Clone)/grid/JobTemplate(Clone)/collider"));
        BuildingListDialog list = Dialog<BuildingListDialog>(GUIDialogId.BuildingList);
        Tap(list.button_auto_build_.gameObject);
        Tap(Find(Dialog<ItemConsumeDialog>(GUIDialogId.ItemConsumeDialog).transform, "buyAndUseGroup/btnBuyAndUse"));
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.rp_auto_building_status_.enabled, 5));
        Assert.Equal(gold - 100, App.ProxyMgr.PlayerProxy.player.gold);
        Assert.True(NetTests.RunUntil(() => list.lable_auto_build_switch_on_.gameObject.activeSelf, 5));
        Tap(list.auto_build_switch_);
        Assert.True(NetTests.RunUntil(() => !mGame.Player.autoBuilding.enabled, 5));
        Assert.True(mGame.Player.autoBuilding.leftTime > 0);
        Assert.False(list.lable_auto_build_switch_on_.gameObject.activeSelf);
    }

    [Fact]
    public void TheMysteryShopSellsAWareOnceAnOfferAndARefreshOffersItAgain()
    {
        ulong gold = mGame.Player.player.gold;
        int owned = Owned("food_1000");
        ItemShopView shop = OpenShop();
        Tap(shop.typeMenus[(int)ItemFilterType.MysteryShop].toggle.gameObject);
        Transform grid = shop.blackMarketView.gridView.transform;
        BlackMarketShopItem ware = Find(grid, "ShopMenuItem_0_0").GetComponent<BlackMarketShopItem>();
        Assert.Equal("item.food_1000.name", ware.lblName.text);
        Tap(ware.btnBuy.gameObject);
        Assert.True(NetTests.RunUntil(() => Owned("food_1000") == owned + 1, 5));
        Assert.Equal(gold - 60, mGame.Player.player.gold);
        Assert.True(NetTests.RunUntil(() => Find(grid, "ShopMenuItem_0_0").GetComponent<BlackMarketShopItem>().lblBuy.text == "button.bought", 5));
        Assert.False(Find(grid, "ShopMenuItem_0_0").GetComponent<BlackMarketShopItem>().btnBuy.isEnabled);

        int freeTimes = mGame.Player.blackMarket.freeTimes;
        Tap(shop.blackMarketView.refreshBtn.gameObject);
        Assert.True(NetTests.RunUntil(() => Find(grid, "ShopMenuItem_0_0").GetComponent<BlackMarketShopItem>().btnBuy.isEnabled, 5));
        Assert.Equal(freeTimes - 1, mGame.Player.blackMarket.freeTimes);
        Assert.Equal(gold - 60, mGame.Player.player.gold);
    }

    [Fact]
    public void AFreeLuckyDrawShowsWhatItDrew()
    {
        ulong gold = mGame.Player.player.gold;
        GameUtils.ShowLuckDraw(true);
        Transform layout = Find(App.GUIMgr.uiContainer.transform, "luckyDrawLayout(Clone)").transform;
        Tap(Find(layout, "pageDraw/btnDrawFree"));
        DropItem drawn = Find(layout, "pageDraw/objResult/gridResult/dropItemTemplate(Clone)").GetComponent<DropItem>();
        // A guide's post of the draw its tap made shows that draw and makes no other.
        App.EventMgr.PostLuaEvent("luckyDrawFTEDraw", null);
        EngineHost.RunFor(1f);
        // One of the pond's drop list, taken from the day's free draw.
        Assert.Contains(drawn.lblName.text, new[] { "item.food_1000.name", "item.buff_gather_1.name", "general.general_2.name", "general.general_3.name" });
        Assert.Equal(0u, mGame.Player.luckyDrawPonds.pondInfoList[0].freeTimes);
        Assert.Equal(gold, mGame.Player.player.gold);
        TapGeneralToasters();
        App.GUIMgr.CloseLuaLayout("luckyDrawLayout");
    }

    /// <summary>
    /// Taps away the drawn generals' toasters, one after another as they show.
    /// </summary>
    private static void TapGeneralToasters()
    {
        for (int i = 0; i < 20 && NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<GainGeneralToaster>() != null, 1); i++)
            Tap(App.GUIMgr.toasterContainer.GetComponentInChildren<GainGeneralToaster>().gameObject);
    }

    [Fact]
    public void TheRenameRefusesAnEmptyNameChangesToACheckedOneAndASecondTakesItsGold()
    {
        Tap(Chrome("PlayerInfoMenu(Clone)/playerHead"));
        PlayerInfoDialog info = Dialog<PlayerInfoDialog>(GUIDialogId.PlayerInfo);
        Assert.True(NetTests.RunUntil(() => info.lblPlayerName.text == mGame.Player.player.name, 5));
        Tap(info.btnRename.gameObject);
        PlayerRenameDialog rename = Dialog<PlayerRenameDialog>(GUIDialogId.PlayerRename);
        EngineHost.RunFor(1f);
        rename.inputPlayerName.value = "";
        rename.inputPlayerName.Submit();
        EngineHost.RunFor(0.5f);
        Assert.True(rename.lblNoInput.gameObject.activeSelf);
        Assert.False(rename.btnRename.isEnabled);

        rename.inputPlayerName.value = "Renamed";
        rename.inputPlayerName.Submit();
        Assert.True(NetTests.RunUntil(() => rename.btnRename.isEnabled, 5));
        Tap(rename.btnRename.gameObject);
        Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.name == "Renamed", 5));
        Assert.Equal("Renamed", mGame.Player.player.name);
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.PlayerRename) == null, 5));

        // A second rename takes the gold its dialog shows.
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
        App.GUIMgr.OpenDialog(GUIDialogId.PlayerRename);
        rename = Dialog<PlayerRenameDialog>(GUIDialogId.PlayerRename);
        EngineHost.RunFor(1f);
        rename.inputPlayerName.value = "Renamed2";
        rename.inputPlayerName.Submit();
        Assert.True(NetTests.RunUntil(() => rename.btnRename.isEnabled, 5));
        Tap(rename.btnRename.gameObject);
        Tap(Dialog<DoubleConfirmDialogTemp>(GUIDialogId.DoubleConfirm).btnConfirm.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.name == "Renamed2", 5));
        Assert.Equal(gold - ulong.Parse(rename.lblCost.text), App.ProxyMgr.PlayerProxy.player.gold);
    }

    /// <summary>
    /// A name typed with spaces around it is checked, and shown to be sent, without them.
    /// </summary>
    [Fact]
    public void TheRenameChecksTheTypedNameWithoutItsSurroundingSpaces()
    {
        Tap(Chrome("PlayerInfoMenu(Clone)/playerHead"));
        PlayerInfoDialog info = Dialog<PlayerInfoDialog>(GUIDialogId.PlayerInfo);
        Assert.True(NetTests.RunUntil(() => info.lblPlayerName.text == mGame.Player.player.name, 5));
        Tap(info.btnRename.gameObject);
        PlayerRenameDialog rename = Dialog<PlayerRenameDialog>(GUIDialogId.PlayerRename);
        EngineHost.RunFor(1f);
        rename.inputPlayerName.value = "  Spaced  ";
        rename.inputPlayerName.Submit();
        Assert.True(NetTests.RunUntil(() => rename.btnRename.isEnabled, 5));
        Assert.Equal("Spaced", rename.lblPlayerName.text);
    }

    /// <summary>
    /// The combat centre's next game level, challenged, plays its battle to the result; won, it
    /// completes the chapter, and the game level quest becomes claimable from the quest menu. Its
    /// claim opens the build quest, done (the farm stands), claimed from the quest view, its reward
    /// credited and shown.
    /// </summary>
    [Fact]
    public void AGameLevelWonFromTheCombatCentreMakesTheGameLevelQuestClaimableWhichOpensTheNextQuest()
    {
        EngineHost.Tap(CityView.Current.transform.Find("BuildingsRoot/Slot_113").gameObject);
        Tap(Find(App.GUIMgr.uiRoot.transform, "GameLevelLayout(Clone)/btnChallenge"));
        Tap(Dialog<PVESquadInfoDialog>(GUIDialogId.PVESquadInfo).btnAttack.gameObject);
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.BattleResult) != null, 60));
        Assert.Equal(SceneId.scn_pvp_city, App.SceneMgr.CurrentSceneId);
        Tap(Dialog<BattleResultDialog>(GUIDialogId.BattleResult).btnOk.gameObject);
        Assert.True(NetTests.RunUntil(() => App.SceneMgr.CurrentSceneId == SceneId.scn_city && CityView.Current != null, 30));
        Assert.Equal(1u, App.ProxyMgr.PlayerProxy.player.completedChapter);
        Tap(Chrome("QuestMenu(Clone)/btnClaim"));
        Assert.True(NetTests.RunUntil(() => mGame.Player.claimedQuests.Contains(1), 5));

        ulong food = App.ProxyMgr.CityProxy.city.food;
        Tap(Chrome("QuestMenu(Clone)/showQuestLookObj"));
        QuestView view = Chrome("EventMenuClick(Clone)/subViewContent/QuestView(Clone)").GetComponent<QuestView>();
        // The type tabs start a frame after the view and pick the quest anew.
        Assert.True(NetTests.RunUntil(() => view.curQuest != null && view.curQuest.questId == 2, 5));
        Tap(view.btnClaim.gameObject);
        Assert.True(NetTests.RunUntil(() => mGame.Player.claimedQuests.Contains(2), 5));
        // Quest 2's row gives 100 food.
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.city.food == food + 100, 5));
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<RewardToaster>() != null, 5));
        Tap(App.GUIMgr.toasterContainer.GetComponentInChildren<RewardToaster>().gameObject);
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<RewardToaster>() == null, 5));
    }

    /// <summary>
    /// The quest menu's claim with three quests done claims all the server has done at once: here
    /// the story's three build quests giving 100 wood each, whose rows still give their own 100
    /// after the toaster. (The menu counts no story quest, and the table's others open one at a
    /// time: the list it counts is pushed.)
    /// </summary>
    [Fact]
    public void AOneTapClaimOfQuestsSharingADropLeavesEachQuestsRewardItsOwn()
    {
        // The fortress and the wall at level 2, the sentry built.
        foreach (var (slot, level) in new[] { (1u, 2u), ((uint)BuildingManager.CITY_WALL_SLOT_ID, 2u), (3u, 1u) })
            if (App.ProxyMgr.CityProxy.GetBuilding(slot).level < level)
                CityJobTests.Upgrade(slot);
        // The player has had the guides, of which a level-up starts the first he has not had.
        foreach (TriggerFTE met in System.Enum.GetValues<TriggerFTE>())
            App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(met.ToString());
        RpQuests done = new RpQuests();
        done.completedQuests.AddRange(new uint[] { 4, 5, 6 });
        Push(ResponseId.QUESTS, done);
        Tap(Chrome("QuestMenu(Clone)/btnClaim"));
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<RewardToaster>() != null, 5));
        SocialJobTests.TapToasters();
        foreach (int quest in new[] { 103, 105, 106 })
            Assert.Equal(100, GDSKit.quest.GetInstance(quest).drop_content[0].drop_quantity);
    }

    [Fact]
    public void TheQuestViewOpenedWithNoQuestShowsAnEmptyList()
    {
        Push(ResponseId.QUESTS, new RpQuests());
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.QuestProxy.GetAllQuests().Count == 0, 5));
        Tap(Chrome("QuestMenu(Clone)/showQuestLookObj"));
        QuestView view = Chrome("EventMenuClick(Clone)/subViewContent/QuestView(Clone)").GetComponent<QuestView>();
        Assert.Null(view.curQuest);
        Assert.Empty(view.quests);
    }

    [Fact]
    public void TheActivityDialogListsTheServersActivitiesAndTheLoginRewardIsTakenOnceADay()
    {
        ulong food = mGame.Player.city.food;
        App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.LoginReward);
        ActivityDialog dialog = Dialog<ActivityDialog>(GUIDialogId.ActivityDialog);
        EngineHost.RunFor(1f);
        var names = new List<string>();
        foreach (ActivityTabItem tab in dialog.tabGrid.GetComponentsInChildren<ActivityTabItem>())
            names.Add(tab.lblName.text);
        Assert.Equal(new[] { "activity.seven_goal.title", "button.first_payment", "monthly_card.title", "activity.growth_fund.title", "button.sevendaylogin",
            "activity.login_reward.title", "button.new_tournament.player_level" }, names);

        ActivityLoginRewardView view = Find(dialog.content.transform, "ActivityLoginRewardView(Clone)").GetComponent<ActivityLoginRewardView>();
        Assert.True(NetTests.RunUntil(() => view.gridItems.GetComponentsInChildren<ActivityLoginRewardItem>().Length == 7, 5));
        Tap(view.btnGet.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.claimedAcc, 5));
        Assert.Equal(food + 1000, mGame.Player.city.food);
        Assert.False(view.btnGet.isEnabled);
    }

    [Fact]
    public void TheLoginBringsTheGrowthFundsQuestsAndTheGiftOffersToTheirScreens()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.GrowthFund);
        ActivityDialog dialog = Dialog<ActivityDialog>(GUIDialogId.ActivityDialog);
        ActivityGrowthFundView fund = Find(dialog.content.transform, "ActivityGrowthFundView(Clone)").GetComponent<ActivityGrowthFundView>();
        GrowthFundQuestItem[] quests = fund.questGrid.GetComponentsInChildren<GrowthFundQuestItem>();
        // The fortress stands at level 1: the first row's quest is done, the second's not.
        Assert.Equal(2, quests.Length);
        Assert.True(quests[0].btnClaim.isEnabled);
        Assert.False(quests[1].btnClaim.isEnabled);

        App.GUIMgr.OpenDialog(GUIDialogId.Payment);
        PaymentDialog payment = Dialog<PaymentDialog>(GUIDialogId.Payment);
        Assert.Equal("payment.gift_offer_1.name", Find(payment.scroll_view.transform, "offer_item_template(Clone)").GetComponent<PaymentOfferItem>().lbl_title.text);
    }

    [Fact]
    public void APackBoughtFromTheFirstPaymentIsRefusedAndNothingIsCredited()
    {
        ulong gold = mGame.Player.player.gold, vip = mGame.Player.player.vipExperience;
        App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.FirstPay);
        ActivityDialog dialog = Dialog<ActivityDialog>(GUIDialogId.ActivityDialog);
        Tap(Find(dialog.content.transform, "ActivityFirstPayView(Clone)/listView/firstPayItemTemplate(Clone)/btnStatusPay"));
        PaymentDialog payment = Dialog<PaymentDialog>(GUIDialogId.Payment);
        Tap(Find(payment.scroll_view.transform, "item_template(Clone)/btnBuyCard"));
        // The refused request is the one error the client logs.
        Assert.True(NetTests.RunUntil(() => mErrors.Count > 0, 5));
        Assert.Single(mErrors, e => e.Contains("H_PUT_FAKE_PAYMENT"));
        Assert.Equal(gold, mGame.Player.player.gold);
        Assert.Equal(vip, mGame.Player.player.vipExperience);
        Assert.Equal(gold, App.ProxyMgr.PlayerProxy.player.gold);
        mErrors.Clear();
    }
}

/// <summary>
/// The buff items' job, in a city of its own: the item jobs' wares and renames spend the new
/// player's gold.
/// </summary>
public class BuffItemJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly LoggedErrors mErrors = new LoggedErrors();

    public BuffItemJobTests(GameAgainstServerFixture game)
    {
    }

    public void Dispose()
    {
        App.GUIMgr.CloseAllDialogs();
        EngineHost.RunFor(1f);
        mErrors.Dispose();
        Assert.True(mErrors.errors.Count == 0, string.Join("\n", mErrors.errors));
    }

    [Fact]
    public void ABuffItemBoughtAndUsedShowsItsBuffWithItsTimeLeft()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.BuffItemShop);
        BuffItemDialog dialog = Dialog<BuffItemDialog>(GUIDialogId.BuffItemShop);
        Tap(ItemJobTests.Find(dialog.buff_item_view.filter_anchor.transform, "filter_item_template(Clone)#2"));
        BuffItem ware = ItemJobTests.Find(dialog.buff_item_view.item_list_view.transform, "buff_item_template(Clone)").GetComponent<BuffItem>();
        Assert.Equal("item.buff_gather_1.name", ware.lblName.text);
        Tap(ware.btnUse.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.BuffDataProxy.item_buff_dic.ContainsKey(1), 5));
        EngineHost.RunFor(1.5f);
        Assert.True(ware.lblRemainTime.gameObject.activeSelf);

        Tap(dialog.statusCatalog.gameObject);
        BuffDataItem inForce = ItemJobTests.Find(dialog.buff_data_view.buff_list_view.transform, "BuffDataItem(Clone)").GetComponent<BuffDataItem>();
        Assert.Equal("item_buff.1.name", inForce.lblName.text);
    }

    /// <summary>
    /// The login after a lost connection sends the buffs in force again: each still counts once.
    /// </summary>
    [Fact]
    public void ABuffInForceCountsOnceAfterTheConnectionIsLostAndTheGameLogsInAgain()
    {
        if (!App.ProxyMgr.BuffDataProxy.item_buff_dic.ContainsKey(1))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.BuffItemShop);
            BuffItemDialog dialog = Dialog<BuffItemDialog>(GUIDialogId.BuffItemShop);
            Tap(ItemJobTests.Find(dialog.buff_item_view.filter_anchor.transform, "filter_item_template(Clone)#2"));
            Tap(ItemJobTests.Find(dialog.buff_item_view.item_list_view.transform, "buff_item_template(Clone)").GetComponent<BuffItem>().btnUse.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.BuffDataProxy.item_buff_dic.ContainsKey(1), 5));
            App.GUIMgr.CloseAllDialogs();
        }
        double gather = App.ProxyMgr.BuffDataProxy.GetResourceGatherSpeedBuff(CityProxy.ResType.FOOD);
        Assert.True(gather > 0);

        bool relogged = false;
        EventKit.EventMgr.PostDelegate seen = (id, param) => relogged |= id == EventId.ReloginSuccess;
        App.EventMgr.PostHandler += seen;
        try
        {
            App.SocketMgr.Close();
            Assert.True(NetTests.RunUntil(() => relogged, 30));
            EngineHost.RunFor(2f);
        }
        finally
        {
            App.EventMgr.PostHandler -= seen;
        }
        Assert.Equal(gather, App.ProxyMgr.BuffDataProxy.GetResourceGatherSpeedBuff(CityProxy.ResType.FOOD));
    }
}
