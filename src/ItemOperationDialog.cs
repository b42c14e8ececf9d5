/*
 * Drives a dialog for buying or using one item in a chosen quantity. SetData copies a request,
 * filling unset fields from the request's Item record. RefreshItemDesc then sets the allowed count
 * range and the starting count, and RefreshItemCount pushes that count into the slider, count
 * label, tip and price. The +/- buttons, the slider and the text input each change sliderCount and
 * end in RefreshUIDependOnItemCount. _valueChangedInCode stops the slider's change event from
 * feeding back while code moves the slider. The function button hands the operation type, item,
 * chosen count and needCount to CallbackOperation.
 */
using UnityEngine;
using System;

public class ItemOperationDialog : GUIDialog
{
    /// <summary>
    /// Icon cloned from itemTemplate by the first RefreshItemDesc call and reused by later SetData
    /// calls.
    /// </summary>
    private DropItem mDropItem;
    public GameObject countSelector;
    public GameObject itemDesc;
    public GameObject btnFunction;
    public GameObject btnAdd;
    public GameObject btnSubstract;
    public GameObject itemTarget;
    public UILabel lblItemName;
    public UILabel lblItemDesc;
    public UILabel lblCount;
    public UILabel lblOwned;
    public UILabel lblBtnFunction;
    public UILabel lblPrice;
    public UISlider sldItemCount;
    public UIInput inputItemCount;
    public UISprite sprGold;
    public UISprite sprContribution;
    public UISprite sprGrowthPoint;
    public UISprite sprIntegral;
    public UISprite sprSoul;
    public UILabel lblTip;
    public DropItem itemTemplate; 
    private ItemOperationType opType;
    private int itemType;
    private string itemName;
    private ItemPriceType priceType;
    private int price;
    private int discountPrice;
    private int ownCount;
    private int maxCount;
    private int needCount;
    private string displayName;
    private string desc;
    private string operationBtnName;
    private ItemUseTipHandler useTipHandler;
    public ItemOperationHandler CallbackOperation;
    public delegate void ItemOperationHandler(ItemOperationType opType, GDSKit.item item, int count, int needCount = -1);
    public delegate string ItemUseTipHandler(string itemName, int itemCount, int needCount);
    /// <summary>
    /// True only while RefreshItemCount writes the slider value, so OnSliderValueChanged can tell
    /// that write apart from a user drag.
    /// </summary>
    private bool _valueChangedInCode;
    /// <summary>
    /// Chosen quantity; the button and input handlers keep it within 1..sliderMaxCount.
    /// </summary>
    private int sliderCount = 0;
    /// <summary>
    /// Upper bound of the quantity, chosen per operation type in RefreshItemDesc.
    /// </summary>
    private int sliderMaxCount = 0;
    private GDSKit.item item;

    public void OnBtnFunctionClick()
    {
        // item is assigned only when a request carried an Item, so it keeps whatever an earlier
        // SetData left when the request did not.
        CallbackOperation(opType, item, sliderCount, needCount);
    }

    /// <summary>
    ///     数量减一
    /// </summary>
    public void OnSubstractClick()
    {
        // 1 is the lowest quantity the buttons allow, so the decrement stops there.
        if (sliderCount > 1)
        {
            sliderCount -= 1;
            RefreshItemCount();
        }
    }

    /// <summary>
    ///     数量加一
    /// </summary>
    public void OnAddClick()
    {
        if (sliderCount < sliderMaxCount)
        {
            sliderCount += 1;
            RefreshItemCount();
        }
    }

    public void OnSliderValueChanged()
    {
        // Skips events raised by RefreshItemCount's own slider write; otherwise the count would be
        // recomputed from the truncated slider mapping.
        if (!_valueChangedInCode)
        {
            UpdateItemCount();
        }
    }

    /// <summary>
    /// Accepts a typed character only if the text with that character appended parses to a number
    /// within 1..sliderMaxCount. With max 25 and text "2", typing '5' gives 25 and is accepted;
    /// typing '6' gives 26, so the previous count is restored and '\0' rejects the character. The
    /// character is always appended at the end, whatever charIndex is.
    /// </summary>
    public char OnInputValidate(string text, int charIndex, char addedChar)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(text);
        sb.Append(addedChar);
        int previousCount = sliderCount;
        try
        {
            sliderCount = Convert.ToInt32(sb.ToString());
        }
        catch (Exception)
        {
            // Unparsable text becomes 0, which the range check below rejects.
            sliderCount = 0;
        }

