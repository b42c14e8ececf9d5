/*
 * Wires the monthly card page's button callbacks to payment actions and redraws the view on
 * payment status updates, removing that listener before the view goes. The two claim handlers look
 * up the goldmine record for their card among all payment ids and claim only when PaymentProxy
 * says it can be claimed, showing a toaster on success.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityPaymentMediator : Mediator<ActivityPaymentView>
{

    public override void OnRegister()
    {
        base.OnRegister();

        View.gotHandle = GotCkickHandle;
        View.gotVipHandle = GotVipClickHandle;
        View.gotoBuyHandle = OnGotoBuyClickHandle;
        AddListener(EventId.PaymentStatusUpdate, OnPayMentUpdate);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        View.Init();
    }

    public override void OnBeforeRemove()
    {
        base.OnBeforeRemove();
        RmListener(EventId.PaymentStatusUpdate);
    }

    #region event click handle
    private void GotCkickHandle()
    {
        bool hasGot = false;
        string canGotStr = PaymentProxy.monthCardStr;

        List<string> allPayment = App.ProxyMgr.PaymentProxy.GetAllPaymnetIds();
        // The scan stops at the first goldmine whose id matches the card, whether or not it is
        // claimable; if none matches, nothing is claimed.
        for (int i = 0; i < allPayment.Count; i++)
        {
            var goldmine = App.ProxyMgr.PaymentProxy.GetGoldmine(allPayment[i]);
            if (goldmine != null && goldmine.id == canGotStr)
            {
                if (PaymentProxy.CanClaimGoldmine(goldmine))
                {
                    hasGot = true;
                }
                break;
            }
        }

        if (hasGot && !string.IsNullOrEmpty(canGotStr))
        {
            App.ProxyMgr.PaymentProxy.ClaimGoldmine(canGotStr, () =>
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.monthlycard_bonus_claimed"));
            });
        }
    }

    private void GotVipClickHandle()
    {
        // Same flow as the monthly card handler, keyed by the super card id and showing the same
        // toaster.
        bool hasGot = false;
        string canGotStr = PaymentProxy.superCardStr;
        List<string> allPayment = App.ProxyMgr.PaymentProxy.GetAllPaymnetIds();
        for (int i = 0; i < allPayment.Count; i++)
        {
            var goldmine = App.ProxyMgr.PaymentProxy.GetGoldmine(allPayment[i]);
            if (goldmine != null && goldmine.id == canGotStr)
            {
                if (PaymentProxy.CanClaimGoldmine(goldmine))
                {
                    hasGot = true;
                }
                break;
            }
        }

        if (hasGot && !string.IsNullOrEmpty(canGotStr))
        {
            App.ProxyMgr.PaymentProxy.ClaimGoldmine(canGotStr, () =>
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.monthlycard_bonus_claimed"));
            });
        }
    }

    private void OnGotoBuyClickHandle()
    {
        App.GUIMgr.CloseDialog(GUIDialogId.ActivityDialog);
        App.GUIMgr.OpenDialog(GUIDialogId.Payment);
    }
    #endregion

    private void OnPayMentUpdate(object param)
    {
        // The status event can arrive after the view is removed, so the view is checked first.
        if (View != null)
        {
            View.UpdateView();
        }
    }
}
