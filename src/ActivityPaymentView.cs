/*
 * Shows the monthly and super card page: InitTips fills descriptions and gold figures for both
 * cards from table data, and InitButtons sets each card's claim button and remaining days from the
 * player's goldmine records. UpdateView reruns InitButtons only, so tip texts stay as set on open.
 * Clicks are forwarded through action fields that the mediator assigns, and nothing happens while
 * a field is unset.
 */
using UnityEngine;
using System.Collections.Generic;
using GDSKit;
using proto_structs;
using System;

public class ActivityPaymentView : GUIView
{
    public UILabel labelContent;
    
    public UILabel btnGotoLb;

    public UIButton gotoBuyBtn;

    public UILabel btnGotLb;

    public UILabel lbLeftTime;

    public UILabel btnSuperGotLb;
    public UILabel lbLeftSuperTime;

    public UIButton GotBtn;
    public UIButton GotSuperBtn;

    public UILabel[] lblContents;

    public UILabel lblCardGetOnce;
    public UILabel lblCardGetPerDay;
    public UILabel lblCardGetTotal;

    public UILabel lblSuperCardGetOnce;
    public UILabel lblSuperCardPerDay;
    public UILabel lblSuperCardTotal;

    public UILabel lblTips;
    public TooltipBtn toolTipBtn;

    public System.Action gotHandle;
    public System.Action gotVipHandle;
    public System.Action gotoBuyHandle;

    private Queue<GameObject> itemPool = new Queue<GameObject>();

    public void Init()
    {
        InitTips();
        InitButtons();
    }

    private void InitTips()
    {
        for (int j = 0; j < lblContents.Length; j++)
        {
            // Labels past the third reuse the description keys from 1, e.g. index 3 uses
            // description1 and index 4 description2.
            if (j < 3)
            {
                lblContents[j].text = DI18n.T("monthly_card.detail_description" + (j + 1).ToString());
            }
            else
            {
                lblContents[j].text = DI18n.T("monthly_card.detail_description" + (j - 2).ToString());
            }
        }

        toolTipBtn.msg = DI18n.T("hints.monthly_card");

        lblTips.text = DI18n.T("monthly_card.short_desc");
        
        int gold;
        int gain;
        int total;
        GDSKit.payment payRec = payment.GetInstance(PaymentProxy.monthCardStr);
        gold = payRec.gold;
        // The daily gain is parsed from a parameter row; a value that is not an integer makes
        // int.Parse throw.
        gain = int.Parse(parameter.GetInstance("goldmine_gold_per_day").parameter_value);
        // Total is the one-time gold plus 30 times the daily gain, e.g. 300 gold and 100 per day
        // give 3300.
        total = (gold + gain * 30);

        lblCardGetOnce.text = gold.ToString();
        lblCardGetPerDay.text = gain.ToString();
        lblCardGetTotal.text = total.ToString();

        payRec = payment.GetInstance(PaymentProxy.superCardStr);
        gold = payRec.gold;
        gain = int.Parse(parameter.GetInstance("super_goldmine_gold_per_day").parameter_value);
        total = (gold + gain * 30);

        lblSuperCardGetOnce.text = gold.ToString();
        lblSuperCardPerDay.text = gain.ToString();
        lblSuperCardTotal.text = total.ToString();
    }

    private void InitButtons()
    {
        btnGotoLb.text = DI18n.T("button.go_and_buy");
        // Both cards start disabled as not bought, so a card with no goldmine record keeps that
        // state.
        GotBtn.isEnabled = false;
        btnGotLb.text = DI18n.T("common.didnot_buy");
        lbLeftTime.gameObject.SetActive(false);

        GotSuperBtn.isEnabled = false;
        btnSuperGotLb.text = DI18n.T("common.didnot_buy");
        lbLeftSuperTime.gameObject.SetActive(false);


        UIButton btn = null;
        UILabel label = null;
        UILabel labelTime = null;
        bool isCanGot = false;
        List<string> allPayment = App.ProxyMgr.PaymentProxy.GetAllPaymnetIds();
        proto_structs.PaymentGoldMineRec cardData = null;
        // One dictionary is reused for the remaining days text and cleared before each use.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        for (int i = 0; i < allPayment.Count; i++)
        {
            var goldmine = App.ProxyMgr.PaymentProxy.GetGoldmine(allPayment[i]);
            if (goldmine == null)
                continue;
            bool hasBuy = App.ProxyMgr.PaymentProxy.HavePayMent(goldmine.id);
            isCanGot = false;
            if (goldmine != null && PaymentProxy.CanClaimGoldmine(goldmine))
            {
                isCanGot = true;
                cardData = goldmine;
            }
            else
            {
                cardData = goldmine;
            }

            // Only the two card ids pick a button set; goldmines with other ids are skipped.
            if (goldmine.id == PaymentProxy.monthCardStr)
            {
                btn = GotBtn;
                label = btnGotLb;
                labelTime = this.lbLeftTime;
            }
            else if (goldmine.id == PaymentProxy.superCardStr)
            {
                btn = GotSuperBtn;
                label = btnSuperGotLb;
                labelTime = this.lbLeftSuperTime;
            }
            else
            {
                continue;
            }

            // Three states: not bought disables the button; bought and already claimed disables it
            // with a claimed label; bought and claimable enables it. The last two also show
            // remaining days from PaymentProxy.
            if (!hasBuy)
            {
                btn.isEnabled = false;
                label.text = DI18n.T("common.didnot_buy");
                labelTime.gameObject.SetActive(false);
            }
            else if (hasBuy && !isCanGot)
            {
                btn.isEnabled = false;
                label.text = DI18n.T("button.claimed");
                labelTime.gameObject.SetActive(true);
                ulong time = PaymentProxy.GetGoldmineRemainTimes(cardData);
                dict.Clear();
                dict.Add("month_card_remaining_days", time.ToString());
                labelTime.text = DI18n.T("monthly_card.remainingdays", dict);
            }
            else if (hasBuy && isCanGot)
            {
                btn.isEnabled = true;
                label.text = DI18n.T("button.claim");
                labelTime.gameObject.SetActive(true);
                ulong time = PaymentProxy.GetGoldmineRemainTimes(cardData);
                dict.Clear();
                dict.Add("month_card_remaining_days", time.ToString());
                labelTime.text = DI18n.T("monthly_card.remainingdays", dict);
            }
        }
    }

    public void UpdateView()
    {
        InitButtons();
    }

    #region button click event
    /// <summary>
    /// Called from the UI; does nothing until the mediator assigns gotHandle.
    /// </summary>
    public void OnGotBtnClick()
    {
        if (this.gotHandle != null)
        {
            this.gotHandle();
        }
    }
    /// <summary>
    /// Forwards to gotoBuyHandle, which the mediator sets to swap the activity dialog for the
    /// payment dialog.
    /// </summary>
    public void OnGotoBuyBtnClick()
    {
        if (this.gotoBuyHandle != null)
        {
            this.gotoBuyHandle();
        }
    }

    /// <summary>
    /// Forwards to gotVipHandle for the super card claim.
    /// </summary>
    public void OnGotVipBtnClick()
    {
        if (this.gotVipHandle != null)
        {
            this.gotVipHandle();
        }
    }
    #endregion
}
