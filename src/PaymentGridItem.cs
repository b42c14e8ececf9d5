/*
 * Renders one purchasable product tile and forwards its buy click. Init must run first: it
 * normalizes the paying-animation settings, creates the alliance gift preview once and wires both
 * buy buttons to one handler. SetData can then be called repeatedly. It picks the month-card or
 * normal layout from the product's payment_type and fills prices, bonus gold and badges from the
 * payment tables and PaymentProxy. It also switches the "paying" animation on or off depending on
 * whether the proxy holds a lock for the commodity. A click reports the commodity id stored by the
 * latest SetData through hdlBuyBtnClicked.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

using GDSKit;
using proto_structs;

public class PaymentGridItem : MonoBehaviour
{
    public UISprite sprIcon;
    public UILabel  lbl_Card_Prop_Name;
    public UILabel lbl_Prop_Name;
    public UISprite sprBg;
    public UISprite sprHot;

    #region 冷却按钮状态
    public GameObject payingGroup;
    public UILabel lblPaying;
    /// <summary>
    /// True while the dot animation is scheduled; keeps InvokeRepeating from being started twice
    /// and CancelInvoke from running when nothing is scheduled.
    /// </summary>
    private bool mLocking = false;
    /// <summary>
    /// Largest number of dots appended to the paying text before the cycle restarts.
    /// </summary>
    public int payingSuffixMaxLength = 3;
    public float payingRefreshTime = 1.0f;
    private string payingStr = string.Empty;
    private int mPayingIndex = 0;
    private const string payingSuffix = ".";
    #endregion

    #region 购买月卡按钮
    public GameObject cardGroup;
    public Color cardBgColor;
    public Color remainTitleColor;
    public Color remainTimesColor;
    #region 正常状态
    public UIButton btnBuyCard;
    public GameObject cardNormalGroup;
    public UILabel lblBuyCard;
    public UILabel lblRemainTimes;
    public UILabel lblGetImmediately;
    public UILabel lblGetEveryDay;
    #endregion
    #endregion
    #region 购买其他按钮
    public GameObject otherGroup;
    #region 正常状态
    public GameObject otherNormalGroup;
    public Color otherBgColor;
    public UIButton btnBuyOther;
    public UILabel lblBuyOther;

    public GameObject objExtraGold;
    public UILabel lblFirstPresent;
    public UILabel lblFirstPresentAmount;

    public GameObject giftParent;
    public UILabel giftNum;
    public GameObject giftTmp;
    /// <summary>
    /// Created once in Init from giftTmp and reused by every later SetData.
    /// </summary>
    private AllianceGift allianceGift;
    private GDSKit.alliance_gift giftCfg;
    #endregion
    #endregion

    private const string kGoldEffectName = "gold_ef";
    /// <summary>
    /// Id of the product shown last; both buy buttons report it.
    /// </summary>
    private string mCommodityId = string.Empty;


    /// <summary>
    /// Loaded asynchronously once per item; it stays null until the resource load callback fires.
    /// </summary>
    private GameObject gold_effect_object_;

    public Action<string> hdlBuyBtnClicked;

    public void Init()
    {
        // A zero repeat interval is replaced by one second, and a negative dot count by 1.
        if (payingRefreshTime == 0.0f)
            payingRefreshTime = 1.0f;
        if (payingSuffixMaxLength < 0)
            payingSuffixMaxLength = 1;

        payingStr = DI18n.T("payment.paying");

        if (allianceGift == null)
        {
            // The gift preview is parented under giftParent at half scale and centered.
            var go = Instantiate(giftTmp) as GameObject;
            var tran = go.transform;
            tran.SetParent(giftParent.transform);
            tran.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            tran.localPosition = Vector3.zero;
            allianceGift = go.GetComponent<AllianceGift>();
        }

        UIEventListener.Get(btnBuyCard.gameObject).onClick = OnBuyBtnClicked;
        UIEventListener.Get(btnBuyOther.gameObject).onClick = OnBuyBtnClicked;
    }

    public void SetData(ProductInfo productInfo)
    {
        // The effect is requested only when none exists, so reused items don't load it again. Its
        // visibility is set from the product passed to the call that started the load, shown only
        // for NORMAL products.
        if (gold_effect_object_ == null)
        {
            App.ResMgr.Load<GameObject>(kGoldEffectName, delegate(GameObject obj)
            {
                gold_effect_object_ = GameObject.Instantiate(obj) as GameObject;
                Utils.AddChildAndReset(sprIcon.gameObject, gold_effect_object_, true, true);
                gold_effect_object_.SetActive( productInfo.gds.payment_type == (int)GDSEnums.payment_type_enum.NORMAL);
            }, delegate(string error)
            {
            });
        }

        GDSKit.payment gds = productInfo.gds;
        mCommodityId = gds.internal_id;
        // A locked commodity has a purchase in progress: the paying group is shown and the normal
        // purchase groups below are hidden.
        bool isPaing = App.ProxyMgr.PaymentProxy.HasLocked(mCommodityId);
        // 常规配置
        GDSKit.payment_ui gdsUI = GDSKit.payment_ui.GetInstance(mCommodityId);
        sprIcon.spriteName = gdsUI.style_param_orig.icon;

        payingGroup.gameObject.SetActive(isPaing);
        if (isPaing)
            EnterPayingState();
        else
            QuitPayingState();

        // Month cards show the card layout and hide the alliance gift; every other type takes the
        // else branch.
        if (gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.USER_SET_MONTH_CARD)) 
        {
            cardGroup.SetActive(true);
            otherGroup.SetActive(false);
            giftParent.SetActive(false);
            
            Utils.SetActive(lbl_Card_Prop_Name.gameObject, true);
            Utils.SetActive(lbl_Prop_Name.gameObject, false);
            lbl_Card_Prop_Name.text = PaymentProxy.GetCommodityName(gds.internal_id);

            // 购买前状态
            cardNormalGroup.SetActive(!isPaing);
            lblBuyCard.text = productInfo.PriceStr;
            sprBg.color = cardBgColor;
            // The remaining-days line is shown only when the proxy returns a goldmine record for
            // this card.
            PaymentGoldMineRec record = App.ProxyMgr.PaymentProxy.GetGoldmine(gds.internal_id);
            lblRemainTimes.gameObject.SetActive(record != null);
            if (record != null)
            {
                Dictionary<string, object> dic5 = new Dictionary<string, object>();
                dic5.Add("month_card_remaining_days", PaymentProxy.GetGoldmineRemainTimes(record));
                lblRemainTimes.text = DI18n.T("monthly_card.remainingdays", dic5);
            }
            // The proxy decides whether another card can be bought now.
            btnBuyCard.isEnabled = App.ProxyMgr.PaymentProxy.CanBuyGoldmine(gds.internal_id);

            Dictionary<string, object> dic1 = new Dictionary<string, object>();
            dic1.Add("month_card_gold", gds.gold);
            lblGetImmediately.text = DI18n.T("monthly_card.bonus_description", dic1);
            Dictionary<string, object> dic2 = new Dictionary<string, object>();
            // Daily gold is computed by PaymentProxy from the id rather than read from gds.
            dic2.Add("month_card_daily_gold", PaymentProxy.MonthCardGetEveryDay(gds.internal_id));
            lblGetEveryDay.text = DI18n.T("monthly_card.bonus_desp_extra", dic2);

            // 个性化气泡
            sprHot.gameObject.SetActive(true);
            // Month cards always carry the overflow badge.
            sprHot.spriteName = "icon_payment_overflow";
        }
        else
        {
            cardGroup.SetActive(false);
            otherGroup.SetActive(true);
            giftParent.SetActive(true);
            
            Utils.SetActive(lbl_Card_Prop_Name.gameObject, false);
            Utils.SetActive(lbl_Prop_Name.gameObject, true);
            lbl_Prop_Name.text = PaymentProxy.GetCommodityName(gds.internal_id);

            // 购买前状态
            otherNormalGroup.SetActive(!isPaing);
            lblBuyOther.text = productInfo.PriceStr;
            sprBg.color = otherBgColor;

            // With a recharge record the tile shows the regular extra_gold; without one it shows
            // firstbuy_extra_gold. The extra-gold marker is shown in both cases.
            string extrString = string.Empty;
            var rechargeRec = App.ProxyMgr.PaymentProxy.GetRecharge(gds.internal_id);
            if (rechargeRec != null)
            {
                extrString = "+" + gds.extra_gold.ToString();
                objExtraGold.SetActive(true);
            } 
            else
            {
                extrString = "+" + gds.firstbuy_extra_gold.ToString();
                objExtraGold.SetActive(true);
            }
            lblFirstPresentAmount.text = extrString;

            // 联盟礼物
            giftCfg = GDSKit.alliance_gift.GetInstance(gds.alliance_gift_name);
            allianceGift.SetData(giftCfg);
            giftNum.text = "x" + gds.alliance_gift_quantity.ToString();

            // 个性化气泡
            // 首充特卖期间，还未首充的显示 “双倍充值”，超值档位显示“惊爆价！”，否则显示“热卖中”，首充后只显示“热卖中”或“惊爆价！”
            if (rechargeRec == null)
            {
                sprHot.gameObject.SetActive(true);
                sprHot.spriteName = "icon_payment_double";
            }
            else
            {
                // Once a recharge record exists, only the product whose internal id is "648rmb"
                // gets the overflow badge; the others fall back to the table's is_hot flag.
                if (gds.internal_id == "648rmb")
                {
                    sprHot.gameObject.SetActive(true);
                    sprHot.spriteName = "icon_payment_overflow";
                } 
                else 
                {
                    if (gdsUI.style_param_orig.is_hot != 0)
                    {
                        sprHot.gameObject.SetActive(true);
                        sprHot.spriteName = "icon_payment_hot_sale";
                    }
                    else
                    {
                        // When is_hot is zero the badge is hidden entirely.
                        sprHot.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    // 冷却状态时的文字显示
    private void EnterPayingState()
    {
        if (mLocking)
            return;
        // The index starts at -1 so that the first tick, fired immediately with zero delay, shows
        // the text with no dots.
        mLocking = true;
        mPayingIndex = -1;
        InvokeRepeating("UpdatePayingState", 0, payingRefreshTime);
    }

    private void UpdatePayingState()
    {
        // Cycles from 0 to payingSuffixMaxLength; with 3, the text shows 0, 1, 2, 3 dots and then
        // starts over.
        mPayingIndex = (mPayingIndex + 1) % (payingSuffixMaxLength + 1);
        StringBuilder strBuilder = new StringBuilder(mPayingIndex);
        for (int i = 0; i < mPayingIndex; ++i)
        {
            strBuilder.Append(payingSuffix);
        }
        lblPaying.text = payingStr + strBuilder.ToString();
    }

    private void QuitPayingState()
    {
        if (!mLocking)
            return;
        mLocking = false;
        // Stops only the dot animation; the paying group itself is hidden by SetData.
        CancelInvoke("UpdatePayingState");
    }

    private void OnBuyBtnClicked(GameObject obj)
    {
        if (hdlBuyBtnClicked != null)
        {
            // Reports the id from the last SetData, so a recycled tile reports whichever product
            // it shows now.
            hdlBuyBtnClicked(mCommodityId);
        }
    }
}
