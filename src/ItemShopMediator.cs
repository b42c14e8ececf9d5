/*
 * Runs the item shop screen: it picks a starting tab (store, inventory or alliance shop) from the
 * open parameters, builds that tab's filter list, and rebuilds the item list whenever a filter is
 * clicked. Store items come from the GDSKit shop table, inventory items from the player's item
 * dictionary, and both are sorted by item_order. The buy and use buttons go through a confirm or
 * operation dialog, or straight to an ItemUseFunc helper chosen by item type. Game events refresh
 * the list, the alliance shop grid or the lock state while the view is open.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using proto_structs;


public class ItemShopMediator : Mediator<ItemShopView>
{
    /// <summary>
    /// The current tab. OnFilterTypeSelected also uses it as an index into View.subViews, so the
    /// enum values must match the order of the sub-views.
    /// </summary>
    private ItemFilterType mFilterType;         //记录当前选中的类型
    private List<ItemFilterVO> mFilters;        //当前类型对应的过滤器
    /// <summary>
    /// Set only by OnFilterClicked. RefreshItemList ignores it while its filterType differs from
    /// mFilterType, so a filter left over from the other tab never fills the list.
    /// </summary>
    private ItemFilterVO mCurFilter;            //当前选中过滤器
    private List<ItemVO> mItems;                //当前显示的Items

    /// <summary>
    /// Built lazily on first use and then reused for every later switch to the same tab while this
    /// mediator lives.
    /// </summary>
    private List<ItemFilterVO> mStoreFilters;
    private List<ItemFilterVO> mIntentoryFilters;

    #region implements OverrideMethods

    public override void OnRegister()
    {
        base.OnRegister();
        
        // Registers the tutorial triggers once at registration; OnOpen registers them again after
        // the event-menu animation ends and after the tutorial system initialises.
        AddFteTrigger(null);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.PlayerItemsUpdated, OnPlayerItemsUpdated);
        AddListener(EventId.AllianceShopItemUpdated, OnAllianceItemsUpdated);
        AddListener(EventId.PlayerUpdate, OnPlayerInfoChange);
        AddListener(EventId.AllianceInfoReceived, OnAllianceInfoChange);
        AddListener(EventId.ItemShopViewSwitchFilter, SwitchFilter);
		AddListener( EventId.GeneralFragmentUpdated, OnPlayerGeneralFragmentChange );
		AddListener( EventId.EquipmentFragmentListUpdated, OnFragmentListUpdated );

        AddListener(EventId.EventMenuEndAnimation, AddFteTrigger);
		
		AddListener(EventId.FTEInited, AddFteTrigger);
		
        // The view callbacks are assigned again on every open, so each handler stays bound to this
        // mediator.
        View.hdlBtnFilterTypeSelected = OnFilterTypeSelected;
        View.itemFilterView.hdlFilterClicked = OnFilterClicked;
        View.itemListView.hdlBtnBuyClicked = OnBtnBuyClicked;
        View.itemListView.hdlBtnUseClicked = OnBtnUseClicked;
        

        // The tab comes from index 1 when the array has 2 or 3 entries and from index 3 when it
        // has more; a shorter array keeps Store. For example, {x, 1} selects (ItemFilterType)1.
        // The entry must be a boxed int, because it is unboxed with (int).
        object[] paramCopy = param as object[];
        ItemFilterType selectType = ItemFilterType.Store;
        if (paramCopy.Length >= 2 && paramCopy.Length <= 3)
        {
            if (paramCopy[1] != null)
            {
                selectType = (ItemFilterType)((int)paramCopy[1]);
            }
        }
        else if (paramCopy.Length > 3)
        {
            if( paramCopy[3] != null )
            {
                selectType = (ItemFilterType)((int)paramCopy[3]);
            }
        }

        // Sub-views are set up before the filter view is given data and before the tab selection
        // is shown.
        View.InitSubView();
        //默认显示商店的第一个分类
        SetFilterAndRefresh(selectType);
        View.SetSelectFilter(selectType);

		// The first-pay dialog is closed only while it is open and the Inventory tutorial has not
		// yet been recorded as triggered.
		if(App.GUIMgr.GetDialog(GUIDialogId.FirstPayDialog) != null && !App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(TriggerFTE.Inventory.ToString()))
		{
			App.GUIMgr.CloseDialog(GUIDialogId.FirstPayDialog, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
		}

        //如果不是FTE才需要检查新手引导启动条件
        if (!AppEnv.IsTriggerFTE)
            FTETriggerCondition.CheckForTriggerFTE(TriggerFTE.Inventory);
    }
    #endregion

    #region PrivateMethods

    /// <summary>
    /// 刷新当前显示的所有Items
    /// </summary>
    private void RefreshItemList(bool resetPosition = false)
    {
        // Without a matching filter nothing is rebuilt, and the previous mItems stay on screen.
        if (mCurFilter != null && mCurFilter.filterType == mFilterType)
        {
            mItems = GetItemsList(mCurFilter);
            View.itemListView.SetData(mItems, mFilterType);
            if (resetPosition)
            {
                // Only a user filter click resets the scroll position; event-driven refreshes keep
                // it.
                View.itemListView.listView.ResetPosition();
            }
        }
    }

    /// <summary>
    /// 商店道具过滤器
    /// </summary>
    /// <returns></returns>
    private List<ItemFilterVO> GetCommonFilters(ItemFilterType filterType)
    {
        List<ItemFilterVO> re = new List<ItemFilterVO>();
        // Creates one filter per ItemSort value, in the ascending value order returned by
        // Enum.GetValues.
        foreach (ItemSort sort in Enum.GetValues(typeof(ItemSort)))
        {
            re.Add(new ItemFilterVO(filterType, sort));
        }

        return re;
    }

    private List<ItemFilterVO> GetStoreFilters()
    {
        if (mStoreFilters == null)
        {
            // The store list starts with an extra hot filter whose sort is general, followed by
            // one filter per sort. The general sort therefore appears twice, once as hot and once
            // as plain.
            mStoreFilters = new List<ItemFilterVO>();
            //添加热卖
            ItemFilterVO hotFilter = new ItemFilterVO(ItemFilterType.Store, ItemSort.general);
            hotFilter.isHot = true;
            mStoreFilters.Add(hotFilter);

            mStoreFilters.AddRange(GetCommonFilters(ItemFilterType.Store));
        }
        return mStoreFilters;
    }


    private List<ItemFilterVO> GetInventoryFilters()
    {
        if (mIntentoryFilters == null)
        {
            mIntentoryFilters = new List<ItemFilterVO>();

            //commonFilters中第二项是"通用"
            List<ItemFilterVO> commonFilters = GetCommonFilters(ItemFilterType.Inventory);
            // Moves the second sort to the front. For example, sorts A, B, C become B, A, C. This
            // needs at least two ItemSort values.
            ItemFilterVO generalFilter = commonFilters[1];
            commonFilters.RemoveAt(1);
            //把"通用" 放在第一位
            commonFilters.Insert(0, generalFilter);

            mIntentoryFilters.AddRange(commonFilters);
        }
        return mIntentoryFilters;
    }

    private List<ItemFilterVO> GetFilters(ItemFilterType filterType)
    {
        // Any type other than Inventory gets the store filters, although SetFilterAndRefresh only
        // calls this for Inventory or Store.
        if (filterType == ItemFilterType.Inventory)
        {
            return GetInventoryFilters();
        }

        return GetStoreFilters();

    }

    private List<ItemVO> GetInventoryItems(ItemSort itemSort)
    {
        List<ItemVO> re = new List<ItemVO>();
        // Owned items are matched by their item_sort, and entries with a count of zero or less are
        // skipped.
        foreach (KeyValuePair<string,int> itemEntry in App.ProxyMgr.PlayerItemProxy.itemsDict)
        {
            string itemName = itemEntry.Key;
            int cnt = itemEntry.Value;
            GDSKit.item gdsItem = GDSKit.item.GetInstance(itemName);

            if (gdsItem.item_sort == (int)itemSort && cnt > 0)
            {
                ItemVO itemVO = new ItemVO();
                itemVO.item = gdsItem;
                itemVO.shop = null;
                itemVO.ownCnt = cnt;
                re.Add(itemVO);
            }
        }
        return re;
    }

    private List<ItemVO> GetStoreItems(ItemSort itemSort)
    {
        List<ItemVO> re = new List<ItemVO>();
        // Items are collected as a side effect inside the predicate; Find's own return value is
        // not used.
        GDSKit.shop.Find(obj =>
        {
            GDSKit.item gdsItem = GDSKit.item.GetInstance(obj.item_name);
            if (gdsItem.item_sort == (int)itemSort)
            {
                ItemVO itemVO = new ItemVO();
                itemVO.item = gdsItem;
                itemVO.shop = obj;
                // The owned count may be zero, because store entries are listed whether or not the
                // player holds any.
                itemVO.ownCnt = App.ProxyMgr.PlayerItemProxy.GetItemCount(gdsItem.item_name);
                re.Add(itemVO);
                return true;
            }

            return false;
        });

        return re;
    }

    /// <summary>
    /// 获取商店热销物品
    /// </summary>
    /// <returns></returns>
    private List<ItemVO> GetStoreHotItems()
    {
        List<ItemVO> re = new List<ItemVO>();
        GDSKit.shop.Find(obj =>
        {
            // Any nonzero is_hot flag qualifies, whatever the item's sort.
            if (obj.is_hot != 0)
            {
                ItemVO itemVO = new ItemVO();
                itemVO.item = GDSKit.item.GetInstance(obj.item_name);
                itemVO.shop = obj;
                itemVO.ownCnt = App.ProxyMgr.PlayerItemProxy.GetItemCount(obj.item_name);
                re.Add(itemVO);
                return true;
            }
            return false;
        });

        return re;
    }


    private List<ItemVO> GetItemsList(ItemFilterVO filter)
    {
        List<ItemVO> re = null;

        // A null filter gives an empty list. A filter type that is neither Inventory nor Store
        // leaves re null, and null is returned.
        if (filter == null)
            return new List<ItemVO>();

        if (filter.filterType == ItemFilterType.Inventory)
        {
            re = GetInventoryItems(filter.item_sort);
        }
        else if (filter.filterType == ItemFilterType.Store)
        {
            if (filter.isHot)
            {
                re = GetStoreHotItems();
            }
            else
            {
                re = GetStoreItems(filter.item_sort);
            }
        }

        // Sorts by item_order in ascending order. List.Sort is not stable, so items with equal
        // order may change places between refreshes.
        if( re != null && re.Count > 1 )
        {
            re.Sort( ( x, y ) => 
            {
                return x.item.item_order.CompareTo( y.item.item_order );
            } );
        }

        return re;

    }

    private void SetFilterAndRefresh(ItemFilterType filterType)
    {
        // Other tabs, such as the alliance shop, have no filter column, so mFilterType is left
        // unchanged for them.
        if (filterType != ItemFilterType.Inventory && filterType != ItemFilterType.Store)
            return;

        mFilterType = filterType;
        mFilters = GetFilters(filterType);
        View.itemFilterView.SetData(mFilters);
        // Selects the first filter: hot for Store, the moved-up sort for Inventory.
        View.itemFilterView.SetSelectIndex(0);
    }

    #endregion


    #region HandlerMthods

    private void OnFilterTypeSelected(ItemFilterType selectType)
    {
        // Re-selecting the current tab does nothing, so its filter selection and scroll position
        // are kept.
        if (mFilterType == selectType)
            return;

        // Stored before the type check, so the alliance shop tab also becomes current even though
        // SetFilterAndRefresh skips it.
        mFilterType = selectType;
        //Left columns update

        if (mFilterType == ItemFilterType.Inventory || mFilterType == ItemFilterType.Store)
        {
            SetFilterAndRefresh(mFilterType);
        }

        //ShowView
        foreach (GameObject go in View.subViews)
        {
            go.SetActive(false);
        }
        // Hides every sub-view, then shows the one whose index equals the enum value.
        View.subViews[(int)mFilterType].SetActive(true);

        if (selectType == ItemFilterType.AllianceShop)
        {
            // A null result means the alliance shop data is not loaded yet. The view shows a
            // loading state and sends a request. OnAllianceItemsUpdated builds the grid when an
            // AllianceShopItemUpdated event arrives.
            RpAllianceWareBuyTimes rp = App.ProxyMgr.PlayerItemProxy.GetAllianceWareBuyTimes();
            if (rp == null)
            {
                View.ShowAllianceShopLoading();
                App.ProxyMgr.PlayerItemProxy.RequestAllianceShopItems( true, false );
            }
            else
            {
                View.InitAllianceShoptGridView(rp);
            }
        }
    }

    private void OnFilterClicked(ItemFilterVO filter)
    {
        mCurFilter = filter;
        RefreshItemList(true);
    }


    private void OnBtnBuyClicked(ItemVO itemVO)
    {
        // Compares the player's gold with the discounted price before the purchase dialog opens.
        // The shop entry exists only on store items, since inventory items have shop set to null.
        if (App.ProxyMgr.PlayerProxy.player.gold >= (ulong)itemVO.shop.off_price)
        {
            ItemOperationVO inputVO = new ItemOperationVO();
            inputVO.opType = ItemOperationType.Buy;
            inputVO.PriceType = ItemPriceType.Gold;
            inputVO.Item = itemVO;
            App.GUIMgr.OpenDialog(GUIDialogId.ItemOperation, inputVO);
        }
        else
        {
            App.GUIMgr.OpenGoldNotEnough();
        }
    }

    private void OnBtnUseClicked(ItemVO itemVO)
    {
        // The quantity dialog opens only for items marked usable in bulk and owned more than once.
        // A single copy, or an item not usable in bulk, goes through the per-type switch below,
        // which uses one item.
        if(itemVO.item.is_usable_all > 0 && itemVO.ownCnt > 1)
        {
            ItemOperationVO inputVO = new ItemOperationVO();
            inputVO.opType = ItemOperationType.Use;
            inputVO.Item = itemVO;
            switch (itemVO.item.item_type)
            {
                case (int)ItemType.LuckyStone:
                    // The tip values the sale at parameter_1 times the chosen count. For example,
                    // parameter_1 50 and count 3 show 150.
                    inputVO.UseTipHandler = (itemName,itemCount,needCount) => 
                    {
                        string tip = string.Empty;
                        GDSKit.item item = GDSKit.item.GetInstance(itemName);
                        Dictionary<string, object> Polygon = new Dictionary<string, object>();
                        Polygon.Add("value", "[F0C067]" + (item.parameter_1 * itemCount).ToString());

                        tip = "[B4B596]" + DI18n.T("dialog.lucky_stone.sell", Polygon) + "[-]";
                        return tip;
                    };

                    inputVO.OperationBtnName = DI18n.T("button.sell");
                    break;
                case (int)ItemType.DefenseItem:
                    // The dialog receives the number of defence items the city reports as needed.
                    inputVO.NeedCount = App.ProxyMgr.CityProxy.GetCityDefenseItemNeedCount(itemVO);
                    break;
                default:
                    break;
            }
            
            App.GUIMgr.OpenDialog(GUIDialogId.ItemOperation, inputVO);
        }
        else
        {
            switch (itemVO.item.item_type)
            {
                case (int)ItemType.RelocateCityItem:
                    ItemUseFunc.DoRandomRelocateCity(delegate()
                                        {
                                            if (this != null)
                                                App.GUIMgr.MainChrome.CloseEventMenu();
                                        });
                    break;
                case (int)ItemType.RelocateAlliance:
                    ItemUseFunc.DoBeginAllianceMoveCity(delegate()
                                        {
                                            if (this != null)
                                                App.GUIMgr.MainChrome.CloseEventMenu();
                                        });
                    break;
                case (int)ItemType.DefenseItem:
                    ItemUseFunc.DoUseDefenseItem(itemVO.item.item_name);
                    break;
                case (int)ItemType.ResoureItem:
                    ItemUseFunc.UseResourceItem(itemVO.item, 1);
                    break;
                case (int)ItemType.GeneralExp:
                    ItemUseFunc.UseGeneralExpItem(itemVO.item, 1);
                    break;
                case (int)ItemType.GeneralGrowthPoint:
                    ItemUseFunc.UseGeneralGrowthPointItem(itemVO.item, 1);
                    break;
                case (int)ItemType.Chest:
                case (int)ItemType.GiftChest:
                    ItemUseFunc.UseChestAndGiftItem(itemVO.item, 1);
                    break;
                case (int)ItemType.Treasure:
                    ItemUseFunc.UseTreasureItem(itemVO.item.item_name, 1);
                    break;
				case (int)ItemType.Fateful:
					ItemUseFunc.UseGloryItem(itemVO.item,1,false);
                    break;
                case (int)ItemType.Kart:
                    //骏马飞驰游戏道具广播
                    App.EventMgr.PostLuaEvent("horseRaceLampItemUseShow", itemVO.item.item_name);
                    break;
                case (int)ItemType.LuckyStone:
                    {
                        // The toast reports count times parameter_1. Since count is 1, that is the
                        // single stone's price.
                        SocketMgr.SuccessCallback sCB = () =>
                        {
                            string itemName = itemVO.item.item_name;
                            uint count = 1;
                            int price = itemVO.item.parameter_1;

                            Dictionary<string, object> Polygon = new Dictionary<string, object>();
                            Polygon.Add("number", count);
                            Polygon.Add("item_name", DI18n.T("item." + itemName + ".name"));
                            Polygon.Add("value", count * price);
                            App.GUIMgr.ShowTextToaster(DI18n.T("popup.lucky_stone.sell.ok", Polygon), -1f, false);
                        };
                        // Stones of quality 4 or higher ask for confirmation before being sold;
                        // lower-quality stones sell straight away.
                        if (itemVO.item.item_quality >= 4)
						{
							App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, new Tupple<string,string,Action>(DI18n.T("popup.lucky_stone.sell.attention"), DI18n.T("button.confirm"),()=>
							{
								ItemUseFunc.UseluckyStone(itemVO.item.item_name, 1, sCB);
							}));
						}
						else
						{
							ItemUseFunc.UseluckyStone(itemVO.item.item_name, 1, sCB);
						}
                    }
                    break;
                case (int)ItemType.Buff:
                    ItemUseFunc.UseBuffItem(itemVO.item, 1);
                    break;
                case (int)ItemType.Troop:
                    {
                        // Troops owned plus troops in training, checked against capacity. For
                        // example, 900 now with 200 added and a capacity of 1000 gives 1100, so
                        // the limit toast is shown and no item is used.
                        ulong nowTroopCount = App.ProxyMgr.TroopProxy.OwnedAllTroopCount + Convert.ToUInt64(App.ProxyMgr.JobProxy.TrainingTroopNumber);
                        ulong maxTroopCount = App.ProxyMgr.TroopProxy.TroopCapacity;

                        //增加的兵力 = 单个物品增加兵数 * 数量
                        ulong addTroopCount = (ulong)itemVO.item.parameter_2;

                        if(nowTroopCount + addTroopCount > maxTroopCount)
                        {
                            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.troop_limit"), -1, false);
                        }
                        else
                        {
                            ItemUseFunc.UseTroopItem(itemVO.item, 1);
                        }
                    }
                    break;
                case (int)ItemType.Skin:
                    {
                        // If the player already owns the skin that parameter_1 refers to, a double
                        // confirmation warns before the ticket is spent.
                        if(App.ProxyMgr.CityProxy.IsOwnCastleSkin(itemVO.item.parameter_1))
                        {
                            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.skin.use_ticket_superfluous"), () =>
                            {
                                ItemUseFunc.UseSkinItem(itemVO.item, 1, false);
                            }), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
                        }
                        else
                        {
                            ItemUseFunc.UseSkinItem(itemVO.item, 1, false);
                        }
                    }
                    break;
                default:
                    // Item types without a handler are only logged, and nothing is used.
                    Debug.LogError("I don't konw how to use this item : " + itemVO.item.item_type);
                    break;
            }
        }
    }

    #endregion

    #region Events

    private void OnPlayerItemsUpdated(object param)
    {
        // The list refreshes without resetting the scroll. It changes only if a filter for the
        // current tab is selected.
        RefreshItemList();
        if (mFilterType == ItemFilterType.AllianceShop)
        {
            View.RefreshAllianceShopItems();
        }
    }

    private void OnPlayerGeneralFragmentChange( object param )
    {
        // Fragment changes affect only the alliance shop grid, so the item list is not rebuilt
        // here.
        if( mFilterType == ItemFilterType.AllianceShop )
        {
            View.RefreshAllianceShopItems();
        }
    }

    private void OnFragmentListUpdated( object param )
    {
        RefreshItemList();
        if( mFilterType == ItemFilterType.AllianceShop )
        {
            View.RefreshAllianceShopItems();
        }
    }

    private void OnAllianceItemsUpdated(object param)
    {
        // If the parameter is not an RpAllianceWareBuyTimes, the view receives null.
        View.InitAllianceShoptGridView(param as RpAllianceWareBuyTimes);
    }
	
    private void OnPlayerInfoChange(object param) 
    {
        View.SetlockState();
    }

    private void OnAllianceInfoChange(object param)
    {
        View.SetlockState();
    }

    /// <summary>
    /// Driven by the ItemShopViewSwitchFilter event, which carries a boxed int. Unlike
    /// OnFilterTypeSelected, it does not toggle sub-views itself. For the alliance shop,
    /// SetFilterAndRefresh returns early, so only the view's tab selection changes.
    /// </summary>
    private void SwitchFilter(object filter)
    {
        if (filter == null)
            return;

        ItemFilterType selectType = (ItemFilterType)((int)filter);
        if (selectType == mFilterType)
            return;

        SetFilterAndRefresh(selectType);
        View.SetSelectFilter(selectType);
    }
    #endregion

    #region other

    private void AddFteTrigger(object obj)
    {
        // Registers the inventory button and the fourth type-menu toggle as tutorial trigger
        // targets; this runs at registration and again on the two tutorial-related events.
        FTEMask.AddTrigger("InventoryButton", View.btnInventory.gameObject);
        FTEMask.AddTrigger("eventMenuMistoryShop", View.typeMenus[3].toggle.gameObject);
    }

    #endregion
}
