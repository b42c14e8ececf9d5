/*
 * Connects the growth fund panel to ActivityLevelGiftProxy. On open it gives the view callbacks
 * for activating the fund and for claiming a quest, and shows the proxy's cached quest data if
 * there is any. A later RecvGrowthQuest event redraws with the new quests and activation state.
 * Activation first checks the player's VIP level against a configured minimum, and claiming sends
 * a request only for completed quests.
 */
using System;
using proto_structs;

public class ActivityGrowthFundMediator : Mediator<ActivityGrowthFundView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var rpQuestInfo = App.ProxyMgr.ActivityLevelGiftProxy.FundQues;
        View.handleActiveFund = ActiveFundQuest;
        View.handleClaimQuest = ClaimeQuestHandler;
        if (rpQuestInfo != null)
        {
            View.SetData(rpQuestInfo.quests, rpQuestInfo.isActivate);
        }
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.RecvGrowthQuest, OnFundQuestRecv);
    }

    public override void OnOpened()
    {
        base.OnOpened();
    }

    public override void OnBeforeRemove()
    {
        base.OnBeforeRemove();
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    private void OnFundQuestRecv(object param)
    {
        // A direct cast: a null param passes and is skipped below, while a different type throws.
        RpGrowthFundQuest rpQuest = (RpGrowthFundQuest)param;
        if (rpQuest != null && View != null)
        {
            View.SetData(rpQuest.quests, rpQuest.isActivate);
        }

    }

    /// <summary>
    /// Requests the claim only for quests in the completed status; success shows a text toaster and
    /// failure does nothing here.
    /// </summary>
    private void ClaimeQuestHandler(GrowthFundQuest quest)
    {
        if (quest == null)
        {
            return;
        }
        if (quest.status != GrowthFundQuestStatus.GROWTHFUND_STATUS_COMPLTED)
        {
            return;
        }
        var growthProxy = App.ProxyMgr.ActivityLevelGiftProxy;
        growthProxy.ReqClaimGrowthFundQuest(quest.questId,
            delegate()
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.growth_fund.claim_reward"));
            },
            delegate()
            {
            });
    }

    private void ActiveFundQuest()
    {
        int userVipLevel = App.ProxyMgr.VIPProxy.VIPLevel();
        // The minimum VIP level is 2 unless the growth_fund_need_vip parameter exists; with value
        // 3 and VIP 2, the player gets the confirmation dialog instead of the activation request.
        int needVipLevel = 2;
        if (GDSKit.parameter.HasInstance("growth_fund_need_vip"))
        {
            needVipLevel = Convert.ToInt32(GDSKit.parameter.GetInstance("growth_fund_need_vip").parameter_value);
        }
        if (userVipLevel < needVipLevel)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, new Tupple<string, string, Action>(DI18n.T("popup.growth_fund.vip_level_limit"), DI18n.T("button.go_to"), () =>
            {
                App.GUIMgr.CloseDialog(GUIDialogId.Confirmation);
                // VIP details open only in the afterClosed callback, so that dialog appears after
                // the activity dialog has finished closing.
                var closeCmd = new GUIMgr.GUIDialogCloseRequest();
                closeCmd.dialogId = GUIDialogId.ActivityDialog;
                closeCmd.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
                closeCmd.afterClosed = () =>
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.VIPDetail);
                };
                App.GUIMgr.CloseDialog(closeCmd);
            }), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            return;
        }
        var growthProxy = App.ProxyMgr.ActivityLevelGiftProxy;
        growthProxy.ReqActiveGrowthFund(delegate()
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.growth_fund.active"));
        },
        delegate()
        {
        });
    }
}
