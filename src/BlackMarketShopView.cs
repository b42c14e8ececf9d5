/*
 * Renders the black market shop panel. SetData stores the server's RpBlackMarketList and item
 * list, fills the free and gold refresh counters and the soul balance, then wires a GridView whose
 * cells come from a reuse queue. The refresh button's state comes from that stored server data
 * plus config tables: free refreshes left, the gold refresh cap for the player's VIP level, and
 * the gold price of each refresh. UpdateView re-reads the stored data to redraw the free counter
 * and the countdown. UpdateItems swaps the list contents and reloads the grid.
 * ShowBlackMarketShopLoading hides the content behind a loading root until SetData runs again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using GDSKit;

public class BlackMarketShopView : GUIView
{
    public GameObject contentRoot;
    public GameObject loadingRoot;

    public GridView gridView;
    public GameObject refreshButton;
    public UIButton refreshBtn;
    public UILabel refrehLb;
    public UISprite haveIcon;
    public UILabel haveNumLb;
    public GameObject tipBtn;
    public UILabel lblFreeRefreshRemainingTimes;
    public UILabel lblGoldRefreshRemainingTimes;

    public TooltipBtn toolTipBtn;
    public UILabel refreshTimeLb;
    public UILabel refreshTipLb;
    public UILabel refreshNeedNumLb;
    public UISprite refreshNeedIcon;
    public GameObject shopMenueItemTem;
    /// <summary>
    /// Backing list for the grid. It is cleared and refilled in place rather than replaced, so the
    /// count and index lambdas set up in InitGridList keep reading the current contents.
    /// </summary>
    private List<BlackMarketItemVO> listItem = new List<BlackMarketItemVO>();
    /// <summary>
    /// Holds cells the grid has handed back through returnItemHandler, already deactivated.
    /// getItemHandler dequeues from here before it instantiates a new copy of shopMenueItemTem.
    /// </summary>
    private Queue<GameObject> objectPool = new Queue<GameObject>();

    /// <summary>
    /// Handed to every cell in updateItemDataHandler, so cells only pick it up if it is assigned
    /// before the grid loads or reloads rows.
    /// </summary>
    public System.Action<BlackMarketItemVO> buyHandle;

    /// <summary>
    /// Last server reply. Every refresh-count property below returns 0 while it is null.
    /// </summary>
    public RpBlackMarketList blackMarketData;

    // Use this for initialization
    void Start()
    {

    }

    #region 操作
    /// <summary>
    /// Free refreshes left, read straight from the server's freeTimes field.
    /// </summary>
    int freeRefreshRemainingTimes
    {
        get
        {
            if (blackMarketData == null)
            {
                return 0;
            }
            return ((int)blackMarketData.freeTimes);
        }
    }
    /// <summary>
    /// Gold refreshes already used. It also drives the price lookup, which reads the config row at
    /// goldRefreshedTimes + 1.
    /// </summary>
    int goldRefreshedTimes
    {
        get
        {
            if (blackMarketData == null)
            {
                return 0;
            }
            return ((int)blackMarketData.currentRefreshTimes);
        }
    }
    /// <summary>
    /// The cap for the player's VIP level minus the refreshes already used, clamped at 0 by
    /// GetGoldRefreshRemainingTimes.
    /// </summary>
    int goldRefreshRemainingTimes
    {
        get
        {
            if (blackMarketData == null)
            {
                return 0;
            }
            return (GetGoldRefreshRemainingTimes((int)blackMarketData.currentRefreshTimes));
        }
    }
    /// <summary>
    /// Time until the next free refresh: the configured interval minus the time elapsed since
    /// lastRefreshTime. For example, an interval of 3600 with the server clock 1000 past the last
    /// refresh gives 2600.
    /// </summary>
    ulong freeRefreshLeftTime
    {
        get
        {
            if (blackMarketData == null)
            {
                return 0;
            }
            var serverTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            var elapsed = serverTime - ((ulong)blackMarketData.lastRefreshTime);
            return App.ProxyMgr.PlayerItemProxy.BlackMarketRefreshInterval - elapsed;
        }
    }

    /// <summary>
    /// Entry point once the server reply arrives. It swaps the loading root for the content, copies
    /// the items, writes both counters and the soul balance, updates the refresh button, and
    /// finally installs the grid handlers and reloads. The counters read the properties above, so
    /// blackMarketData is assigned before anything else.
    /// </summary>
    public void SetData(List<BlackMarketItemVO> items,RpBlackMarketList blackMarketData)
    {
        this.blackMarketData = blackMarketData;

        Utils.SetActive(contentRoot, true);
        Utils.SetActive(loadingRoot, false);

        //填充物品列表
        listItem.Clear();
        listItem.AddRange(items);

        UIEventListener.Get(tipBtn).onClick = OnClickTipBtn;
        UIEventListener.Get(refreshNeedIcon.gameObject).onClick = null;
        // Each count is wrapped in NGUI color tags and placed after a localized label, so the
        // number is colored separately from its caption.
        var count = "[fabb30]" + freeRefreshRemainingTimes + "[-]";
        var countg = "[fabb30]" + goldRefreshRemainingTimes + "[-]";
        lblFreeRefreshRemainingTimes.text = "[c4b596]" + DI18n.T("dialog.mystery_shop_free_refresh_counts") + "[-]" + count;
        lblGoldRefreshRemainingTimes.text = "[c4b596]" + DI18n.T("dialog.blackmarket.refresh_counts") + "[-]" + countg;
        haveNumLb.text = "" + App.ProxyMgr.PlayerProxy.player.soul;
        toolTipBtn.msg = DI18n.T("hints.blackmarket");
        UpdateRefreshTime();
        //固定遍历
        InitGridList();

    }

    /// <summary>
    /// Lighter redraw for repeated updates. It rewrites the free counter and the countdown from the
    /// stored data but leaves the gold counter, soul balance and grid untouched.
    /// </summary>
    public void UpdateView()
    {
        UpdateFreeRefreshLeftTimes();
        UpdateRefreshTime();
    }

    private void UpdateFreeRefreshLeftTimes()
    {
        var count = "[fabb30]" + freeRefreshRemainingTimes + "[-]";
        lblFreeRefreshRemainingTimes.text = "[c4b596]" + DI18n.T("dialog.mystery_shop_free_refresh_counts") + "[-]" + count;
    }

    /// <summary>
    /// Chooses the refresh button state. If free refreshes left are below the configured free
    /// count, a countdown to the next free one is shown. Then, with none left, the button costs
    /// gold and is enabled only if CanRefreshByGold passes; otherwise it stays a free refresh. For
    /// example, a config of 3 with freeTimes 0 and gold refreshes available shows the next gold
    /// price.
    /// </summary>
    private void UpdateRefreshTime()
    {
        if (freeRefreshRemainingTimes < App.ProxyMgr.PlayerItemProxy.BlackMarketFreeRefreshTimes)
        {
            refreshTipLb.gameObject.SetActive(true);
            refreshTimeLb.gameObject.SetActive(true);
            // Cast to int for the formatter, which takes the value from freeRefreshLeftTime.
            refreshTimeLb.text = TimeFormatter.FormatH2M2S2Trim((int)freeRefreshLeftTime);
            refreshTipLb.text = DI18n.T("dialog.blackmarket.next_time");
            //刷新按钮
            if (freeRefreshRemainingTimes == 0)
            {
                refrehLb.text = DI18n.T("button.refresh");
                if (CanRefreshByGold())
                {
                    refreshNeedIcon.gameObject.SetActive(true);
                    refreshNeedNumLb.gameObject.SetActive(true);
                    // Price of the next refresh, looked up at row goldRefreshedTimes + 1.
                    refreshNeedNumLb.text = "" + GetGoldRefreshCost(goldRefreshedTimes);
                    refreshBtn.isEnabled = true;
                }
                else
                {
                    refreshNeedIcon.gameObject.SetActive(false);
                    refreshNeedNumLb.gameObject.SetActive(false);
                    refreshBtn.isEnabled = false;
                }
            }
            else
            {
                refreshBtn.isEnabled = true;
                refreshNeedIcon.gameObject.SetActive(false);
                refreshNeedNumLb.gameObject.SetActive(false);
                refrehLb.text = DI18n.T("button.free_refresh");
            }
        }
        else
        {
            refreshBtn.isEnabled = true;
            refrehLb.text = DI18n.T("button.free_refresh");
            refreshTipLb.gameObject.SetActive(false);
            refreshTimeLb.gameObject.SetActive(false);
            refreshNeedIcon.gameObject.SetActive(false);
            refreshNeedNumLb.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only the soul balance depends on player state here, so only that label is rewritten.
    /// </summary>
    public void OnPlayerChange()
    {
        haveNumLb.text = "" + App.ProxyMgr.PlayerProxy.player.soul;
    }

    /// <summary>
    /// Keeps the same list instance so the existing grid handlers see the new rows. It only
    /// reloads, so it relies on InitGridList having already run through SetData.
    /// </summary>
    public void UpdateItems(List<BlackMarketItemVO> items)
    {
        listItem.Clear();
        listItem.AddRange(items);
        gridView.ReloadData();
    }

    /// <summary>
    /// Content stays hidden until the next SetData turns it back on.
    /// </summary>
    public void ShowBlackMarketShopLoading()
    {
        Utils.SetActive(contentRoot, false);
        Utils.SetActive(loadingRoot, true);
    }

    /// <summary>
    /// Plugs the GridView into listItem and the cell queue. The handlers are reassigned on every
    /// SetData call, replacing the previous ones.
    /// </summary>
    private void InitGridList()
    {
        gridView.getItemCountHandler = () =>
        {
            return listItem.Count;
        };

        gridView.getItemHandler = (row, col) =>
        {
            GameObject itemGo = null;
            if (objectPool.Count == 0)
            {
                itemGo = GameObject.Instantiate(shopMenueItemTem) as GameObject;
                {
                    itemGo.SetActive(true);
                    itemGo.transform.localScale = Vector3.one;
                }
            }
            else
            {
                itemGo = objectPool.Dequeue();
            }
            // Renamed each time a cell is handed out so the name matches its current slot, for
            // example ShopMenuItem_2_1.
            itemGo.name = "ShopMenuItem_" + row + "_" + col;
            itemGo.SetActive(true);
            return itemGo;
        };

        gridView.updateItemDataHandler = (GameObject item, int row, int col) =>
        {
            BlackMarketShopItem itemCtrl = item.GetComponent<BlackMarketShopItem>();
            // RowColToIndex maps the grid slot to a list index, which stays below listItem.Count
            // because that is what getItemCountHandler reports.
            BlackMarketItemVO itemVo = listItem[gridView.RowColToIndex(row, col)];
            itemCtrl.buyHandle = buyHandle;
            itemCtrl.SetData(itemVo);
        };


        // Cells leaving view are hidden and queued for reuse rather than destroyed.
        gridView.returnItemHandler = (GameObject item, int row, int col) =>
        {
            item.SetActive(false);
            objectPool.Enqueue(item);
        };

        gridView.ReloadData();
    }

    #endregion

    #region 响应
    private void OnClickGrowthValue(GameObject go)
    {

    }

    /// <summary>
    /// Opens a confirm dialog with the not-enough-gold message when the player's gold is below the
    /// next refresh price, and does nothing otherwise.
    /// </summary>
    void OnClickRefreshMoneyIcon(GameObject go)
    {
        if (App.ProxyMgr.PlayerProxy.player.gold < (ulong)GetGoldRefreshCost(goldRefreshedTimes))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("errors.gold_not_satisfied"), delegate { }));
        }
    }

    void OnClickTipBtn(GameObject go)
    {

    }
    #endregion

    #region 数据

    /// <summary>
    /// Gold refreshes left. At VIP 0 the cap comes from the parameter entry
    /// vip0_player_mystery_shop_gold_refresh_times, or is 0 if that entry is missing. Higher levels
    /// read mystery_shop_refresh_time from the vip row for that level. The result is cap minus
    /// used, never below 0: a cap of 5 with 7 used gives 0, and with 2 used gives 3.
    /// </summary>
    int GetGoldRefreshRemainingTimes(int refreshTimes)
    {
        int vipLevel = App.ProxyMgr.VIPProxy.VIPLevel(App.ProxyMgr.PlayerProxy.player.vipExperience);
        if (vipLevel == 0)
        {
            if (GDSKit.parameter.HasInstance("vip0_player_mystery_shop_gold_refresh_times")) //动态数据检索
            {
                string value = GDSKit.parameter.GetInstance("vip0_player_mystery_shop_gold_refresh_times").parameter_value;
                // Convert.ToInt32 throws if the stored string is not a number.
                int numTimes = Convert.ToInt32(value);
                if (numTimes < refreshTimes) return 0;
                else return numTimes - refreshTimes;
            }
            else
            {
                return 0;
            }
        }
        int vipfreerefreshTimes = GDSKit.vip.GetInstance(vipLevel).mystery_shop_refresh_time;
        if (vipfreerefreshTimes < refreshTimes) return 0;
        return vipfreerefreshTimes - refreshTimes;
    }

    /// <summary>
    /// Price from the mystery_shop_refresh row for the next refresh (used + 1). It returns 0 when
    /// that row is absent, for example past the last configured tier.
    /// </summary>
    int GetGoldRefreshCost(int refreshTimes)
    {
        GDSKit.mystery_shop_refresh item = GDSKit.mystery_shop_refresh.GetInstance(refreshTimes + 1);
        if (item != null) return item.refresh_price;
        return 0;
    }

    /// <summary>
    /// True only when gold refreshes remain and a price row exists for the next one. Without the
    /// second check, GetGoldRefreshCost would show a price of 0.
    /// </summary>
    bool CanRefreshByGold()
    {
        if (goldRefreshRemainingTimes <= 0)
        {
            return false;
        }
        if (!GDSKit.mystery_shop_refresh.HasInstance(goldRefreshedTimes + 1))
        {
            return false;
        }
        return true;
    }

    #endregion

    /// <summary>
    /// Drops the references to queued cells.
    /// </summary>
    void OnDestory()
    {
        objectPool.Clear();
    }

}
