/*
 * Shop screen with filter tabs, sub views and an alliance shop grid. Start shows only the second
 * sub view, gives each tab the enum value at its position, and applies unlock states. Selecting a
 * tab, through a toggle or SetSelectFilter, records mSelectType and raises
 * hdlBtnFilterTypeSelected. InitSubView loads the black market and arena sub views in a coroutine.
 * The alliance grid is wired once by InitAllianceShoptGridView with pooled rows; later calls only
 * swap the buy-times data and reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ItemShopView : GUIView
{
    public UIGrid typeMenuGrid;
    public ItemViewTypeMenu[] typeMenus;
    public ItemListView itemListView;
    public ItemFilterView itemFilterView;
    public GameObject[] subViews;
    public GameObject blackMarketViewContainer;
    public GameObject arenaViewContainer;

    public GameObject btnInventory;
    public BlackMarketShopView blackMarketView;

    /// <summary>
    /// Current tab; checked when the black market sub view finishes loading so that selection can
    /// be raised again.
    /// </summary>
    private ItemFilterType mSelectType = ItemFilterType.Store;
    public Action<ItemFilterType> hdlBtnFilterTypeSelected;
	public GameObject contentRoot;
    public GameObject loadingRoot;
    public GridView gvAllianceShopItems;
    public GameObject allianceShopItemTemplate;
    public UILabel lblAllianceCont;
    public UILabel lblAllianceShopInfo;
    
    /// <summary>
    /// Inactive alliance rows handed back by the grid, reused before new ones are instantiated.
    /// </summary>
    private Queue<GameObject> _pool = new Queue<GameObject>();
    private proto_structs.RpAllianceWareBuyTimes _allianceBuyTimes;
    private List<GDSKit.alliance_shop> _allianceItems = null;
    /// <summary>
    /// Set once the grid handlers are installed; later calls skip setup and only reload.
    /// </summary>
    private bool _inited = false;

    public GameObject allianceInfo;
    public TooltipBtn tooltip;

    void Start()
    {
        foreach (GameObject go in subViews)
        {
            go.SetActive(false);
        }
        subViews[1].SetActive(true);
        
        // Tab i gets the i-th declared ItemFilterType value, so typeMenus must be ordered like the
        // enum declaration.
        Array values = System.Enum.GetValues(typeof(ItemFilterType));
        for (int i = 0; i < typeMenus.Length; i++)
        {
            ItemFilterType type = (ItemFilterType)values.GetValue(i);
            
            ItemViewTypeMenu menu = typeMenus[i]; 
            menu.Init(type);
        }

        UIEventListener.Get(allianceInfo).onClick = OnAllianceInfoClick;
        tooltip.msg = DI18n.T("hints.alliance_shop");
        SetlockState ();
    }

    /// <summary>
    /// Finds the declaration position of the type and selects the tab at that index, then records
    /// the type and notifies the listener.
    /// </summary>
    public void SetSelectFilter(ItemFilterType selectFilterType)
    {
        Array values = System.Enum.GetValues(typeof(ItemFilterType));
        int idx = -1;

        for (int i = 0; i < values.Length; ++i)
        {
            if ((ItemFilterType)values.GetValue(i) == selectFilterType)
            {
                idx = i;
                break;
            }
        }

        typeMenus[idx].SetSelectState(true);
        mSelectType = selectFilterType;

        if (hdlBtnFilterTypeSelected != null)
            hdlBtnFilterTypeSelected(selectFilterType);
    }

    /// <summary>
    /// Takes the first selected toggle. If none is selected, for example when the event comes from
    /// a toggle turning off, it returns without changing anything.
    /// </summary>
    public void OnTypeToggleValueChanged()
    {
        ItemFilterType curType = ItemFilterType.Store;
        bool hasSelected = false;
        for (int i = 0; i < typeMenus.Length; ++i)
        {
            ItemViewTypeMenu menu = typeMenus[i];
            if (menu.IsCurSelected())
            {
                curType = menu.itemType;
                hasSelected = true;
                break;
            }
        }
        
        if (!hasSelected)
            return;

        mSelectType = curType;

        if (hdlBtnFilterTypeSelected != null)
            hdlBtnFilterTypeSelected(curType);
    }
    
    private void OnAllianceInfoClick(GameObject go)
    {
    }

    public void InitSubView()
    {
        // Runs the coroutine through the app's task manager.
        App.TaskMgr.Exec(InitSubViewCo());
    }

    private IEnumerator InitSubViewCo()
    {
        yield return App.GUIMgr.AddSubviewCoroutine(this, blackMarketViewContainer,
            GUIViewId.BlackMarketShopView, Vector3.zero,
            child =>
            {
                blackMarketView = child.GetComponent<BlackMarketShopView>();
                // Turning the child off and on makes Unity run its components' OnDisable and
                // OnEnable.
                child.gameObject.SetActive(false);
                child.gameObject.SetActive(true);
                // If the mystery shop tab was chosen before this sub view existed, the selection
                // is raised again now that blackMarketView is set.
                if (child != null && mSelectType == ItemFilterType.MysteryShop && hdlBtnFilterTypeSelected != null)
                {
                    hdlBtnFilterTypeSelected(mSelectType);
                }
            });

        // Each yield waits for its load, so the arena shop starts loading only after the black
        // market view is in place.
        yield return App.GUIMgr.AddSubviewCoroutine(this, arenaViewContainer,
            GUIViewId.ArenaShopView, Vector3.zero);
    }

    /// <summary>
    /// The content and contribution labels are always refreshed; null buy-times returns before
    /// touching the grid.
    /// </summary>
    public void InitAllianceShoptGridView(proto_structs.RpAllianceWareBuyTimes allianceBuyTimes)
    {
		Utils.SetActive(contentRoot, true);
		Utils.SetActive(loadingRoot, false);
        lblAllianceCont.text = App.ProxyMgr.PlayerProxy.player.playerContributePoints.ToString();
        lblAllianceShopInfo.text = DI18n.T("dialog.alliance_shop.refresh_time");
        if (allianceBuyTimes == null)
            return;

        if (_inited)
        {
            _allianceBuyTimes = allianceBuyTimes;
            gvAllianceShopItems.ReloadData();
            return;
        }

        _allianceBuyTimes = allianceBuyTimes;
        // Takes every alliance_shop row, sorted by limit_alliance_level ascending, then by
        // ware_order ascending.
        _allianceItems = GDSKit.alliance_shop.Find(allianceShop => true);
        _allianceItems.Sort((x, y) =>
            {
                if (x.limit_alliance_level > y.limit_alliance_level) return 1;
                if (x.limit_alliance_level < y.limit_alliance_level) return -1;
                return x.ware_order - y.ware_order;
            });

        gvAllianceShopItems.getItemCountHandler = () =>
        {
            return _allianceItems.Count;
        };

        // Reuses a pooled row when one exists, otherwise clones the template.
        gvAllianceShopItems.getItemHandler = (row, col) =>
        {
            GameObject item = null;
            if (_pool.Count > 0)
                item = _pool.Dequeue();
            else
                item = UnityEngine.Object.Instantiate(allianceShopItemTemplate) as GameObject;

            item.SetActive(true);
            return item;
        };

        gvAllianceShopItems.updateItemDataHandler = (item, row, col) =>
        {
            // Turns row and column into an index into the sorted list and pairs that ware with the
            // buy record whose id equals its ware_id.
            int idx = gvAllianceShopItems.RowColToIndex(row, col);
            item.GetComponent<AllianceShopItem>().SetData(_allianceItems[idx],
                _allianceBuyTimes.records.Find(r => _allianceItems[idx].ware_id == r.id));
        };

        gvAllianceShopItems.returnItemHandler = (item, row, col) =>
        {
            item.SetActive(false);
            _pool.Enqueue(item);
        };

        _inited = true;
        gvAllianceShopItems.ReloadData();
    }

    public void RefreshAllianceShopItems()
    {
        // Reuses the stored buy times, which takes the reload path once initialized; before any
        // data arrives it is null and only the labels update.
        InitAllianceShoptGridView(_allianceBuyTimes);
    }

    public void ShowAllianceShopLoading()
    {
        Utils.SetActive(contentRoot, false);
        Utils.SetActive(loadingRoot, true);
    }
	
    /// <summary>
    /// Tab visibility: mystery shop follows the function unlock, alliance shop follows alliance
    /// membership, and arena shop follows the arena unlock. SetUnlock hides locked tabs and the
    /// grid is repositioned afterward.
    /// </summary>
    public void SetlockState()
    {
		ItemViewTypeMenu blackMarketType = GetTypeMenu(ItemFilterType.MysteryShop);
        blackMarketType.SetUnlock(GameUtils.IsFuncUnlocked("mystery_shop"));

        ItemViewTypeMenu allianceType = GetTypeMenu(ItemFilterType.AllianceShop);
        allianceType.SetUnlock(App.ProxyMgr.AllianceProxy.HasAlliance());

        ItemViewTypeMenu arenaType = GetTypeMenu(ItemFilterType.ArenaShop);
        arenaType.SetUnlock(App.ProxyMgr.ArenaProxy.HasUnLock());

        typeMenuGrid.Reposition();
    }
    
    /// <summary>
    /// Indexes typeMenus by the enum's integer value, whereas Start uses the declaration position;
    /// the two agree when the values run 0, 1, 2… in declaration order.
    /// </summary>
    private ItemViewTypeMenu GetTypeMenu(ItemFilterType type)
    {
        return typeMenus[(int)type];
    }
}
