/*
 * Shows one offer at a time from a list, with a row of indicator dots, a web image, a price and a
 * countdown. SetData stores or keeps the list, lays out one dot per offer and hides the whole item
 * when the list is empty. It then calls UpdateStatus, which moves the selection and redraws the
 * page. UpdateTime drops an offer once its end time has passed and redraws through SetData. All of
 * these share now_index, as do the buy and detail buttons, which act on the offer currently shown.
 */
using System.Collections.Generic;
using UnityEngine;
using GDSKit;
using proto_structs;

public class PaymentOfferItem : MonoBehaviour
{
    public UILabel lbl_title;
    public UILabel lbl_describe;
    public UILabel lbl_price;
    public UILabel lbl_remain_time;
    public UILabel lbl_discount;

    public UISprite toggle_template;
    public Color toggle_select_color;
    public Color toggle_normal_color;
    public GameObject toggle_anchor;
    public WebTexture tex_web;
    public GameObject spr_default;

    private List<proto_structs.Offer> offer_list;
    /// <summary>
    /// Horizontal spacing between indicator dots.
    /// </summary>
    private int toggle_interval = 40;
    private string offer_id;
    private List<UISprite> toggle_list = new List<UISprite>();
    /// <summary>
    /// Index of the shown offer; -1 before the first page, so the first UpdateStatus advances it to
    /// 0.
    /// </summary>
    private int now_index = -1;

    public void SetData(List<proto_structs.Offer> offers = null, bool need_switch = true)
    {
        if (offers != null)
        {
            // A null argument keeps the previous list, which UpdateTime relies on after removing
            // an offer.
            offer_list = offers;
        }

        if (offer_list == null || offer_list.Count <= 0)
        {
            Utils.SetActive(gameObject, false);
            // The parent scroll view's position is reset once the panel is hidden.
            UIScrollView scroll_view = gameObject.GetComponentInParent<UIScrollView>();
            scroll_view.ResetPosition();
            return;
        }

        // Dots are centered around x 0; with 3 offers the start is -40 and the dots sit at -40, 0
        // and 40.
        Vector3 start_position = new Vector3(-toggle_interval * (offer_list.Count / 2), 0, 0);
        for (int i = 0; i < offer_list.Count; i++)
        {
            // Existing dots are reused and only missing ones are cloned, so the dot list never
            // grows beyond the largest offer count seen.
            if (toggle_list.Count <= i)
            {
                UISprite toggle = Instantiate(toggle_template) as UISprite;
                Utils.AddChildAndReset(toggle_anchor, toggle.gameObject, true, true);
                toggle.transform.localPosition = start_position + new Vector3(i * toggle_interval, 0, 0);
                Utils.SetActive(toggle.gameObject, true);
                toggle.color = toggle_normal_color;
                toggle_list.Add(toggle);
            }
            else
            {
                toggle_list[i].transform.localPosition = start_position + new Vector3(i * toggle_interval, 0, 0);
                toggle_list[i].color = toggle_normal_color;
            }
        }

        if (toggle_list.Count > offer_list.Count)
        {
            // Surplus dots from a longer earlier list are hidden from the end; for example, 5 dots
            // for 3 offers hides indices 4 and 3.
            for (int i = 0; i < toggle_list.Count - offer_list.Count; i++)
            {
                Utils.SetActive(toggle_list[toggle_list.Count - i - 1].gameObject, false);
            }
        }

        UpdateStatus(need_switch);
    }

    public void UpdateStatus(bool need_switch = true)
    {
        if (offer_list.Count <= 0)
        {
            return;
        }

        // Clears the previous highlight before the index moves.
        if (now_index >= 0)
        {
            toggle_list[now_index].color = toggle_normal_color;
        }

        if(need_switch)
        {
            now_index++;
        }

        // Wraps after the last offer; for example, index 2 of 3 advances to 3 and becomes 0.
        if (now_index >= offer_list.Count)
        {
            now_index = 0;
        }

        toggle_list[now_index].color = toggle_select_color;

        // The image URL is the resource server address plus the offer's image path; the default
        // sprite is hidden once a texture arrives.
        tex_web.LoadFromURL("http://" + App.ProxyMgr.ApplicationProxy.ResourceServerIp + offer_list[now_index].paymentImage, false,
            delegate(Texture2D obj)
        {
            Utils.SetActive(spr_default, false);
        });

        lbl_title.text = DI18n.T(offer_list[now_index].giftName);
        lbl_describe.text = DI18n.T(offer_list[now_index].discribe);
        lbl_discount.text = "+" + offer_list[now_index].discount.ToString() + "%";
        // offerPrice is a payment table id; if it has no entry, the price label keeps its previous
        // text.
        GDSKit.payment gds = GDSKit.payment.GetInstance(offer_list[now_index].offerPrice);
        if (gds != null)
        {
            lbl_price.text = PaymentProxy.GetPriceStr(gds.price_rmb);
        }

        UpdateTime();
    }

    public void OnBtnBuyClick()
    {
        // The purchase is submitted only while the offer hasn't ended; RecordOfferRewardList runs
        // either way.
        if ((long)App.ProxyMgr.ApplicationProxy.CurrentServerTime < offer_list[now_index].endTime)
        {
            App.ProxyMgr.PaymentProxy.BuyCommodity(offer_list[now_index].offerPrice, offer_list[now_index].id);
        }
        App.ProxyMgr.PaymentProxy.RecordOfferRewardList(offer_list[now_index]);
    }

    public void OnBtnDetailClick()
    {
        // The detail dialog receives the index of the shown offer.
        App.GUIMgr.OpenDialog(GUIDialogId.GiftPackageOffer, now_index);
    }

    public void UpdateTime()
    {
        if (offer_list.Count <= 0)
        {
            return;
        }
        int now = (int)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        int end = (int)offer_list[now_index].endTime;
        // When an offer expires, it is removed and the index steps back, so SetData's advance
        // lands on the next offer at the same position. With 3 offers and index 1 expired, the
        // index becomes 0 and is advanced back to 1, which is now the former third offer.
        if (end <= now)
        {
            offer_list.RemoveAt(now_index);
            now_index--;
            SetData(null, true);
            return;
        }

        // Countdowns of 50 days or more are hidden.
        if (System.TimeSpan.FromSeconds(Mathf.Max(end - now, 0)).Days >= 50)
        {
            Utils.SetActive(lbl_remain_time.gameObject, false);
        }
        else
        {
            Utils.SetActive(lbl_remain_time.gameObject, true);
            lbl_remain_time.text = DI18n.T("dialog.offer.time_left") + TimeFormatter.FormatH2M2S2Trim(Mathf.Max(end - now, 0), -1);
        }
    }
}
