/*
 * Connects PaymentDialog to game events and to the payment and VIP proxies. OnRegister wires the
 * view's callbacks and the event listeners. OnOpen builds the view and fills the VIP header,
 * keeping the benefit button disabled until the open completes; it is disabled again before
 * removal. Player updates redraw the VIP header, and payment status and lock changes re-render the
 * product tiles. Each heartbeat ticks the offer countdown and rotates the offer page every
 * offer_update_interval beats.
 */
using UnityEngine;
using proto_structs;
using GDSKit;

public class PaymentMediator : Mediator<PaymentDialog>
{
    /// <summary>
    /// Heartbeats counted since the last offer page switch.
    /// </summary>
    private int offer_show_time = 0;

    public override void OnRegister()
    {
        base.OnRegister();
        View.hdlBuyBtnClicked = OnBuyBtnClicked;
        View.hdlBtnVipBenefitClicked = OnVipBenefitClicked;

        AddListener(EventId.PlayerUpdate, OnPlayerUpdate);
        AddListener(EventId.PaymentStatusUpdate, OnPaymentStatusUpdate);
        AddListener(EventId.PaymentLockState, OnPaymentLockStateUpdate);
        AddListener(EventId.HeartBeat, OnHeartBeatAction);
        // The offer list event is routed straight to the view.
        AddListener(EventId.OnOfferListUpdated, View.UpdateOfferList);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        RefreshVIPLevel();
		View.btnBenefit.isEnabled = false;
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

	void RefreshVIPLevel(){
		int vipLevel = App.ProxyMgr.VIPProxy.VIPLevel ();
		ulong currentLevelExp =  App.ProxyMgr.VIPProxy.CurrentExp(App.ProxyMgr.PlayerProxy.player.vipExperience);
		// At max level the next level equals the current one, and the next-level requirement below
		// is 0.
		int nextLevel = vipLevel < App.ProxyMgr.VIPProxy.MaxVIPLevel ? vipLevel + 1 : vipLevel;
        // The target is need_recharge_gold from the vip table row of the next level; for example,
        // level 3 reads the level 4 row.
        ulong nextLevelExp = (ulong)(vipLevel < App.ProxyMgr.VIPProxy.MaxVIPLevel ? GDSKit.vip.GetInstance(nextLevel).need_recharge_gold : 0);
		View.SetVipLevel (vipLevel, currentLevelExp, nextLevel, nextLevelExp);
	}

	public override void OnOpened(){
		base.OnOpened ();
		View.btnBenefit.isEnabled = true;
	}

	public override void OnBeforeRemove(){
		View.btnBenefit.isEnabled = false;
		base.OnBeforeRemove ();
	}

    private void OnPlayerUpdate(object param)
    {
        RefreshVIPLevel();
    }

    // 充值产品的状态更新了，目前只有月卡
    private void OnPaymentStatusUpdate(object param)
    {
        View.SetProductData();
    }

    private void OnPaymentLockStateUpdate(object param)
    {
        View.SetProductData();
    }

    private void OnBuyBtnClicked(string commodityId)
    {
        // 提交订单
        App.ProxyMgr.PaymentProxy.BuyCommodity(commodityId, string.Empty);
    }

    private void OnVipBenefitClicked()
    {
		// 关闭所有对话框并打开Vip对话框
		App.GUIMgr.CloseAllDialogs(() =>
		                              {
			App.GUIMgr.MainChrome.CloseEventMenu(null);
                App.GUIMgr.OpenDialog(GUIDialogId.VIPDetail, null, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
		});

        
    }

    private void OnHeartBeatAction(object obj)
    {
        if (View.offer_item == null)
        {
            return;
        }

        View.offer_item.UpdateTime();

        // With the default interval of 30, every 30th beat switches the offer page and resets the
        // count.
        offer_show_time++;
        if (offer_show_time >= View.offer_update_interval)
        {
            View.UpdateOfferPage();
            offer_show_time = 0;
        }
    }
}