        if (sliderCount < 1 || sliderCount > sliderMaxCount)
        {
            sliderCount = previousCount;
            return '\0';
        }

        RefreshItemCount();

        return addedChar;
    }

    /// <summary>
    /// Reads the count from lblCount and clamps it: "0" or non-numeric text becomes 1, and anything
    /// above sliderMaxCount becomes the maximum. The clamped value is then written back to the
    /// input field.
    /// </summary>
    public void OnInputCountChanged()
    {
        try
        {
            sliderCount = Convert.ToInt32(lblCount.text);
        }
        catch (Exception)
        {
            sliderCount = 0;
        }
        if (sliderCount < 1)
        {
            sliderCount = 1;
        }
        else if (sliderCount > sliderMaxCount)
        {
            sliderCount = sliderMaxCount;
        }

        inputItemCount.value = sliderCount.ToString();
        RefreshItemCount();
    }

    /// <summary>
    ///     data changed by slider
    /// </summary>
    public void UpdateItemCount()
    {
        // Maps the slider's 0..1 linearly onto 1..sliderMaxCount and truncates; with max 10 and
        // value 0.5 this gives (int)(1 + 4.5) = 5.
        sliderCount = (int) (1 + (sliderMaxCount - 1)*sldItemCount.value);
        RefreshUIDependOnItemCount();
    }

    public void RefreshUIDependOnItemCount()
    {
        lblCount.text = sliderCount.ToString();
        // The tip appears only when the request supplied a handler; SetData hides it first.
        if (useTipHandler != null)
        {
            Utils.SetActive(lblTip.gameObject, true);
            lblTip.text = useTipHandler(itemName, sliderCount, needCount);
        }

        RefreshItemPrice();
    }

    /// <summary>
    ///     data changed by add or sub button
    /// </summary>
    public void RefreshItemCount()
    {
        _valueChangedInCode = true;
        // Sets the slider to count/max, e.g. 5 of 10 gives 0.5, with the flag raised so the
        // resulting change event is ignored.
        sldItemCount.value = (float) sliderCount/sliderMaxCount;
        _valueChangedInCode = false;

        RefreshUIDependOnItemCount();
    }

    /// <summary>
    /// Fields left null, 0 or -1 in the request fall back to request.Item, which the request must
    /// then carry; an ItemType of 0 becomes 1. Price fields are read only for non-Use operations,
    /// so for Use they keep their earlier values.
    /// </summary>
    public void SetData(ItemOperationVO request)
    {
        opType = request.opType;
        if (request.Item != null)
        {
            item = request.Item.item;
        }
        itemType = request.ItemType != 0? request.ItemType : 1;
        itemName = (request.ItemName != null)? request.ItemName : request.Item.item.item_name;
        if (opType != ItemOperationType.Use)
        {
            priceType = request.PriceType;
            price = (request.Price != 0) ? request.Price : request.Item.shop.default_price;
            discountPrice = (request.DiscountPrice != 0) ? request.DiscountPrice : request.Item.shop.off_price;
        }

        ownCount = (request.OwnCount != -1) ? request.OwnCount : request.Item.ownCnt;
        maxCount = request.MaxCount;
        needCount = request.NeedCount;

        displayName = (request.Name != null)? request.Name : request.Item.name;
        desc = (request.Desc != null) ? request.Desc : request.Item.desc;
        operationBtnName = request.OperationBtnName;
        useTipHandler = request.UseTipHandler;

        Utils.SetActive(lblTip.gameObject, false);

        // Must come after the fields above are set, because RefreshItemDesc derives the count
        // range from discountPrice, ownCount, needCount and maxCount.
        RefreshItemDesc();
        RefreshItemPrice();

        // An explicit button name wins; otherwise the label is the localized "use" or "buy" text,
        // depending on the operation.
        if(!string.IsNullOrEmpty(request.OperationBtnName))
        {lblBtnFunction.text = request.OperationBtnName;}
        else if (opType == ItemOperationType.Use)
        {
            lblBtnFunction.text=DI18n.T("button.use");
        }
        else
        {
            lblBtnFunction.text=DI18n.T("button.buy");
        }
    }

    /// <summary>
    /// Shows only the currency icon matching priceType, then writes the total for sliderCount. For
    /// Buy with price 100, discount 80 and count 3, it shows 300 struck through, then 240. Use
    /// hides the price, and other operations treat a zero discount as no discount.
    /// </summary>
    private void RefreshItemPrice()
    {
        sprGold.gameObject.SetActive(priceType == ItemPriceType.Gold);
        sprContribution.gameObject.SetActive(priceType == ItemPriceType.Contribution);
        sprGrowthPoint.gameObject.SetActive(priceType == ItemPriceType.GrowthPoint);
        sprIntegral.gameObject.SetActive(priceType == ItemPriceType.ArenaIntegral);
        sprSoul.gameObject.SetActive(priceType == ItemPriceType.Soul);
        lblPrice.gameObject.SetActive(true);

        if (opType == ItemOperationType.Buy)
        {
            if (price != discountPrice)
            {
                // [s]...[/s] is NGUI strikethrough markup, and [rrggbb] sets the text color.
                lblPrice.text = "[s][f6af36]" + UILabel.FormateNumberText(((int)(price * sliderCount)).ToString()) + 
                    "[/s] [ffffff]" + UILabel.FormateNumberText(((int)(discountPrice * sliderCount)).ToString());
            }
            else
            {
                lblPrice.text = "[ffffff]" + UILabel.FormateNumberText(((int)(price * sliderCount)).ToString());
            }
        }
        else if(opType == ItemOperationType.Use)
        {
            sprGold.gameObject.SetActive(false);
            sprContribution.gameObject.SetActive(false);
            sprGrowthPoint.gameObject.SetActive(false);
            sprIntegral.gameObject.SetActive(false);
            lblPrice.gameObject.SetActive(false);
        }
        else
        {
            // For other operations a zero price leaves the label text as it was.
            if (price != 0)
            {
                if (discountPrice != 0 && discountPrice != price)
                {
                    lblPrice.text = "[s][f6af36]" + UILabel.FormateNumberText(((int)(price * sliderCount)).ToString()) + 
                        "[/s] [ffffff]" + UILabel.FormateNumberText(((int)(discountPrice * sliderCount)).ToString());
                }
                else
                {
                    lblPrice.text = "[ffffff]" + UILabel.FormateNumberText(((int)(price * sliderCount)).ToString());
                }
            }
        }
    }

    /// <summary>
    /// Sets the quantity range and starting count for the operation, rebuilds the item icon and
    /// labels, then syncs the slider.
    /// </summary>
    private void RefreshItemDesc()
    {
        if (opType == ItemOperationType.Buy)
        {
            // Buy: the maximum is how many the player's gold affords at the discounted price; 1000
            // gold at 80 gives 12.
            sliderMaxCount = (int)(App.ProxyMgr.PlayerProxy.player.gold / (ulong)discountPrice);
            sliderCount = 1;
        }
        else if (opType == ItemOperationType.Use)
        {
            // Use: the range runs up to the owned count, and the starting count is min(owned,
            // needed) when needCount is non-negative. Own 7 and need 3 gives 3; need -1 keeps 7.
            sliderMaxCount = ownCount;
            sliderCount = ownCount;
            if (needCount >= 0)
            {
                sliderCount = Mathf.Min(ownCount, needCount);
            }
        }
        else
        {
            // Other operations use the request's MaxCount and start at 1.
            sliderMaxCount = maxCount;
            sliderCount = 1;
        }

        if(mDropItem == null)
        {
            mDropItem = (UnityEngine.GameObject.Instantiate(itemTemplate.gameObject) as GameObject).GetComponent<DropItem>();
            Utils.AddChildAndReset(itemTarget, mDropItem.gameObject);
        }
        
        DropItemVO vo = DropItemVO.CreatDropItemVO((proto_structs.ItemType)itemType, itemName, ownCount, DropItemVO.DropStyle.NoCount, true, false);
        mDropItem.SetData(vo);
        lblItemName.text = displayName;
        lblOwned.text = DI18n.T("common.own") + ": " + ownCount.ToString();
        lblItemDesc.text = desc;
        // Holds the maximum only briefly; RefreshItemCount below overwrites it with sliderCount.
        lblCount.text = sliderMaxCount.ToString();

        RefreshItemCount();
    }
}
