using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The daily jobs in the city the game logs into against the server stand-in, each through the
/// screens' taps: the fortune wheel's turn, the daily activity's quests and reward boxes, the
/// kingdom quests, the trade port's draw and the story's chapter reward.
/// </summary>
public class ActivityJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public ActivityJobTests(GameAgainstServerFixture game)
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
        foreach (string layout in new[] { "luckyTurnTableLayout", "dailyActivityLayout", "tradePortLayout", "plotLayout" })
            App.GUIMgr.CloseLuaLayout(layout);
        App.GUIMgr.CloseAllDialogs();
        // A general a turn gave shows his toaster until it is tapped, holding back the toasters after it.
        SocialJobTests.TapToasters();
        Application.logMessageReceived -= OnLog;
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    private static GameObject Layout(string name)
    {
        NetTests.RunUntil(() => App.GUIMgr.uiRoot.transform.Find(name + "(Clone)") != null, 5);
        return App.GUIMgr.uiRoot.transform.Find(name + "(Clone)").gameObject;
    }

    private static string Text(GameObject root, string name)
    {
        return Utils.FindChild(root, name).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The row of a Lua screen's grid whose label reads the text.
    /// </summary>
    private static GameObject Row(GameObject layout, string grid, string label, string text)
    {
        GameObject row = null;
        NetTests.RunUntil(() =>
        {
            foreach (Transform child in Utils.FindChild(layout, grid).transform)
                if (Text(child.gameObject, label) == text)
                    return (row = child.gameObject) != null;
            return false;
        }, 5);
        return row;
    }

    /// <summary>
    /// The bandit and the wheel run; the wheel's free turn gives its reward while one is left (the
    /// next is refused), and with a trade port draw (the day's free one, after which the next is
    /// priced) each do a daily activity quest, whose claims raise the score to the first reward
    /// box; the second box, beyond the score, is refused.
    /// </summary>
    [Fact]
    public void AFreeTurnAndADrawDoDailyQuestsClaimedForTheScoreWhichEarnsItsRewardBox()
    {
        Assert.True(((OneArmBanditMenu)App.GUIMgr.MainChrome.GetMenu(MainChrome.kOneArmBanditMenu)).isShown);
        LuckyTurnTableMenu wheel = (LuckyTurnTableMenu)App.GUIMgr.MainChrome.GetMenu(MainChrome.kLuckyTurnTableMenu);
        Assert.True(wheel.isShown && wheel.hasNotify);
        Tap(wheel.gameObject);
        GameObject layout = Layout("luckyTurnTableLayout");
        Assert.Equal("Turntable.fortune_wheel.name", Text(layout, "lblName"));
        Assert.Equal("1", Text(layout, "lblFreeTimes"));
        Tap(Utils.FindChild(layout, "btnTurn"));
        Assert.True(NetTests.RunUntil(() => Utils.FindChild(layout, "gridResult").transform.childCount == 1 && Text(layout, "lblFreeTimes") == "0", 5));
        Assert.False(wheel.hasNotify);
        Tap(Utils.FindChild(layout, "btnTurn"));
        Refused(mErrors, common.RequestId.H_POST_DRAW_FORTUNE_WHEEL);

        EngineHost.Tap(CityView.Current.GetSlot(110).gameObject);
        GameObject port = Layout("tradePortLayout");
        Assert.True(NetTests.RunUntil(() => Text(port, "lblFreeTimes") == "1", 5));
        Tap(Utils.FindChild(port, "btnDraw"));
        Assert.True(NetTests.RunUntil(() => Utils.FindChild(port, "gridResult").transform.childCount == 1 && Text(port, "lblFreeTimes") == "0", 5));
        // The next draw is paid for, at tap_resource_price's first row.
        Assert.Equal("10", Text(port, "lblPrice"));

        Tap(App.GUIMgr.MainChrome.GetMenu(MainChrome.kDailyActivityMenu).gameObject);
        GameObject daily = Layout("dailyActivityLayout");
        Tap(Utils.FindChild(Row(daily, "gridQuest", "lblName", "dailyactivity.fortune_wheel.name"), "btnClaim"));
        Tap(Utils.FindChild(Row(daily, "gridQuest", "lblName", "dailyactivity.trade_port.name"), "btnClaim"));
        Assert.True(NetTests.RunUntil(() => Text(daily, "lblScore") == "20", 5));

        Tap(Utils.FindChild(daily, "btnRewards"));
        NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.DailyActivity) != null, 5);
        DailyActivityRewardItem[] boxes = App.GUIMgr.GetDialog(GUIDialogId.DailyActivity).dialog.GetComponentsInChildren<DailyActivityRewardItem>();
        ulong food = mGame.Player.city.food;
        foreach (DailyActivityRewardItem box in boxes)
        {
            Tap(box.gameObject);
            NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.DailyActivityCollect) != null, 5);
            Tap(App.GUIMgr.GetDialog(GUIDialogId.DailyActivityCollect).dialog.GetComponent<DailyActivityCollectDialog>().btnOk.gameObject);
            EngineHost.RunFor(1f);
            if (box.lblScore.text == "40")
            {
                Refused(mErrors, common.RequestId.H_PUT_CLAIM_ACTIVITY_QUEST);
                continue;
            }
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.DailyActivityCollect) == null, 5));
        }
        Assert.Equal(new[] { "dailyactivity_reward_level_1" }, App.ProxyMgr.DailyActivityProxy.claimedreward);
        // The first box holds 1000 food.
        Assert.Equal(food + 1000, mGame.Player.city.food);
    }

    /// <summary>
    /// An offered kingdom quest taken runs its job; done, its claim adds its quality's stars and
    /// offers a new quest in its place.
    /// </summary>
    [Fact]
    public void AKingdomQuestTakenIsDoneWhenItsJobEndsAndItsClaimAddsItsStars()
    {
        Tap(App.GUIMgr.MainChrome.GetMenu(MainChrome.kDailyActivityMenu).gameObject);
        GameObject daily = Layout("dailyActivityLayout");
        Tap(Utils.FindChild(daily, "btnTglQuest"));
        Tap(Utils.FindChild(Utils.FindChild(daily, "gridKingdom").transform.GetChild(0).gameObject, "btnTake"));
        Assert.True(NetTests.RunUntil(() => Text(daily, "lblTaken") == "1/10", 5));
        DailyKingdomQuest quest = App.ProxyMgr.DailyKingdomQuestProxy.GetKingdomQuestInfoByIndex(0);
        Assert.Equal(DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_UNFINISHED, quest.status);
        Assert.NotNull(App.ProxyMgr.JobProxy.Jobs[quest.jobId]);

        GameObject claim = null;
        Assert.True(NetTests.RunUntil(() => (claim = Utils.FindChild(daily, "gridKingdom").transform.GetChild(0).Find("btnClaim").gameObject).activeSelf, 30));
        Tap(claim);
        Assert.True(NetTests.RunUntil(() => Text(daily, "lblStars") == quest.quality.ToString(), 5));
        Assert.Equal(DailyKingdomQuestStatus.DAILY_KINGDOM_QUEST_STATUS_ACCEPTED, App.ProxyMgr.DailyKingdomQuestProxy.GetKingdomQuestInfoByIndex(0).status);
    }

    /// <summary>
    /// The seven goals run from the player's start, listed in the activity dialog: the goals
    /// reached (the officer quarter from the start) earn the score rewards up to their count, each
    /// claimed from its dialog; one beyond the score is refused.
    /// </summary>
    [Fact]
    public void TheSevenGoalsReachedEarnTheirScoreRewardFromItsDialog()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.SevenGoal);
        NetTests.RunUntil(() => Object.FindObjectOfType<ActivitySevenGoalView>() != null, 5);
        ActivitySevenGoalView view = Object.FindObjectOfType<ActivitySevenGoalView>();
        // The goals the view asks for as it opens.
        EngineHost.RunFor(1f);
        // At least the goal reached from the start; the story's test may have raised the fortress.
        int score = 0;
        Assert.True(NetTests.RunUntil(() => (score = App.ProxyMgr.ActivitySevenGoalProxy.Score) >= 1 && view.lblScore.text == score + "/3", 5));
        ulong food = mGame.Player.city.food;
        foreach (DailyActivityRewardItem box in view.boxGrid.GetComponentsInChildren<DailyActivityRewardItem>())
        {
            Tap(box.gameObject);
            NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.ActivitySevenGoalReward) != null, 5);
            Tap(App.GUIMgr.GetDialog(GUIDialogId.ActivitySevenGoalReward).dialog.GetComponent<ActivitySevenGoalRewardDialog>().btnOk.gameObject);
            if (int.Parse(box.lblScore.text) > score)
            {
                Refused(mErrors, common.RequestId.H_SEVEN_GOAL_GET_BIG);
                continue;
            }
            Assert.True(NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.ActivitySevenGoalReward) == null, 5));
            Assert.True(box.objCollected.activeSelf);
        }
        // The first score reward holds 1000 food.
        Assert.Equal(food + 1000, mGame.Player.city.food);
    }

    /// <summary>
    /// The chapter's quest (the farm at level 2) done, the story screen lists it done and its claim
    /// gives the chapter's reward and completes it, once: the next chapter follows.
    /// </summary>
    [Fact]
    public void TheChaptersRewardIsClaimedOnceItsQuestsAreDone()
    {
        App.EventMgr.PostLuaEvent("plotShow", true);
        GameObject plot = Layout("plotLayout");
        Assert.Equal("1/2", Text(Row(plot, "gridQuest", "lblQuest", "quest.build_farm.name"), "lblQuestProgress"));
        Assert.False(Utils.FindChild(plot, "btnClaim").activeSelf);
        App.GUIMgr.CloseLuaLayout("plotLayout");

        foreach (uint slot in new uint[] { 1, 29 })
        {
            Tap(CityView.Current.GetSlot((int)slot).gameObject);
            Tap(App.GUIMgr.MainChrome.cityInfoMenu.GetComponentInChildren<BaseBuildingInfoView>().menuGo.transform.Find("BuildingInfoMenu_1/btnMenu").gameObject);
            NetTests.RunUntil(() => App.GUIMgr.GetDialog(GUIDialogId.BuildingDetail) != null, 5);
            Tap(App.GUIMgr.GetDialog(GUIDialogId.BuildingDetail).dialog.GetComponent<BuildingDetailDialog>().btnUpgrade.gameObject);
            Assert.True(NetTests.RunUntil(() => App.ProxyMgr.CityProxy.GetBuilding(slot).level == 2, 5));
        }
        Tap(App.GUIMgr.MainChrome.GetMenu(MainChrome.kQuestMenu).GetComponent<QuestMenu>().buttonPlotLocked.gameObject);
        plot = Layout("plotLayout");
        Assert.True(NetTests.RunUntil(() => Text(plot, "lblProgress") == "1/1", 5));
        int items = mGame.Player.items.itemList.Find(i => i.name == "item_1").quantity;
        // The upgrades' toasters gone first: the next chapter shows as the first toaster after the
        // claim goes, the claim's own as a user waits for it.
        Assert.True(NetTests.RunUntil(() => App.GUIMgr.toasterContainer.transform.childCount == 0, 10));
        Tap(Utils.FindChild(plot, "btnClaim"));
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.completedChapter == 1, 5));
        // Story 1's reward is an item_1.
        Assert.Equal(items + 1, mGame.Player.items.itemList.Find(i => i.name == "item_1").quantity);

        // Its toaster tapped away, the next chapter shows, its quest open: no second claim is offered.
        MailRewardToaster toaster = null;
        Assert.True(NetTests.RunUntil(() => (toaster = App.GUIMgr.toasterContainer.GetComponentInChildren<MailRewardToaster>()) != null, 5));
        Tap(toaster.gameObject);
        plot = Layout("plotLayout");
        Assert.Equal("dialog.story_2.name", Text(plot, "lblTitle"));
        Assert.Equal("0/1", Text(plot, "lblProgress"));
        Assert.False(Utils.FindChild(plot, "btnClaim").activeSelf);
    }
}
