using System;
using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The city jobs in the city the game logs into against the server stand-in, by taps on the city's
/// slots and on the screens they open: building, upgrading, training, dismissing, researching.
/// </summary>
public class CityJobTests : IClassFixture<GameAgainstServerFixture>, IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();
    private readonly List<RequestId> mRequests = new List<RequestId>();

    public CityJobTests(GameAgainstServerFixture game)
    {
        mGame = game;
        Application.logMessageReceived += OnLog;
        App.EventMgr.PostHandler += OnPost;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Log && type != LogType.Warning)
            mErrors.Add(type + ": " + condition + "\n" + stackTrace);
    }

    private void OnPost(EventId eventId, object param)
    {
        if (eventId == EventId.SocketRequest)
            mRequests.Add((RequestId)param);
    }

    public void Dispose()
    {
        App.EventMgr.PostHandler -= OnPost;
        Application.logMessageReceived -= OnLog;
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        App.GUIMgr.MainChrome.CloseCityInfoView();
        EngineHost.RunFor(1f);
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    private static CityBuildingSlot Slot(uint slot)
    {
        return CityView.Current.GetSlot((int)slot);
    }

    private static BaseBuildingInfoView InfoMenu()
    {
        return App.GUIMgr.MainChrome.cityInfoMenu.GetComponentInChildren<BaseBuildingInfoView>();
    }

    internal static GameObject InfoMenuButton(int index)
    {
        return InfoMenu().menuGo.transform.Find("BuildingInfoMenu_" + index + "/btnMenu").gameObject;
    }

    private static T EventMenuView<T>() where T : Component
    {
        NetTests.RunUntil(() => App.GUIMgr.MainChrome.GetComponentInChildren<T>() != null, 3);
        return App.GUIMgr.MainChrome.GetComponentInChildren<T>();
    }

    /// <summary>
    /// The city's food, wood and silver.
    /// </summary>
    private static ulong[] Resources()
    {
        CityProxy city = App.ProxyMgr.CityProxy;
        return new[] { city.GetResource(CityProxy.ResType.FOOD), city.GetResource(CityProxy.ResType.WOOD), city.GetResource(CityProxy.ResType.SILVER) };
    }

    /// <summary>
    /// Taps the slot, and the info menu's upgrade for a building that stands: the detail dialog.
    /// </summary>
    private static BuildingDetailDialog Detail(uint slot)
    {
        Tap(Slot(slot).gameObject);
        if (App.ProxyMgr.CityProxy.GetBuilding(slot).level > 0)
        {
            Tap(InfoMenuButton(1));
        }
        return Dialog<BuildingDetailDialog>(GUIDialogId.BuildingDetail);
    }

    /// <summary>
    /// On the slot's detail dialog the upgrade; waits for the building the server sends back to
    /// stand, the city having paid the food, wood and silver the dialog showed, and its job ended.
    /// </summary>
    internal static void Upgrade(uint slot)
    {
        uint level = App.ProxyMgr.CityProxy.GetBuilding(slot).level;
        BuildingDetailDialog detail = Detail(slot);
        ulong[] left = Resources();
        left[0] -= ulong.Parse(detail.lblFood.text);
        left[1] -= ulong.Parse(detail.lblWood.text);
        left[2] -= ulong.Parse(detail.lblSilver.text);
        Tap(detail.btnUpgrade.gameObject);
        Assert.True(NetTests.RunUntil(() => Standing(slot) != null && Standing(slot).building.level == level + 1 && Resources()[0] == left[0], 5));
        Assert.Equal(left, Resources());
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.GetBuildingJob().Count == 0, 5));
    }

    /// <summary>
    /// The building model standing in the slot, the one the building manager keeps for it.
    /// </summary>
    private static CityBuilding Standing(uint slot)
    {
        foreach (CityBuilding building in CityView.Current.buildingManager.BuildingGameObjects)
            if (building != null && building.building.slot == slot && building.transform.parent == Slot(slot).transform)
                return building;
        return null;
    }

    /// <summary>
    /// Below the level that unlocks the first outer city, its spot tells that level.
    /// </summary>
    [Fact]
    public void TheOuterCitysSpotBelowItsUnlockLevelTellsTheLevel()
    {
        Assert.True(App.ProxyMgr.PlayerProxy.player.level < 5);
        Tap(Slot(104).gameObject);
        Assert.Equal("The outer city opens at level 5.", Dialog<ConfirmationDialog>(GUIDialogId.Confirmation).lblConfirm.text);
    }

    [Fact]
    public void AnEmptyBlockIsBuiltOnByItsTapAndItsBuildingStandsInItsPlace()
    {
        Assert.Equal(0u, App.ProxyMgr.CityProxy.GetBuilding(31).level);

        Upgrade(31);
        EngineHost.RunFor(3f);

        CityBuilding building = Standing(31);
        Assert.Equal("loggingcamp", building.building.name);
        Assert.Equal("building_loggingcamp_1_1(Clone)", building.name);
        Assert.Single(Slot(31).GetComponentsInChildren<CityBuilding>());
        Assert.Contains(RequestId.H_FREE_UPGRADE_BUILDING, mRequests);
    }

    /// <summary>
    /// The home built on its block stands as one model: what plays beside it as it stands is the
    /// completion effect, not a copy of its model.
    /// </summary>
    [Fact]
    public void TheHomeBuiltOnItsBlockStandsAsOneModel()
    {
        Assert.Equal(0u, App.ProxyMgr.CityProxy.GetBuilding(30).level);
        Tap(Detail(30).btnUpgrade.gameObject);
        Assert.True(NetTests.RunUntil(() => Standing(30) != null && Standing(30).building.level == 1, 5));

        int models = 0;
        foreach (Transform child in Slot(30).transform)
            models += child.name == "building_home_1_1(Clone)" ? 1 : 0;
        Assert.Equal(1, models);
        Assert.NotNull(Slot(30).transform.Find("cpef_Small(Clone)"));
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.GetBuildingJob().Count == 0, 5));
    }

    [Fact]
    public void TheFarmsInfoShowsItsLevelAndItsUpgradeAfterTheFortresssRaisesIt()
    {
        uint farm = App.ProxyMgr.CityProxy.MaxLevelBuidingByBuildName("farm").slot;
        if (App.ProxyMgr.CityProxy.GetBuilding(farm).level == 0)
        {
            Upgrade(farm);
        }
        uint level = App.ProxyMgr.CityProxy.GetBuilding(farm).level;
        Tap(Slot(farm).gameObject);
        Assert.Equal(level.ToString(), InfoMenu().basicBuildingInfoView.lblLevel.text);
        Tap(InfoMenuButton(1));
        // The farm goes no higher than the fortress: while the fortress is at its level, its
        // upgrade cannot be pressed, and a tap on it sends nothing.
        BuildingDetailDialog detail = Dialog<BuildingDetailDialog>(GUIDialogId.BuildingDetail);
        Assert.False(detail.btnUpgrade.isEnabled);
        Tap(detail.btnUpgrade.gameObject);
        Assert.DoesNotContain(RequestId.H_FREE_UPGRADE_BUILDING, mRequests);
        Assert.DoesNotContain(RequestId.H_PUT_UPGRADE_BUILDING, mRequests);
        App.GUIMgr.CloseDialog(GUIDialogId.BuildingDetail);
        EngineHost.RunFor(0.5f);

        Upgrade(1);
        // The wall goes up with the fortress too, its model at its new level the wall still.
        Upgrade(BuildingManager.CITY_WALL_SLOT_ID);
        Assert.NotNull(Standing(BuildingManager.CITY_WALL_SLOT_ID).GetComponent<CityBuildingWall>());
        Upgrade(farm);

        Tap(Slot(farm).gameObject);
        Assert.Equal((level + 1).ToString(), InfoMenu().basicBuildingInfoView.lblLevel.text);
        Assert.Equal("building_farm_" + (level + 1) + "_1(Clone)", Standing(farm).name);
        Assert.Single(Slot(farm).GetComponentsInChildren<CityBuilding>());

        // The builder's row opens the building list, each building a row with its next level: the
        // wall's 3 too, past its table's old last row.
        App.GUIMgr.MainChrome.CloseCityInfoView();
        Tap(App.GUIMgr.MainChrome.transform.Find("JobMenu(Clone)/grid/JobTemplate(Clone)/collider").gameObject);
        BuildingListItem[] rows = Dialog<BuildingListDialog>(GUIDialogId.BuildingList).gridView.GetComponentsInChildren<BuildingListItem>();
        Assert.DoesNotContain(rows, r => string.IsNullOrEmpty(r.labelLevelNext.text));
        Assert.Contains(rows, r => r.labelName.text == "building.wall.name" && r.labelLevelNext.text == "3");
    }

    [Fact]
    public void ABlockLockedBelowItsFortressLevelTellsTheLevelAndIsNotBuilt()
    {
        int toasters = App.GUIMgr.toasterContainer.transform.childCount;

        Tap(Slot(32).gameObject);

        Assert.Equal(toasters + 1, App.GUIMgr.toasterContainer.transform.childCount);
        Assert.Null(App.GUIMgr.GetDialog(GUIDialogId.BuildingDetail));
        Assert.DoesNotContain(RequestId.H_PUT_BULIDING_UNLOCK, mRequests);
        Assert.DoesNotContain(RequestId.H_FREE_UPGRADE_BUILDING, mRequests);
    }

    [Fact]
    public void TheTroopFlagShowsTheArmyAndTrainsTheTypedCountWhichCanBeDismissed()
    {
        if (App.ProxyMgr.CityProxy.GetBuilding(12).level == 0)
        {
            Upgrade(12);
        }
        ulong before = App.ProxyMgr.TroopProxy.GetMaxCanDismissTroopCount("infantry", 1);

        Tap(Slot(102).gameObject);
        Dialog<MilitaryOverviewDialog>(GUIDialogId.MilitaryOverview);
        App.GUIMgr.CloseDialog(GUIDialogId.MilitaryOverview);
        TroopTrainingView view = EventMenuView<TroopTrainingView>();
        // More than the camp trains at once cannot be sent; a count it can is.
        view.inputQuantity.value = "500";
        Assert.False(view.btnTrain.isEnabled);
        view.inputQuantity.value = "3";
        ulong food = App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.FOOD) - ulong.Parse(view.lblFood.text);
        Tap(view.btnTrain.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.FOOD) == food, 3));
        // The training lasts its troops' time, a second each, its speed-up offered meanwhile.
        Assert.True(NetTests.RunUntil(() => view.btnSpeedUp.gameObject.activeSelf, 3));
        Assert.Equal(before.ToString(), view.lblOwn.text);
        Assert.True(NetTests.RunUntil(() => view.lblOwn.text == (before + 3).ToString(), 10));
        // The troops' list comes before the job's end, which may be read a frame later.
        Assert.True(NetTests.RunUntil(() => !view.btnSpeedUp.gameObject.activeSelf, 3));
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        EngineHost.RunFor(1f);

        Tap(Slot(102).gameObject);
        MilitaryOverviewDialog overview = Dialog<MilitaryOverviewDialog>(GUIDialogId.MilitaryOverview);
        TroopOverviewItem row = overview.troopList.GetComponentInChildren<TroopOverviewItem>();
        Assert.Equal((before + 3).ToString(), row.ownCount.text);
        Tap(row.btnDismiss.gameObject);
        TroopDismissDialog dismiss = Dialog<TroopDismissDialog>(GUIDialogId.TroopDismiss);
        dismiss.inputQuantity.value = "2";
        Tap(dismiss.btnOk.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.TroopProxy.GetMaxCanDismissTroopCount("infantry", 1) == before + 1, 5));
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.TroopDismiss) == null, 3));
    }

    [Fact]
    public void TheResearchCentreBuiltOffersItsResearchesAndOneResearchedShowsItsLevelOnceItsFreeFinishEndsIt()
    {
        if (App.ProxyMgr.CityProxy.GetBuilding(2).level == 0)
        {
            Upgrade(2);
        }

        Tap(Slot(2).gameObject);
        Tap(InfoMenuButton(2));
        ResearchView view = EventMenuView<ResearchView>();
        ResearchSlotItem slot = view.slotGrid.GetComponentInChildren<ResearchSlotItem>();
        Assert.Equal("0/3", slot.lblLevel.text);
        // The silver research and its research button are the research centre guide's triggers.
        AssertTrigger(FTETriggerDefine.EventMenuResearchSilverProduce, slot);
        Tap(slot.gameObject);
        GDSKit.research cost = GDSKit.research.GetInstance("research_1", 1);
        ulong[] left = Resources();
        AssertTrigger(FTETriggerDefine.StartResearchSilverProduceButton, Dialog<ResearchInfoDialog>(GUIDialogId.ResearchInfo).buttonResearch);
        Tap(Dialog<ResearchInfoDialog>(GUIDialogId.ResearchInfo).buttonResearch.gameObject);
        // The research takes the food, wood and silver its level lists.
        ulong[] paid = { left[0] - (ulong)cost.need_food, left[1] - (ulong)cost.need_wood, left[2] - (ulong)cost.need_silver };
        Assert.True(NetTests.RunUntil(() => Resources()[0] == paid[0], 3));
        Assert.Equal(paid, Resources());
        // The research lasts its minute; as that is within the free time, its free finish ends it.
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.ResearchInfo) == null, 3));
        Assert.Equal(0, App.ProxyMgr.ResearchProxy.GetResearchLevel("research_1"));
        // The centre shows its research effect while a research runs, and hides it once none does.
        GameObject effect = Utils.FindChild(Slot(2).GetComponentInChildren<ResearchBuildingMediator>().gameObject, "effect_root");
        Assert.True(NetTests.RunUntil(() => effect.activeSelf, 3));
        Tap(view.slotGrid.GetComponentInChildren<ResearchSlotItem>().gameObject);
        Tap(Dialog<ResearchInfoDialog>(GUIDialogId.ResearchInfo).buttonFree.gameObject);
        Tap(Dialog<InstantFinishDialog>(GUIDialogId.InstantFinish).btnFree.gameObject);

        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.ResearchProxy.GetResearchLevel("research_1") == 1, 5));
        Assert.Equal("1/3", view.slotGrid.GetComponentInChildren<ResearchSlotItem>().lblLevel.text);
        Assert.True(NetTests.RunUntil(() => !effect.activeSelf, 3));
    }

    /// <summary>
    /// With the new player's gold all spent in the shop (nothing else here spends gold), a ware
    /// leads to the payment and the fortress's instant upgrade to the gold shortage, sending nothing.
    /// </summary>
    [Fact]
    public void WithTheGoldSpentAWareLeadsToThePaymentAndAnInstantUpgradeToTheGoldShortage()
    {
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, null });
        ItemShopView shop = EventMenuView<ItemShopView>();
        EngineHost.RunFor(1f);
        // The store's general wares (the second filter, after the hot ones), the horn among them.
        Tap(shop.itemFilterView.GetComponentsInChildren<ItemFilterItem>()[1].gameObject);
        Func<GameObject> horn = () => Array.Find(shop.GetComponentsInChildren<ItemListItem>(), i => i.lblTitle.text == "item.item_horn.name").btnBuy.gameObject;
        Tap(horn());
        ItemOperationDialog count = Dialog<ItemOperationDialog>(GUIDialogId.ItemOperation);
        count.sldItemCount.value = 1f;
        Tap(count.btnFunction);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.gold == 0 && App.GUIMgr.GetDialog(GUIDialogId.ItemOperation) == null, 5));
        Tap(horn());
        Tap(Dialog<ConfirmationDialog>(GUIDialogId.Confirmation).transform.Find("btnConfirm").gameObject);
        Assert.NotNull(Dialog<PaymentDialog>(GUIDialogId.Payment));
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu(null);
        EngineHost.RunFor(1f);

        Tap(Detail(1).btnInstantUpgrade.gameObject);
        Assert.Equal(DI18n.T("popup.gold_not_enough"), Dialog<ConfirmationDialog>(GUIDialogId.Confirmation).lblConfirm.text);
        Assert.DoesNotContain(RequestId.H_INSTANCE_UPGRADE_BUILDING, mRequests);
    }

    /// <summary>
    /// The online gift's car stands once the gift is due; a tap on its box takes the gift into
    /// the bag, and its toaster shows it.
    /// </summary>
    [Fact]
    public void TheOnlineGiftDueIsTakenByATapOnItsCar()
    {
        Transform car = Slot(115).transform.Find("building_online_gift_1_1(Clone)");
        Assert.True(NetTests.RunUntil(() => car.Find("onlineGiftClaimEffect(Clone)") != null && car.Find("onlineGiftClaimEffect(Clone)").gameObject.activeSelf, 15));
        // The frames run ahead of the clock: the gift is due by the server's clock too.
        Assert.True(NetTests.RunUntil(() => DateTimeOffset.UtcNow.ToUnixTimeSeconds() >= mGame.Player.onlineGift.time, 10));
        int owned = App.ProxyMgr.PlayerItemProxy.GetItemCount("food_1000");
        Tap(car.Find("animator/online_gift_box").gameObject);
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.toasterContainer.GetComponentInChildren<OnlineGiftToaster>() != null, 5));
        Assert.Equal(owned + 1, App.ProxyMgr.PlayerItemProxy.GetItemCount("food_1000"));
    }

    [Fact]
    public void TheFarmsCollectTakesWhatItMadeIntoTheCityUnlessTheStoreIsFull()
    {
        uint farm = App.ProxyMgr.CityProxy.MaxLevelBuidingByBuildName("farm").slot;
        // The farm makes food from the city's making on, a food a second.
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetResCollectable(farm) > 1, 5));
        int made = App.ProxyMgr.CityProxy.GetResCollectable(farm);
        ulong food = App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.FOOD);

        CityView.Current.buildingManager.OnResourceCollectClicked(farm);

        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.FOOD) > food
            && App.ProxyMgr.CityProxy.GetResCollectable(farm) < made, 5));

        // With the store full, the collect tells so and sends nothing.
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetResCollectable(farm) > 0, 5));
        RpCity full = ProtoBuf.Serializer.DeepClone(mGame.Player.city);
        full.food = App.ProxyMgr.CityProxy.GetResourceCapacity(CityProxy.ResType.FOOD);
        App.SocketMgr.FakeDispatch(ResponseId.CITY, full);
        mRequests.Clear();
        CityView.Current.buildingManager.OnResourceCollectClicked(farm);
        EngineHost.RunFor(1f);
        Assert.NotNull(App.GUIMgr.GetDialog(GUIDialogId.Confirmation));
        Assert.DoesNotContain(RequestId.H_GATHER_RES_BY_TYPE, mRequests);
        App.SocketMgr.FakeDispatch(ResponseId.CITY, ProtoBuf.Serializer.DeepClone(mGame.Player.city));
    }

    [Fact]
    public void TheMetalSmithSmeltsAPieceIntoAnother()
    {
        Tap(Slot(112).gameObject);
        EquipmentDialog smith = Dialog<EquipmentDialog>(GUIDialogId.Equipment);
        EngineHost.RunFor(1f);
        Tap(smith.listView.gridEquipments.GetComponentInChildren<EquipmentItem>().gameObject);
        Tap(smith.transDetailParent.GetComponentInChildren<EquipmentDetail>().buttonSmelt.gameObject);
        string target = smith.smeltView.targetItem.Equipment.id;
        uint level = smith.smeltView.targetItem.Equipment.level;
        ulong silver = App.ProxyMgr.CityProxy.GetResourceULong(CityProxy.ResType.SILVER);
        Tap(smith.smeltView.materialGrid.GetComponentInChildren<EquipmentItem>().gameObject);
        Tap(smith.smeltView.btnSmelt.gameObject);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.EquipmentProxy.EquipmentList.Find(e => e.id == target).level == level + 1, 5));
        // A piece of quality 1 melts for equipment_stats' 100 silver.
        Assert.Equal(silver - 100, App.ProxyMgr.CityProxy.GetResourceULong(CityProxy.ResType.SILVER));
    }

    [Fact]
    public void TheEquipmentListIsOrderedByTheSortPickedPiecesAlikeKeepingTheirArrival()
    {
        var a = new Equipment { id = "a", level = 1, quality = 1 };
        var b = new Equipment { id = "b", level = 3, quality = 2, equipedOn = "g" };
        var c = new Equipment { id = "c", level = 3, quality = 1 };
        var list = new List<Equipment> { a, b, c };

        EquipmentListView.Sort(list, EquipmentSorting.NewOld);
        Assert.Equal(new[] { c, b, a }, list);
        list = new List<Equipment> { a, b, c };
        EquipmentListView.Sort(list, EquipmentSorting.Level);
        Assert.Equal(new[] { b, c, a }, list);
        list = new List<Equipment> { a, b, c };
        EquipmentListView.Sort(list, EquipmentSorting.Equiped);
        Assert.Equal(new[] { b, a, c }, list);
        list = new List<Equipment> { c, a, b };
        EquipmentListView.Sort(list, EquipmentSorting.CreatTime);
        Assert.Equal(new[] { c, a, b }, list);
    }
}
