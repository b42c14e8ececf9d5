/*
 * Builds the scripted guide sequences for a set of guide-book topics, with one subclass of
 * FTETriggerBaseTask per topic. Each LoadFTEGDS override first runs the base setup and then
 * appends step objects to the inherited _steps list. The usual sequence highlights a city slot,
 * main-chrome element or dialog element, opens the matching screen, then shows the assistant NPC
 * with a localized line. The city-based guides add a city-load step only when the player is
 * outside the city scene. Several guides insert a wait-state step so that a dialog element is
 * registered with FTEMask before the guide clicks it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide that focuses and clicks city slot 113, masks the screen, then has the assistant speak the
/// develop-game-level text.
/// </summary>
public class FTETriggerGuide_developGameLevel : FTETriggerBaseTask
{
	public override void LoadFTEGDS ()
	{
        // The base setup runs before anything is appended, so these steps go after whatever the
        // base task prepares.
        base.LoadFTEGDS();

        // When the player is already in the city, no load step is added and the list is one step
        // shorter. Otherwise the load step comes first, so the slot steps that follow act on the
        // city.
        if (!App.SceneMgr.IsInCityScene) 
        {
            _steps.Add(new FTEStepLoadCity());
        }

		_steps.Add(new FTEStepCitySlotFocus(113));
		// The callback passed to the click step calls Interrupt on this task.
		_steps.Add(new FTEStepCitySlotClick(113, delegate{ Interrupt(); }));
        // Re-enables the FTEMask overlay after the slot click and before the NPC appears.
        _steps.Add(new FTEStepAction(delegate()
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
		
		// No hide step follows in this guide, so the list ends with the assistant still speaking.
		_steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.develop_game_level.desc") }));
	}
}


/// <summary>
/// Guide that clicks the VIP info element on the main chrome, opens the VIP detail dialog, then
/// explains it through the assistant.
/// </summary>
public class FTETriggerGuide_specialVIP : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEGuideMainChromeClick("mainChromePlayerVipInfo", delegate() { Interrupt(); }));
        // The dialog is opened by an explicit action step after the click step, not by the click
        // step itself.
        _steps.Add(new FTEStepAction(delegate() { App.GUIMgr.OpenDialog(GUIDialogId.VIPDetail); }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.special_vip.desc") }));

        // Closes the sequence by hiding the NPC at the same LeftBottom position where it was
        // shown.
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}

/// <summary>
/// Same pattern as the VIP guide, but it opens the activity dialog on the GrowthFund activity type.
/// </summary>
public class FTETriggerGuide_specialGrowthFund : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEGuideMainChromeClick("TopLeftMenuActivity", delegate() { Interrupt(); }));
        _steps.Add(new FTEStepAction(delegate() { App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.GrowthFund); }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.special_growth_fund.desc") }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}


/// <summary>
/// Uses the same TopLeftMenuActivity element as the growth-fund guide, but opens the activity
/// dialog on the PayMent activity type with month-card text.
/// </summary>
public class FTETriggerGuide_specialMounthCard : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEGuideMainChromeClick("TopLeftMenuActivity", delegate() { Interrupt(); }));
        _steps.Add(new FTEStepAction(delegate() { App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.PayMent); }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.special_monthcard.desc") }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}

/// <summary>
/// Guide for the payment menu: click it, open the Payment dialog, then explain it through the
/// assistant.
/// </summary>
public class FTETriggerGuide_specialPayment : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        // The two Vector3 values are passed straight to the click step, in the same argument slots
        // as in the other main-chrome clicks that take offsets.
        _steps.Add(new FTEGuideMainChromeClick("mainChromePaymentMenu", delegate() { Interrupt(); }, new Vector3(-25, -25), new Vector3(-10, -10)));
        _steps.Add(new FTEStepAction(delegate() { App.GUIMgr.OpenDialog(GUIDialogId.Payment); }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.special_payment.desc") }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}

/// <summary>
/// Guide that opens the full chat menu from the main chrome before the assistant explains chat.
/// </summary>
public class FTETriggerGuide_boringChat : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEGuideMainChromeClick("mainChromeChatMenu", delegate() { Interrupt(); }, new Vector3(0, -25), new Vector3(350, 0)));
        _steps.Add(new FTEStepAction(delegate() { App.GUIMgr.OpenDialog(GUIDialogId.newChatFullMenu); }));
        // Adds half a second between opening the chat dialog and showing the NPC.
        _steps.Add(new FTEStepWait(0.5f));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.boring_chat.desc") }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}


/// <summary>
/// City-slot guide for slot 103 whose spoken text key comes from the caller instead of a fixed key.
/// </summary>
public class FTETriggerGuide_boringEventHall : FTETriggerBaseTask
{
    /// <summary>
    /// Holds the raw key passed to the constructor. It is only translated through DI18n.T when
    /// LoadFTEGDS builds the speak step.
    /// </summary>
    string speak_string = string.Empty;
    public FTETriggerGuide_boringEventHall(string str)
    {
        speak_string = str;
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        if (!App.SceneMgr.IsInCityScene)
        {
            _steps.Add(new FTEStepLoadCity());
        }

        _steps.Add(new FTEStepCitySlotFocus(103));
        _steps.Add(new FTEStepCitySlotClick(103, delegate { Interrupt(); }));
        _steps.Add(new FTEStepAction(delegate()
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        // The stored key is translated here, each time the steps are built.
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T(speak_string) }));
    }
}


/// <summary>
/// Guide where the assistant speaks first and only then moves to city slot 115 and may claim the
/// online gift.
/// </summary>
public class FTETriggerGuide_boringOnlineGift : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.boring_online_gift.desc") }));
        // The NPC is hidden before the city load and slot steps, so the character is off screen
        // during navigation.
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        if (!App.SceneMgr.IsInCityScene) 
        {
            _steps.Add(new FTEStepLoadCity());
        }
        _steps.Add(new FTEStepCitySlotFocus(115));
        _steps.Add(new FTEStepCitySlotClick(115, delegate{ Interrupt(); }));
        // Claims the gift only when no UI transition is in progress.
        _steps.Add(new FTEStepAction(delegate()
        {
            // If the quest toaster is showing or the event menu is activating or animating, the
            // action returns without claiming, and this guide makes no second attempt.
            if (App.GUIMgr.IsShowQuestToaster() || App.GUIMgr.MainChrome.eventMenu.ActivingDeactiving || App.GUIMgr.MainChrome.isEventMenuAnimating)
            {
                return;
            }

            long leftTime = App.ProxyMgr.OnlineGiftProxy.GetLeftTime();

            // A claim request is sent only when GetLeftTime returns exactly -1. Any other value
            // leaves the gift unclaimed.
            if (leftTime == -1)
            {
                App.ProxyMgr.OnlineGiftProxy.RequestClaimGift();
            }
        }));
    }
}


/// <summary>
/// Guide that opens the event menu on the item shop, clicks the rank-list channel, then switches
/// the menu to the rank list.
/// </summary>
public class FTETriggerGuide_boringRankList : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();
        // Opens the event menu first, because the channel button that the later steps wait for is
        // looked up through FTEMask.
        _steps.Add(new FTEStepAction(delegate()
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, null, false });
        }));

        // The condition becomes true once FTEMask returns a trigger named
        // eventMenuChannelRankList. The ref parameter is not read.
        _steps.Add(new FTEStepWaitState<bool>(delegate(ref bool param)
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelRankList");
            return trigger != null;
        }));
        // The name given to the click step matches the trigger name the wait step checked.
        _steps.Add(new FTEGuideDialogClick("eventMenuChannelRankList", delegate { Interrupt(); }, new Vector3(30, 0)));

        // Switches the event menu to the rank-list view after the channel click step, and before
        // the NPC explains it.
        _steps.Add(new FTEStepAction(delegate()
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.RankListView, null, false });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.boring_rank_list.desc") }));
        
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}


/// <summary>
/// Same opening as the rank-list guide, but it targets the mystery-shop entry and then reopens the
/// item shop with the MysteryShop filter.
/// </summary>
public class FTETriggerGuide_desireMistoryShop : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepAction(delegate()
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, null, false });
        }));

        _steps.Add(new FTEStepWaitState<bool>(delegate(ref bool param)
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuMistoryShop");
            return trigger != null;
        }));
        _steps.Add(new FTEGuideDialogClick("eventMenuMistoryShop", delegate { Interrupt(); }));

        _steps.Add(new FTEStepAction(delegate()
        {
            // This call passes a two-element array with a filter value. The first call in this
            // guide passes three elements with null and false.
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, ItemFilterType.MysteryShop });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.desire_general_mysteryshop.desc") }));

        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}


/// <summary>
/// City-slot guide for slot 103 that then waits for an EliteBoss trigger, clicks it and switches to
/// the map scene before the assistant speaks.
/// </summary>
public class FTETriggerGuide_desireEquipmentSuperZombine : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        base.LoadFTEGDS();

        if (!App.SceneMgr.IsInCityScene)
        {
            _steps.Add(new FTEStepLoadCity());
        }

        _steps.Add(new FTEStepCitySlotFocus(103));
        _steps.Add(new FTEStepCitySlotClick(103, delegate { Interrupt(); }));
        _steps.Add(new FTEStepAction(delegate()
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        

        // A fixed half-second pause runs before the wait-state check for the EliteBoss trigger.
        _steps.Add(new FTEStepWait(0.5f));
        _steps.Add(new FTEStepWaitState<bool>(delegate(ref bool param)
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("EliteBoss");
            return trigger != null;
        }));
        // EliteBoss is clicked through the main-chrome click step, even though it was found
        // through the same FTEMask lookup the dialog-click guides use.
        _steps.Add(new FTEGuideMainChromeClick("EliteBoss", delegate() { Interrupt(); }, new Vector3(5, -20), new Vector3(50, -50)));

        // Posts the eventcenterHIDE Lua event and then switches to the map scene with a null
        // argument.
        _steps.Add(new FTEStepAction(delegate()
        {
            App.EventMgr.PostLuaEvent("eventcenterHIDE");
            GameUtils.SwitchToMapScene(null);
        }));
        // Waits one and a half seconds after the scene switch before showing the NPC.
        _steps.Add(new FTEStepWait(1.5f));
        
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.desire_equipment_world_boss.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}

/// <summary>
/// Guide that opens the event menu, clicks the quest channel, then switches the menu to the quest
/// view.
/// </summary>
public class FTETriggerGuide_desirePlayerExp : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepAction(delegate()
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, null, false });
        }));

        _steps.Add(new FTEStepWaitState<bool>(delegate(ref bool param)
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelQuest");
            return trigger != null;
        }));
        _steps.Add(new FTEGuideDialogClick("eventMenuChannelQuest", delegate { Interrupt(); }));

        _steps.Add(new FTEStepAction(delegate()
        {
            // The quest view is opened with a two-element argument array: the view id and null.
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.QuestView, null });
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.desire_player_exp_quest.desc") }));
        
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}



/// <summary>
/// City-slot guide for slot 100 whose spoken text key is supplied by the caller.
/// </summary>
public class FTETriggerGuide_desireGacha : FTETriggerBaseTask
{
    /// <summary>
    /// Untranslated text key from the constructor, passed to DI18n.T when LoadFTEGDS builds the
    /// speak step.
    /// </summary>
    string content = string.Empty;
    public FTETriggerGuide_desireGacha(string str)
    {
        content = str;
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        if (!App.SceneMgr.IsInCityScene)
        {
            _steps.Add(new FTEStepLoadCity());
        }

        _steps.Add(new FTEStepCitySlotFocus(100));
        _steps.Add(new FTEStepCitySlotClick(100, delegate { Interrupt(); }));
        _steps.Add(new FTEStepAction(delegate()
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));

		// Posts the luckyDrawFTENPC Lua event before the NPC steps, with a null payload.
		_steps.Add(new FTEStepAction(delegate() { App.EventMgr.PostLuaEvent("luckyDrawFTENPC", null); }));
        // Unlike the other guides, this one uses the RightBottom position and NPC type None.
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.RightBottom, FTEStepNPCShow.NPCType.None));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.RightBottom, new List<string> { DI18n.T(content) }));
    }
}


/// <summary>
/// Guide that opens the event menu, clicks the general channel, opens the general view, then clicks
/// the pieces tab and the decompose button.
/// </summary>
public class FTETriggerGuide_desireEvoloveDecompose : FTETriggerBaseTask
{
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();


        _steps.Add(new FTEStepAction(delegate()
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, null, false });
        }));

        _steps.Add(new FTEStepWaitState<bool>(delegate(ref bool param)
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("eventMenuChannelGeneral");
            return trigger != null;
        }));
        _steps.Add(new FTEGuideDialogClick("eventMenuChannelGeneral", delegate { Interrupt(); }));

        _steps.Add(new FTEStepAction(delegate()
        {
            // Only Item1 is set, to general_level. Item2 and Item3 keep their defaults from the
            // Tupple constructor.
            Tupple<string, string, string> parameters = new Tupple<string, string, string>();
            parameters.Item1 = "general_level";
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.GeneralView, parameters });
        }));
        
        // These two dialog clicks have no wait-state step before them, unlike the channel click
        // earlier in this guide.
        _steps.Add(new FTEGuideDialogClick("eventMenuGeneralPieces", delegate { Interrupt(); }));
        _steps.Add(new FTEGuideDialogClick("DecomposeButton", delegate { Interrupt(); }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.desire_evolverune_decompose.desc") }));
        
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}


/// <summary>
/// Guide that opens the player info dialog for the current player, clicks the nobility button, then
/// the glory-purchase element.
/// </summary>
public class FTETriggerGuide_desireGloryExchange : FTETriggerBaseTask
{
    bool condition_isOpenDecompose = false;
    int recvSlotClicked = 0;
    private Vector2 slotScreenPos = Vector2.zero;
    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEGuideMainChromeClick("mainChromePlayerInfoView", delegate() { Interrupt(); }, new Vector3(10, -50), new Vector3(50, 0)));
        // Passes the current player's id from PlayerProxy, so the dialog opens on the player's own
        // info.
        _steps.Add(new FTEStepAction(delegate() { App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, App.ProxyMgr.PlayerProxy.player.id); }));
        // A half-second wait runs before the wait-state step looks for the nobility button
        // trigger.
        _steps.Add(new FTEStepWait(0.5f));

        _steps.Add(new FTEStepWaitState<bool>(delegate(ref bool param)
        {
            FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("NobilityClickNobilityButton");
            return trigger != null;
        }));
        _steps.Add(new FTEGuideDialogClick("NobilityClickNobilityButton", delegate() { Interrupt(); }, new Vector3(50, 0)));

        // No wait-state check comes before this click, unlike the nobility button click just
        // before it.
        _steps.Add(new FTEGuideDialogClick("playerInfoMenuBuyGroly", delegate() { Interrupt(); }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new List<string> { DI18n.T("dialog.guide_book.desire_glory_glory_exchange.desc") }));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
