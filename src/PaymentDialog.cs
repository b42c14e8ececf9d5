/*
 * Builds the payment screen: a VIP progress header, an optional rotating offer panel at the top of
 * a scroll view, and a two-column grid of purchasable products. Init must run once per opening,
 * after the templates are assigned. It hides the templates, filters and sorts the proxy's
 * products, spawns the offer panel and one PaymentGridItem per product, then sets the labels and
 * the benefit button hook. The mediator later pushes VIP values through SetVipLevel and refresh
 * requests through SetProductData, UpdateOfferPage and UpdateOfferList, which all reuse the items
 * built by Init. Buy clicks flow from each item to hdlBuyBtnClicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 付费界面
public class PaymentDialog : GUIDialog
{
    public UILabel lblTitle;

	public UILabel lblCurVipLevel;
	public UISprite sprCurVipLevel;
	public UIProgressBar proVipExp;
	public UILabel lblVipExp;
	public Color currentExpColor;
	public Color nextLvlExpColor;
	public GameObject objMax;
	public GameObject objBuyMore;
	public UILabel lblLevelMax;
	public UILabel lblBuyMore;
	public UILabel lblBuyMoreGoldValue;
	public UILabel lblIncreaseVip;
    public UILabel lblNextVipLevel;
	public UISprite sprNextVipLevel;

	public UILabel lblBenefit;
	public UIButton btnBenefit;

    public UIScrollView scroll_view;
    public PaymentGridItem item_template;
    public PaymentOfferItem offer_item_template;
    /// <summary>
    /// Number of heartbeat ticks between automatic offer page switches; the counting is done in
    /// PaymentMediator.
    /// </summary>
    public int offer_update_interval = 30;
    private List<ProductInfo> product_list = new List<ProductInfo>();                  // 所有充值产品列表
    private List<proto_structs.Offer> offer_list = new List<proto_structs.Offer>();
    /// <summary>
    /// Vertical space, in scroll view units, reserved above the product grid when the offer panel
    /// exists.
    /// </summary>
    private int offer_item_offset = 210;

    /// <summary>
    /// Kept index-aligned with product_list so that SetProductData can refresh item i from product
    /// i.
    /// </summary>
    private List<PaymentGridItem> payment_item_list = new List<PaymentGridItem>();      // 充值栏 item 列表

    /// <summary>
    /// Must be assigned before Init, because each grid item copies the delegate value when it is
    /// created.
    /// </summary>
    public Action<string> hdlBuyBtnClicked;
    public PaymentOfferItem offer_item;
    public Action hdlBtnVipBenefitClicked;

    public void Init()
    {
        // The templates stay inactive; only their clones are shown.
        Utils.SetActive(item_template.gameObject, false);
        Utils.SetActive(offer_item_template.gameObject, false);
        GetProductList();
        InitString();
		AddList ();
    }

	void AddList(){
		UIEventListener.Get(btnBenefit.gameObject).onClick = OnBtnVipBenefit;
	}

    void InitString()
    {
        lblTitle.text = DI18n.T("dialog.payment.title");
        lblLevelMax.text = DI18n.T("common.max_level");
		lblBenefit.text = DI18n.T("button.VIP");
    }

	public void SetVipLevel(int currentLevel, ulong currentLevelExp, int nextLevel, ulong nextLevelExp){
		// At max level the "buy more" row is swapped for the max-level marker.
		bool isMaxLevel = (currentLevel == App.ProxyMgr.VIPProxy.MaxVIPLevel);
		lblCurVipLevel.text = currentLevel.ToString();
		objBuyMore.SetActive (!isMaxLevel);
		objMax.SetActive (isMaxLevel);
		// Gold still needed for the next level; for example, 500 required and 320 owned gives
		// "180".
		string gold_str = (nextLevelExp - currentLevelExp).ToString ();
		Dictionary<string,object> param = new Dictionary<string, object>{ { "gold_count", gold_str }};
		lblBuyMore.text = DI18n.T("dialog.vip.buy_more", param)+"[ffffff]VIP [fabb30]"+nextLevel.ToString();
		if (currentLevel < App.ProxyMgr.VIPProxy.MaxVIPLevel) {
            lblVipExp.text = Utils.ToHtmlColor (currentExpColor) + currentLevelExp.ToString () + Utils.ToHtmlColor (nextLvlExpColor) + "/" + nextLevelExp.ToString ();
		}else{
			lblVipExp.text = Utils.ToHtmlColor(currentExpColor) + DI18n.T ("common.max_level");
		}
		// Fill fraction of the bar; for example, 320 of 500 gives 0.64.
		proVipExp.value = (float)currentLevelExp / (float)nextLevelExp;
        lblNextVipLevel.text = nextLevel.ToString();
	}

	void OnBtnVipBenefit(GameObject go){
		if (hdlBtnVipBenefitClicked != null)
			hdlBtnVipBenefitClicked();
	}

    // 按栏目类型先排序充值类，再排续费类
    void GetProductList()
    {
        // Products are loaded lazily the first time the screen needs them.
        if (App.ProxyMgr.PaymentProxy.Products.Count <= 0)
        {
            App.ProxyMgr.PaymentProxy.SetupProductList();
        }

        foreach (ProductInfo prod in App.ProxyMgr.PaymentProxy.Products)
        {
            if (prod.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.USER_SET_MONTH_CARD) || 
                prod.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.NORMAL))
            {
                product_list.Add(prod);
            }
        }
        // Month cards sort before every other type. Month cards are ordered by price_rmb ascending
        // and NORMAL products descending, so prices might run 30, 68 for cards, followed by 648,
        // 328, 6.
        product_list.Sort(delegate(ProductInfo x, ProductInfo y)
        {
            // 只可能是充值或续费类里的产品，先按类型分，充值类按RMB升序排，续费类则降序排
            if (x.gds.payment_type == y.gds.payment_type)
            {
                if (x.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.USER_SET_MONTH_CARD))
                {
                    return x.gds.price_rmb.CompareTo(y.gds.price_rmb);
                } 
                else
                {
                    return y.gds.price_rmb.CompareTo(x.gds.price_rmb);
                }
            }
            return (x.gds.payment_type == Convert.ToInt32(GDSEnums.payment_type_enum.USER_SET_MONTH_CARD)) ? -1 : 1;
        });

        // Vertical shift of the whole grid; it stays 0 without offers, so the first row starts at
        // the top.
        int offset = 0;

        if (App.ProxyMgr.PaymentProxy.get_offer_list != null)
        {
            offer_list = App.ProxyMgr.PaymentProxy.get_offer_list;
        }

        if (offer_list.Count > 0)
        {
            PaymentOfferItem item = GameObject.Instantiate(offer_item_template) as PaymentOfferItem;
            Utils.AddChildAndReset(scroll_view.gameObject, item.gameObject, true, true);
            Utils.SetActive(item.gameObject, true);
            offset += offer_item_offset;
            offer_item = item;
            offer_item.SetData(offer_list);
        }

        for (int i = 0; i < product_list.Count; i++)
        {
            PaymentGridItem item = GameObject.Instantiate(item_template) as PaymentGridItem;
            Utils.AddChildAndReset(scroll_view.gameObject, item.gameObject, true, true);
            // Even indices go to the left column (x 0) and odd ones to the right column (x 960).
            // The row is i / 2 with integer division, and rows are 260 units apart. With the offer
            // panel, i = 3 lands at (960, -210 - 260) = (960, -470).
            item.transform.localPosition = new Vector3(
                Mathf.Pow(-1, i) > 0 ? 0 : 960
                , i == 0 ? -offset : (-offset - i / 2 * 260)
                , 0);
            Utils.SetActive(item.gameObject, true);
            // Assigned before Init, which registers the item's button callbacks.
            item.hdlBuyBtnClicked = hdlBuyBtnClicked;
            item.Init();
            item.SetData(product_list[i]);
            payment_item_list.Add(item);

            // 当前商品为最后一个商品且奇数个商品时，调整碰撞检测框，使BoxCollider覆盖左右两个栏目
            if (i == product_list.Count - 1 && Mathf.Pow(-1, product_list.Count) < 0)
            {
                BoxCollider box = item.gameObject.GetComponent<BoxCollider>();
                box.center = new Vector3(box.center.x * 2, box.center.y, box.center.z);
                box.size = new Vector3(box.size.x * 2, box.size.y, box.size.z);
            }
        }
    }

    void SetOfferData()
    {
        
    }

    // 设置所有支付产品的信息
    public void SetProductData()
    {
        // Guards the index pairing; if the two lists ever differ in length, nothing is refreshed.
        if (payment_item_list.Count != product_list.Count)
        {
            return;
        }

        for (int i = 0; i < payment_item_list.Count; i++)
        {
            payment_item_list[i].SetData(product_list[i]);
        }
    }

    /// <summary>
    /// Advances the offer panel to its next page; called from the mediator's heartbeat counter.
    /// </summary>
    public void UpdateOfferPage()
    {
        if (offer_item == null)
        {
            return;
        }
        offer_item.UpdateStatus();
    }

    public void UpdateOfferList(object obj)
    {
        if (offer_item == null)
        {
            return;
        }
        // Passes need_switch false so the currently shown offer stays selected while the list is
        // replaced.
        offer_item.SetData(App.ProxyMgr.PaymentProxy.get_offer_list, false);
    }
}
