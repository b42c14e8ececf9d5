/*
 * Castle skin dialog: the player browses skins in a centering scroll grid, previews the centered
 * one, reads its buff attributes and acts on it. Init sets up labels, toggle listeners, the
 * preview and the grid and attribute list handlers. SwitchToggle then builds the All or Own list
 * and passes it to SetSkinData, which reloads the grid and centers the selected cell. Centering
 * runs SkinSelectHandler, then OnSkinItemSelected, then UpdateSkinInfo, which refreshes the ticket
 * label, attributes, action button and price. UpdateActionBtnStatus picks CurrentActionHandler,
 * and PerformAction calls it with currentSkinTicket_; toggleType, currentSkinItem_ and
 * currentSkinTicket_ are shared by all these steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CastleSkinView : GUIDialog
{
    public static string SKIN_SPRITE_PATH = "Map/Atlas/tex_map_cities";

    public UILabel title;
    public GridView skinGrid;

    public UILabel noSkinTip;
    public UILabel lblAttributeTitle;
    public ListView skinAttrListView;
    public GameObject skinAttrTemp;
    public GameObject btnSelectSkin;
    public UILabel lblSelectedTicket;
    public UILabel lblTicketTitle;
    public UIButton btnAction;
    public UILabel btnActionLabel;

    public CastleSkinItem currentCastleSkinObj;
    /// <summary>
    /// Grid entry whose details are on screen; UpdateSkinInfo also writes the chosen ticket into
    /// its current field.
    /// </summary>
    public SkinItem currentSkinItem_;
    /// <summary>
    /// Ticket that PerformAction passes to the current action handler and that OnHeartBeat reads
    /// for the countdown.
    /// </summary>
    public SkinItemVO currentSkinTicket_;

    public UIToggle tglAllSkin;
    public UIToggle tglOwnSkin;

    public UILabel lblTglAll;
    public UILabel lblTglOwn;

    /// <summary>
    /// Index into skinList_ whose grid cell is recorded in selectedSkinObj during a reload, so
    /// SetSkinData can center on it.
    /// </summary>
    private int selectedIndex_ = 0;
    private GameObject selectedSkinObj;
    [HideInInspector]
    public SkinToggleType toggleType;

    public GameObject storeGroup;
    public UILabel lblDefaultPrice;
    public UILabel lblOffPrice;
    public Color colOffPrice;


    private List<SkinItem> skinList_ = new List<SkinItem>();

    /// <summary>
    /// Hidden grid cells kept for reuse by getItemHandler.
    /// </summary>
    Queue<GameObject> mSkinPool = new Queue<GameObject>();

    //atrr
    private float ATTR_ITEM_HEIGHT = 70;
    private List<BuffAttrItem> skinAttrList_ = new List<BuffAttrItem>();
    Queue<GameObject> mAttrPool = new Queue<GameObject>();

    //buff attribute
    private Dictionary<string, Sprite> spriteCache = new Dictionary<string, Sprite>();
    /// <summary>
    /// Buff types listed here are shown as plain numbers; all other types are shown as percentages
    /// by WrapSkinAttrValue.
    /// </summary>
    private static List<string> showAsIntegerBuffName = new List<string>(){
        "base_impale"
    };
    /// <summary>
    /// Extra cells added after the real skins and drawn empty. For example, 5 skins give 7 cells,
    /// and indices 5 and 6 are blank, named CastleSkinUnknown and skipped by CenterObjFilter.
    /// </summary>
    private int SPRITE_PLACEHOLDER = 2;

    //Preview
    public GameObject previewParent;
    /// <summary>
    /// Besides rendering the preview, its skinList supplies the sprites that GetSprite searches, so
    /// it must exist before grid cells are filled.
    /// </summary>
    private CastleSkinPreview preview;

    /// <summary>
    /// Order matters: the preview is created before the grid, because filling grid cells calls
    /// GetSprite, which reads preview.skinList.
    /// </summary>
    public void Init()
    {
        title.text = DI18n.T("dialog.skin");

        noSkinTip.text = DI18n.T("dialog.no_skin_effect");
        lblAttributeTitle.text = DI18n.T("dialog.skin_effect");
        btnActionLabel.text = DI18n.T("button.exchange");

        lblTglAll.text = DI18n.T("button.all");
        lblTglOwn.text = DI18n.T("button.got");

        // The button listener is added with +=, while the toggle listeners below are assigned with
        // = and replace any listener already there.
        UIEventListener.Get(btnSelectSkin).onClick += OpenSkinTicketView;

        UIEventListener.Get(tglAllSkin.gameObject).onClick = OnToggleClick;
        UIEventListener.Get(tglOwnSkin.gameObject).onClick = OnToggleClick;

        InitSkinPreview();

        InitAttrListView();

        InitSkinGrid();
    }

    private void InitSkinPreview()
    {
        // Loads the preview prefab synchronously, clones it under previewParent, and keeps its
        // CastleSkinPreview component for later calls.
        var previewResource = App.ResMgr.LoadSync<GameObject>("CastleSkinPreview");
        GameObject previewObj = GameObject.Instantiate(previewResource) as GameObject;
        Utils.AddChildAndReset(previewParent, previewObj);
        preview = previewObj.GetComponent<CastleSkinPreview>();
        preview.Init();
    }

    private void InitSkinGrid()
    {
        // One template instance is placed under the grid, and every new cell is cloned from it.
        var skinItemResouce = App.ResMgr.LoadSync<GameObject>("CastleSkinTemp");
        GameObject skinTemp = GameObject.Instantiate(skinItemResouce) as GameObject;

        Utils.AddChildAndReset(skinGrid.gameObject, skinTemp);
        skinGrid.getItemHandler = (int row, int col) =>
        {
            GameObject item;
            if (mSkinPool.Count > 0)
            {
                item = mSkinPool.Dequeue();
            }
            else
            {
                item = (GameObject)UnityEngine.Object.Instantiate(skinTemp);
                // The scale callback is attached only when a cell is first created; pooled cells
                // keep it when they are reused.
                item.GetComponent<UIScorllChangingItem>().updateHandler = ChangingItemUpdateHandler;
            }
            item.SetActive(true);
            return item;
        };

        skinGrid.returnItemHandler = (GameObject item, int row, int col) =>
        {
            item.SetActive(false);
            mSkinPool.Enqueue(item);
        };

        skinGrid.getItemCountHandler = () =>
        {
            // The real skins plus the empty trailing cells.
            return skinList_.Count + SPRITE_PLACEHOLDER;
        };

        skinGrid.updateItemDataHandler = (GameObject item, int row, int col) =>
        {
            // Converts the cell's row and column into a position in skinList_; positions at or
            // past Count fall into the placeholder branch.
            var index = skinGrid.RowColToIndex(row, col);
            if (index < skinList_.Count)
            {
                var sprite = GetSprite(skinList_[index]);
                item.GetComponent<CastleSkinItem>().SetData(skinList_[index], sprite);
                item.name = "CastleSkin";
                // selectedSkinObj is set only when the selected index's cell is filled during this
                // reload.
                if (index == selectedIndex_)
                {
                    selectedSkinObj = item;
                }
            }
            else
            {
                // An empty cell carries a null skinItem, so OnSkinItemSelected ignores it if it is
                // ever centered.
                item.GetComponent<CastleSkinItem>().SetData(null, null);
                item.name = "CastleSkinUnknown";
            }
        };

        // Centering a cell selects it, the filter keeps some objects from being centered, and
        // starting a drag clears the current focus.
        skinGrid.GetComponent<UICenterOnChild>().onCenter = SkinSelectHandler;
        skinGrid.GetComponent<UICenterOnChild>().centerFilter = CenterObjFilter;
        skinGrid.GetComponent<UIScrollView>().onDragStarted = OnDragStarted;
    }

    private void InitAttrListView(){
        skinAttrListView.getItemHandler = (int index) =>
        {
            GameObject item = null;
            if (mAttrPool.Count > 0)
            {
                item = mAttrPool.Dequeue();
            }
            else
            {
                item = (GameObject)UnityEngine.Object.Instantiate(skinAttrTemp);
            }
            item.SetActive(true);
            return item;
        };

        skinAttrListView.getItemCountHandler = () =>
        {
            return skinAttrList_.Count;
        };

        skinAttrListView.getItemHeightHandler = (int index) =>
        {
            return ATTR_ITEM_HEIGHT;
        };

        skinAttrListView.updateItemDataHandler = (GameObject item, int index) =>
        {
            // The attribute template must contain children named attrName and attrValue.
            UILabel attrName = Utils.FindChild(item, "attrName").GetComponent<UILabel>();
            UILabel attrValue = Utils.FindChild(item, "attrValue").GetComponent<UILabel>();

            attrName.text = skinAttrList_[index].name;
            attrValue.text = WrapSkinAttrValue(skinAttrList_[index].buff);
        };

        skinAttrListView.returnItemHandler = (GameObject item, int index) =>
        {
            item.SetActive(false);
            mAttrPool.Enqueue(item);
        };
    }

    /// <summary>
    /// Shrinks a grid cell as the scroll factor grows: factor 0 gives scale 1, factor 0.5 gives
    /// 0.875, and factor 1 gives 0.75. Mathf.Lerp clamps the factor to the range 0 to 1.
    /// </summary>
    void ChangingItemUpdateHandler(Transform trans, float factor)
    {
        Vector3 scale;
        scale = new Vector3();
        scale.x = Mathf.Lerp(1.0f, 0.75f, factor);
        scale.y = Mathf.Lerp(1.0f, 0.75f, factor);
        scale.z = Mathf.Lerp(1.0f, 0.75f, factor);
        trans.localScale = scale;
    }

    //skin grid
    public void SetSkinData(List<SkinItem> skinList, int selectedIndex = 0)
    {
        // ReloadData fills the cells and records selectedSkinObj, then ResetPosition runs, then
        // CenterOn fires the onCenter callback, which selects that skin.
        skinList_ = skinList;
        selectedIndex_ = selectedIndex;
        skinGrid.ReloadData();
        skinGrid.ResetPosition();
        skinGrid.GetComponent<UICenterOnChild>().CenterOn(selectedSkinObj.transform);
    }

    private void SetCityPreview(Sprite sprite, bool showSatellite)
    {
        // The preview is only present after InitSkinPreview has run.
        if(preview != null)
        {
            preview.SetCastleSkin(sprite, showSatellite);
        }
    }

    /// <summary>
    /// auto on castle skin selected
    /// from castle skin grid view
    /// </summary>
    /// <param name="centeredObject"></param>
    private void SkinSelectHandler(GameObject centeredObject)
    {
        // Placeholder cells still have a CastleSkinItem component, but their skinItem is null.
        var skin = centeredObject.GetComponent<CastleSkinItem>();
        this.OnSkinItemSelected(skin);
    }

    /// <summary>
    /// Filter copy object of drag content
    /// Filter the placeholder skins at both side of scroll view
    /// </summary>
    private bool CenterObjFilter(GameObject obj)
    {
        // Returning true keeps the object from being centered: objects named DragContent and the
        // empty placeholder cells.
        if(string.Equals("DragContent", obj.name) || string.Equals("CastleSkinUnknown", obj.name))
        {
            //filter copy
            return true;
        }
        return false;
    }
    /// <summary>
    /// Focus is applied even when the same skin is centered again. The refresh below runs only when
    /// the entry differs by reference from currentSkinItem_.
    /// </summary>
    private void OnSkinItemSelected(CastleSkinItem castleSkin)
    {
        if (castleSkin == null || castleSkin.skinItem == null)
        {
            return;
        }

        currentCastleSkinObj = castleSkin;
        currentCastleSkinObj.Focus(true);

        if(castleSkin.skinItem == currentSkinItem_)
        {
            return;
        }

        currentSkinItem_ = castleSkin.skinItem;

        UpdateSkinInfo(currentSkinItem_.current);

        // The preview shows satellites only when the selected entry's current ticket has the same
        // skin_id as the city's normal or camp leader skin.
        bool isCityUseSkin = App.ProxyMgr.CityProxy.GetNormalOrCampLeaderSkin().skin.skin_id == currentSkinItem_.current.skin.skin_id;
        SetCityPreview(castleSkin.spriteRenderer.sprite, isCityUseSkin);
    }

    /// <returns>The sprite.</returns>
    /// <param name="skinItem">Skin item.</param>
    private Sprite GetSprite(SkinItem skinItem)
    {
        // Sprites are cached by icon name, and a failed search stores null too, so each name is
        // searched through preview.skinList.sprites only once. Because Add runs only on a cache
        // miss, the key is never added twice.
        if (skinItem.skins == null || skinItem.current == null)
        {
            return null;
        }

        var spriteName = skinItem.icon;
        Sprite sprite = null;
        if (spriteCache.TryGetValue(spriteName, out sprite))
        {
            return sprite;
        }

        for (int i = 0; i < preview.skinList.sprites.Count; i++)
        {
            if (string.Equals(preview.skinList.sprites[i].name, spriteName))
            {
                sprite = preview.skinList.sprites[i];
                break;
            }
        }
        spriteCache.Add(spriteName, sprite);

        return sprite;
    }

    /// <summary>
    /// Integer types turn a value of 3 into "3", then "+3". Other types scale by 100 and add %, so
    /// 0.25 becomes "25%", then "+25%". A value of zero keeps no sign.
    /// </summary>
    private string WrapSkinAttrValue(GDSKit.buff_table buff)
    {
        string prefix = null;
        String formattedValue;

        if (showAsIntegerBuffName.Contains(buff.buff_type))
        {
            formattedValue = buff.buff_value + "";
        }
        else
        {
            formattedValue = buff.buff_value * 100.0f + "%";
        }

        if (buff.buff_value > 0)
        {
            prefix = "+" + formattedValue;
        }else if (buff.buff_value < 0)
        {
            prefix = "-" + formattedValue;
        }else{
            prefix = formattedValue;
        }

        return prefix;
    }

    public void UpdateSkinInfo(SkinItemVO skinTicket)
    {
        // Assumes currentSkinItem_ is already set; the entry remembers this ticket as its current
        // choice.
        currentSkinTicket_ = skinTicket;
        currentSkinItem_.current = skinTicket;
        if(toggleType == SkinToggleType.All)
        {
            // In All mode the owned count is read fresh from the player's items and shown against
            // 1, so an unowned ticket reads "0/1".
            skinTicket.ownCnt = App.ProxyMgr.PlayerItemProxy.GetItemCount(skinTicket.item.item_name);
            var own = string.Format("{0}/{1}", skinTicket.ownCnt, 1);

            lblSelectedTicket.text = DI18n.T("item." + skinTicket.item.item_name + ".name") + "    " + own;
        }
        else
        {
            string left = DI18n.T("dialog.permanent");
            if(skinTicket.type == CastleSkinType.Temporary)
            {   
                // In Own mode, a temporary skin shows the time left until its EndTime; any other
                // type shows the permanent label.
                left = TimeFormatter.FormatH2M2S2Trim((int)App.ProxyMgr.ApplicationProxy.RemainTime((ulong)skinTicket.proto.EndTime), -1);
            }

            lblSelectedTicket.text = string.Format("{0}:{1}", DI18n.T("common.time_left"), left);
        }
        
        // Normal and camp leader skins share the default-skin title; other skins use a title keyed
        // by the ticket's item name.
        if(skinTicket.type == CastleSkinType.Normal || skinTicket.type == CastleSkinType.CampLeader)
        {
            lblTicketTitle.text = DI18n.T("dialog.default_skin");
        }else{
            lblTicketTitle.text = DI18n.T("dialog." + skinTicket.item.item_name);
        }

        // These run after ownCnt is refreshed above, because both the button and the price depend
        // on it.
        UpdateAttribute(skinTicket);
        UpdateActionBtnStatus(skinTicket);
        UpdatePrice(skinTicket);
    }

    private void UpdateAttribute(SkinItemVO skinTicket)
    {
        // Builds one attribute row for each buff ID in the skin that exists in buff_table,
        // skipping unknown IDs. An empty result hides the list and shows noSkinTip.
        List<BuffAttrItem> attrList = new List<BuffAttrItem>();
        if(skinTicket != null && skinTicket.skin.skin_buff_id != null)
        {
            var buffIDs = skinTicket.skin.skin_buff_id;
			foreach(int buffID in buffIDs)
	        {
                if (GDSKit.buff_table.HasInstance(buffID))
                {
                    var buff = GDSKit.buff_table.GetInstance(buffID);
                    attrList.Add(new BuffAttrItem { name = DI18n.T("dialog.skin." + buff.buff_type), buff = buff });
                }
	        }
        }

        this.skinAttrList_ = attrList;

        if(skinAttrList_.Count == 0)
        {
            Utils.SetActive(skinAttrListView.gameObject, false);
            Utils.SetActive(noSkinTip.gameObject, true);
        }
        else
        {
            Utils.SetActive(skinAttrListView.gameObject, true);
            Utils.SetActive(noSkinTip.gameObject, false);
            skinAttrListView.ReloadData();
            skinAttrListView.ResetPosition();
        }
    }

    /// <summary>
    /// In All mode, an owned ticket offers exchange, an unowned one in the shop offers buy and
    /// exchange, and anything else disables the button with no handler. In Own mode, a skin already
    /// in effect disables the button; otherwise the button offers use through SwitchSkinHandler.
    /// </summary>
    private void UpdateActionBtnStatus(SkinItemVO skinTicket)
    {
        if(skinTicket == null) return;

        if(toggleType == SkinToggleType.All)
        {
            Utils.SetActive(btnSelectSkin, true);

            if(skinTicket.ownCnt > 0)
            {
                btnActionLabel.text = DI18n.T("button.exchange");
                btnAction.isEnabled = true;
                CurrentActionHandler = this.BuyOrExchangeHandler;
            }
            else if(skinTicket.shop != null)
            {
                btnActionLabel.text = DI18n.T("button.buy_and_exchange");
                btnAction.isEnabled = true;
                CurrentActionHandler = this.BuyOrExchangeHandler;
            }
            else
            {
                 btnActionLabel.text = DI18n.T("button.exchange");
                btnAction.isEnabled = false;
                CurrentActionHandler = null;
            }

        }
        else
        {
            if(App.ProxyMgr.CityProxy.IsCastleSkinInEffect(skinTicket))
            {
                btnActionLabel.text = DI18n.T("dialog.in_effect");
                btnAction.isEnabled = false;
            }
            else
            {
                btnActionLabel.text = DI18n.T("button.use");
                btnAction.isEnabled = true;
                CurrentActionHandler = SwitchSkinHandler;           
            }
            
            // The ticket selector button exists only in All mode.
            Utils.SetActive(btnSelectSkin, false);
        }
    }


    /// <summary>
    /// The price group appears only in All mode, for an unowned ticket that has a shop entry.
    /// </summary>
    private void UpdatePrice(SkinItemVO skinTicket)
    {
        if(skinTicket == null
            || skinTicket.shop == null
            || toggleType == SkinToggleType.Own
            || skinTicket.ownCnt > 0)
        {
            Utils.SetActive(storeGroup, false);
            return;    
        }
        
        if(toggleType == SkinToggleType.All)
        {
            Utils.SetActive(storeGroup, true);
            // When discounted, the default price is drawn struck through with [s] tags in
            // colOffPrice, next to the off price. Otherwise only the default price is shown.
            if(skinTicket.shop.default_price != skinTicket.shop.off_price)
            {
                lblDefaultPrice.gameObject.SetActive(true);
                lblDefaultPrice.text = Utils.ToHtmlColor(colOffPrice) + ("[s]" + UILabel.FormateNumberText(skinTicket.shop.default_price.ToString(), UILabel.NumShowType.Full) + "[/s]");

                lblOffPrice.gameObject.SetActive(true);
                lblOffPrice.text = skinTicket.shop.off_price + "";
            }
            else
            {
                lblDefaultPrice.gameObject.SetActive(true);
                lblDefaultPrice.text = UILabel.FormateNumberText(skinTicket.shop.default_price.ToString(), UILabel.NumShowType.Full);
                lblOffPrice.gameObject.SetActive(false);
            }
        }
    }




    /// <summary>
    /// Clears the focus when a drag begins, so the cell that is centered next gets the focus again
    /// through OnSkinItemSelected.
    /// </summary>
    private void OnDragStarted()
    {
        if(currentCastleSkinObj != null)
        {
            currentCastleSkinObj.Focus(false);
            currentCastleSkinObj = null;
        }
    }

    private void OpenSkinTicketView(object param)
    {
        if(currentSkinItem_ == null) return;
        // The ticket dialog receives the whole entry, so it can list every ticket of that skin.
        App.GUIMgr.OpenDialog(GUIDialogId.CastleSkinTicket, currentSkinItem_);
    }

    public void PerformAction()
    {
        if(CurrentActionHandler != null)
        {
            // Does nothing while no handler is chosen, for example when the button was disabled in
            // All mode.
            CurrentActionHandler(currentSkinTicket_);
        }
    }

    private void OnToggleClick(GameObject go)
    {
        SkinToggleType type = SkinToggleType.None;
        if(go == tglAllSkin.gameObject)
        {
            type = SkinToggleType.All;
            SwitchToggle(type);
        }
        else if(go == tglOwnSkin.gameObject)
        {
            type = SkinToggleType.Own;

            // In Own mode, the starting cell is the skin now in use: current_castle_skin_ when it
            // is set, otherwise the normal or camp leader skin.
            List<SkinItem> toggleList = this.GetOwnSkinList();

            int selectedSkinId = 0;

            if(App.ProxyMgr.CityProxy.current_castle_skin_ != null)
            {
                selectedSkinId = App.ProxyMgr.CityProxy.current_castle_skin_.skin.skin_id;
            }
            else
            {
                selectedSkinId = App.ProxyMgr.CityProxy.GetNormalOrCampLeaderSkin().skin.skin_id;
            }
           
            // For example, with the default skin first and two owned skins after it, wearing the
            // second owned skin gives index 2. FindIndex returns -1 when no entry matches.
            int index = toggleList.FindIndex(x => x.current.skin.skin_id == selectedSkinId);

            this.SwitchToggle(type, toggleList, index);
        }
    }

    public void SwitchToggle(SkinToggleType toggle, List<SkinItem> skinList = null, int selectedIndex = 0)
    {
        // Choosing the mode already shown does nothing, so clicking the active toggle again does
        // not reload the grid.
        if(this.toggleType == toggle)
        {
            return;
        }

        this.toggleType = toggle;
        
        if(toggleType == SkinToggleType.All)
        {
            tglAllSkin.value = true;
            Utils.SetToggleColor(tglAllSkin.gameObject.name, new UIToggle[] { this.tglAllSkin, this.tglOwnSkin });
        }
        else if(toggleType == SkinToggleType.Own)
        {
            tglOwnSkin.value = true;
            Utils.SetToggleColor(tglOwnSkin.gameObject.name, new UIToggle[] { this.tglAllSkin, this.tglOwnSkin });
        }

        // Callers that pass no list get the list for the new mode built here.
        if(skinList == null)
        {
            if(toggleType == SkinToggleType.All)
            {
                skinList = this.GetAllSkinList();
            }else{
                skinList = this.GetOwnSkinList();
            }
        }

        SetSkinData(skinList, selectedIndex);
    }

    /// <summary>
    /// Refreshes the countdown label each heartbeat, only for a temporary skin in Own mode.
    /// </summary>
    public void OnHeartBeat(object param)
    {
        if(currentSkinItem_ == null) return;
        if(toggleType == SkinToggleType.Own && currentSkinTicket_.type == CastleSkinType.Temporary)
        {
             lblSelectedTicket.text = string.Format("{0}:{1}", DI18n.T("common.time_left"), TimeFormatter.FormatH2M2S2Trim((int)App.ProxyMgr.ApplicationProxy.RemainTime((ulong)currentSkinTicket_.proto.EndTime), -1));
        }
    }

    /// <summary>
    /// One entry per icon group from the city proxy, with the group's first ticket as the current
    /// one; each group must hold at least one ticket.
    /// </summary>
    public List<SkinItem> GetAllSkinList()
    {
        var skinList = new List<SkinItem>();

        var skinGroups = App.ProxyMgr.CityProxy.GetSkinItemGroupByIcon();
        foreach(var pair in skinGroups)
        {
            skinList.Add(new SkinItem{ icon = pair.Key, current = pair.Value[0], skins = pair.Value});
        }

        return skinList;
    }

    /// <summary>
    /// The default (normal or camp leader) skin always comes first, followed by one single-ticket
    /// entry for each owned skin.
    /// </summary>
    public List<SkinItem> GetOwnSkinList()
    {
        var skinList = new List<SkinItem>();

        //addd default skin
        var selectedSkinItemVO = App.ProxyMgr.CityProxy.GetNormalOrCampLeaderSkin();
        skinList.Add(new SkinItem{ icon = selectedSkinItemVO.skin.skin_icon, current = selectedSkinItemVO, skins = new List<SkinItemVO>{ selectedSkinItemVO} });

        //add owned skin
        var ownedSkinList = App.ProxyMgr.CityProxy.current_castle_skin_list_;
        foreach (SkinItemVO skin in ownedSkinList)
        {
            skinList.Add(new SkinItem { icon = skin.skin.skin_icon, current = skin, skins = new List<SkinItemVO> { skin } });
        }

        return skinList;
    }

    /// <summary>
    /// These are set from outside the class; UpdateActionBtnStatus copies one of them into
    /// CurrentActionHandler.
    /// </summary>
    public Action<SkinItemVO> BuyOrExchangeHandler;

    public Action<SkinItemVO> SwitchSkinHandler;

    private Action<SkinItemVO> CurrentActionHandler;
    
}

/// <summary>
/// One row of the attribute list: a localized buff name plus the buff row, which WrapSkinAttrValue
/// formats.
/// </summary>
public class BuffAttrItem
{
    public string name;
    public GDSKit.buff_table buff;
}
