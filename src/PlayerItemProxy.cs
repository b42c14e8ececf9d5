/*
 * Keeps the client copy of the player's item counts, the mystery shop list and the alliance shop
 * buy record, replacing each one when its server response arrives and announcing the change
 * through the event manager. DoInit must run first: it creates the item dictionary, registers the
 * socket handlers and subscribes to the new-day event, and DoDestroy undoes both registrations.
 * Request methods send protos through SocketMgr and do not touch stored state; only the OnRp
 * handlers overwrite it. Optional chest contents from the server are turned into local GDS item,
 * item_droplist and chest rows so other code can look them up like configured data.
 */
using System;
using System.Collections.Generic;
using EventKit;
using GDSKit;
using proto_structs;


public class PlayerItemProxy : Proxy , IEventListener
{
    public const uint SweepReelCostOneTimes = 1; //单次扫荡卷消耗
    public const string SweepReelItemName = "sweep_ticket"; // 扫荡卷物品名

    /// <summary>
    /// Maps item name to quantity; it is rebuilt completely on every item list response.
    /// </summary>
    private Dictionary<string, int> _items_dict;           // 玩家的物品列表
    private proto_structs.RpBlackMarketList blackMarketList;    // 玩家的神秘商人物品列表
    private proto_structs.RpAllianceWareBuyTimes allianceWareBuyTimes; //玩家联盟商人数据
    /// <summary>
    /// Set once CanMisteryShopFree has sent its request, so repeated checks before a reply arrives
    /// send only one request.
    /// </summary>
    private bool hasRequestBlackMarketList = false;
    public const string SKILL_BOOK_ID = "skill_book";
    /// <summary>
    /// Defaults to 21600 seconds (six hours); DoInit replaces it with the config parameter when one
    /// exists.
    /// </summary>
    public ulong BlackMarketRefreshInterval = 21600;      // 神秘商人的刷新间距。单位秒。
    /// <summary>
    /// -1 means the unlock level has not been read from config yet; see GetMisteryShopUnlockLevel.
    /// </summary>
    private int _trade_unlock_level = -1;
	
    public PlayerItemProxy()
    {

    }


    public override void DoInit()
    {
        _items_dict = new Dictionary<string, int>();
        RegisterNetworkHandlers();
        App.EventMgr.Register(EventId.OnEnterNewDay, this);

        if(GDSKit.parameter.HasInstance("mystery_shop_free_refresh_interval"))
        {
            //神秘商店 自动刷新时间
            string i = GDSKit.parameter.GetInstance("mystery_shop_free_refresh_interval").parameter_value;
            // Convert.ToUInt64 throws if the configured value is not a non-negative integer.
            BlackMarketRefreshInterval = Convert.ToUInt64(i);
        }
    }

    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
        App.EventMgr.Remove(EventId.OnEnterNewDay, this);
    }

    public virtual void OnEvent(EventId eventId, System.Object param)
    {
        if (eventId == EventId.OnEnterNewDay)
        {
            // The event parameter is the id of the reset module that fired. Only the black market
            // reset refreshes both shops.
            int lastTriggerModuleId = (int)param;
            if (lastTriggerModuleId == (int)DateTimeEventSender.ResetModuleId.BlackMarket)
            {
                CheckBlackMarkUpdate();
                CheckAllianceShopUpdate();
            }
        }
    }

    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(common.ResponseId.PLAYER_ITEM_LIST, OnRpPlayerItemlList);
        // Get, buy and refresh replies share one handler, which stores whatever list the reply
        // carries.
        App.SocketMgr.AddListener(common.ResponseId.BLACKMARKET_GET_ITEMS, OnRpBlackMarketItems);
        App.SocketMgr.AddListener(common.ResponseId.BLACKMARKET_BUY_ITEMS, OnRpBlackMarketItems);
        App.SocketMgr.AddListener(common.ResponseId.BLACKMARKET_REFRESH_ITEMS, OnRpBlackMarketItems);
        App.SocketMgr.AddListener(common.ResponseId.ALLIANCE_WARE_BUY_TIMES, OnRpAllianceShopItems);
        App.SocketMgr.AddListener(common.ResponseId.USE_ITEM_DRAW_CHEST, OnRpUseChestItem);
        App.SocketMgr.AddListener(common.ResponseId.USE_ITEM_GIFT_ITEM, OnRpUseGiftItem);
        App.SocketMgr.AddListener(common.ResponseId.OPT_CHEST_LIST, OnRpOptChestList);
    }

    public void UnRegisterNetworkHandlers()
    {
        // Uses the same method groups as RegisterNetworkHandlers so each listener added there is
        // removed here.
        App.SocketMgr.RmListener(common.ResponseId.PLAYER_ITEM_LIST, OnRpPlayerItemlList);
        App.SocketMgr.RmListener(common.ResponseId.BLACKMARKET_GET_ITEMS, OnRpBlackMarketItems);
        App.SocketMgr.RmListener(common.ResponseId.BLACKMARKET_BUY_ITEMS, OnRpBlackMarketItems);
        App.SocketMgr.RmListener(common.ResponseId.BLACKMARKET_REFRESH_ITEMS, OnRpBlackMarketItems);
        App.SocketMgr.RmListener(common.ResponseId.ALLIANCE_WARE_BUY_TIMES, OnRpAllianceShopItems);
        App.SocketMgr.RmListener(common.ResponseId.USE_ITEM_DRAW_CHEST, OnRpUseChestItem);
        App.SocketMgr.RmListener(common.ResponseId.USE_ITEM_GIFT_ITEM, OnRpUseGiftItem);
        App.SocketMgr.RmListener(common.ResponseId.OPT_CHEST_LIST, OnRpOptChestList);
    }


    public Dictionary<string, int> itemsDict
    {
        get
        {
            return _items_dict;
        }
    }
    /// <summary>
    /// get item's quantity   
    /// </summary>
    /// <param name="itemName">item.name field in json</param>
    /// <returns></returns>
    public int GetItemCount(string itemName)
    {
        // A name that is not in the dictionary counts as zero instead of throwing.
        if (itemsDict.ContainsKey(itemName))
        {
            return itemsDict[itemName];
        }
        return 0;
    }

    /// <summary>
    ///  skill book =  skill material
    /// </summary>
    /// <returns></returns>
    public int GetSkillBookCount()
    {
        return GetItemCount(SKILL_BOOK_ID);
    }

    /// <summary>
    /// 使用道具过程中，不允许使用背包以外的任意道具
    /// </summary>
    /// <param name="name"></param>
    /// <param name="qty"></param>
    public void UseItem(string name, uint qty, byte[] args, SocketMgr.SuccessCallback sc = null, SocketMgr.FailCallbak fc = null)
    {
        proto_structs.RqUseItem request = RequestVO.Create<proto_structs.RqUseItem>();
        request.name = name;
        request.args = args;
        request.qty = qty;

        // The success and fail callbacks default to null, so callers that pass none get no
        // completion notice.
        App.SocketMgr.SendProto(common.RequestId.H_USE_ITEM, request.rqData.seqNum, request, true, sc, fc);
    }

    public void BuyAndUseItem(string name, int qty, byte[] args,
    SocketMgr.SuccessCallback sc = null,
    SocketMgr.FailCallbak fc = null)
    {
        // qty must be positive before it is cast to uint for the request.
        Utils.Assert(qty > 0);
        proto_structs.RqUseItem request = RequestVO.Create<proto_structs.RqUseItem>();
        request.name = name;
        request.args = args;
        request.qty = (uint)qty;

        App.SocketMgr.SendProto(common.RequestId.H_BUY_AND_USE_ITEM, request.rqData.seqNum, request,
                                true, sc, fc);
    }

    /// <summary>
    /// BUY_ITEM
    /// </summary>
    /// <param name="name"></param>
    /// <param name="qty"></param>
    public void BuyItem(string name, int qty)
    {
        proto_structs.RqBuyItem request = RequestVO.Create<proto_structs.RqBuyItem>();
        request.name = name;
        request.quantity = qty;

        // On success a toaster shows the item's localized name from the item.<name>.name key and
        // the bought quantity; there is no fail callback.
        App.SocketMgr.SendProto(common.RequestId.H_BUY_ITEM, request.rqData.seqNum, request, true, 
        delegate(){
            var strings = new Dictionary<string, object>();
            strings.Add("item_name", DI18n.T("item."+name+".name"));
            strings.Add("item_quantity", qty);
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.item_buy", strings), -1, false);
        }, null);
    }

    /// <summary>
    /// 服务端 返回 RpPlayerItemList
    /// </summary>
    /// <param name="vo"></param>
    private void OnRpPlayerItemlList(object vo)
    {
        // Clearing first makes each response the whole inventory, so items missing from it read as
        // zero. A name repeated within one response makes Add throw.
        _items_dict.Clear();
        RpPlayerItemList dataList = vo as RpPlayerItemList;
        foreach (PlayerItem item in dataList.itemList)
        {
            _items_dict.Add(item.name, item.quantity);
        }
        // General upgrade flags are recomputed before PlayerItemsUpdated is posted, so listeners
        // of that event see the new flags.
        if (App.ProxyMgr.GeneralProxy != null)
        {
            App.ProxyMgr.GeneralProxy.RefreshGeneralUpgradeFlag();
        }
		App.EventMgr.Post(EventId.PlayerItemsUpdated, null);
    }

    /// <summary>
    /// 获取神秘商店的存储数据
    /// </summary>
    /// <returns></returns>
    public RpBlackMarketList GetBlackMarketList()
    {
        return blackMarketList;
    }

    public void UpdateBlackMarketList(RpBlackMarketList blackMarketList)
    {
        this.blackMarketList = blackMarketList;
    }

    /// <summary>
    /// 获取黑市物品，返回调用RpBlackMarketItems
    /// </summary>
    private void OnRpBlackMarketItems(object vo)
    {
        
        // The stored list and the posted payload are the same response object.
        this.blackMarketList = vo as RpBlackMarketList;
        App.EventMgr.Post(EventId.GetBlackMarketItems, vo);
    }

    /// <summary>
    /// 客户端请求刷新神秘商人，由服务端判断是否需要刷新
    /// </summary>
    public void GetMysteryShopItem(bool showmask = true)
    {
        //有等级限制
        if((long)App.ProxyMgr.PlayerProxy.player.level < GetMisteryShopUnlockLevel())
        {
            // Below the unlock level nothing is sent. The level is int.MaxValue when the shop has
            // no unlock row, so no request is ever sent then.
            return;
        }
        
        RqData requestData = RequestVO.CreateEmpty();
        // Automatic refreshes pass showmask false; player-driven calls use the default true.
        App.SocketMgr.SendProto(common.RequestId.H_GET_BLACKMARKET_ITEMS, requestData.seqNum, requestData, showmask, null, null);
    }

    public void BuyMysteryShopItem(int id, int quantity)
    {
        RqBuyBlackMarketItems requestData = RequestVO.Create<RqBuyBlackMarketItems>();
        requestData.quantity = (uint)quantity;
        requestData.key = id.ToString();
        // On success BuyBlackMarketItems is posted with (id, quantity); the fail callback does
        // nothing. The id goes into the request as a string key.
        App.SocketMgr.SendProto(common.RequestId.H_PUT_BLACKMARKET_BUY_ITEMS, requestData.rqData.seqNum, requestData, true, delegate()
        {
            App.EventMgr.Post(EventId.BuyBlackMarketItems, new Tupple<int,int>(id,quantity));
        }, delegate()
        {

        });
    }

    /// <summary>
    /// 自动更新神秘商店
    /// </summary>
    public void CheckBlackMarkUpdate()
    {
        // The silent refresh needs a loaded player at level 10 or higher; GetMysteryShopItem then
        // also applies the configured unlock level.
        if (App.ProxyMgr.PlayerProxy.player == null || App.ProxyMgr.PlayerProxy.player.level < 10)
        {
            return;
        }
        GetMysteryShopItem(false);
    }

    /// <summary>
    /// 联盟商店数据获取
    /// </summary>
    /// <returns></returns>
    public RpAllianceWareBuyTimes GetAllianceWareBuyTimes()
    {
        return allianceWareBuyTimes;
    }



    public void RequestAllianceShopItems(bool forceGet = false, bool showMask = true)
    {
        RqData rqData = RequestVO.CreateEmpty();
        // Sends an empty request; the reply is stored by OnRpAllianceShopItems.
        App.SocketMgr.SendProto(common.RequestId.H_GET_ALLIANCE_WARE_BUY_TIMES, rqData.seqNum, rqData, showMask, null, null);
    }

    /// <summary>
    /// 联盟商店数据返回，返回调用RpAllianceWareBuyTimes
    /// </summary>
    /// <param name="vo"></param>
    private void OnRpAllianceShopItems(object vo)
    {
        allianceWareBuyTimes = vo as RpAllianceWareBuyTimes;
        App.EventMgr.Post(EventId.AllianceShopItemUpdated, allianceWareBuyTimes);
    }


    public void BuyAllianceShopItem(int id, int quantity)
    {
        RqBuyAllianceWare requestData = RequestVO.Create<RqBuyAllianceWare>();
        requestData.id = id;
        requestData.quantity = quantity;
        // Sends without callbacks; the stored buy times change only when an
        // ALLIANCE_WARE_BUY_TIMES response reaches OnRpAllianceShopItems.
        App.SocketMgr.SendProto(common.RequestId.H_PUT_BUY_ALLIANCE_WARE, requestData.rqData.seqNum, requestData, true, null, null);
    }
  

    /// <summary>
    /// 自动更新联盟道具商店
    /// </summary>
    public void CheckAllianceShopUpdate()
    {
        // Players without an alliance are skipped; otherwise the request is sent without the mask.
        if (!App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            return;
        }
        RequestAllianceShopItems(true, false);
    }

    private void OnRpUseChestItem(object vo)
    {
        OnGetRewardList(vo as RpRewardList);

    }
    private void OnRpUseGiftItem(object vo)
    {
        OnGetRewardList(vo as RpRewardList);
    }

    private void OnGetRewardList(RpRewardList rewardList)
    {
        // A chest-use effect toaster is shown first, then a reward toaster listing every reward
        // with its count below the icon.
        EffectToaster.EffectToasterInfo itemToWarn = new EffectToaster.EffectToasterInfo();
        itemToWarn.effectType = EffectToaster.EffectToasterType.UseChestItem;
        App.GUIMgr.ShowToaster(itemToWarn, false);

        MailRewardToaster.MailAttachmentToasterInfo info = new MailRewardToaster.MailAttachmentToasterInfo();
        info.title = DI18n.T("toaster.chest_reward_collected");
        info.dropVOs = new List<DropItemVO>();
        for (int i = 0; i < rewardList.rewards.Count; i++)
        {
            DropItemVO dropItemVo = DropItemVO.CreatDropItemVO(rewardList.rewards[i], DropItemVO.DropStyle.CountBelowIcon, true, false);
            info.dropVOs.Add(dropItemVo);
        }
        App.GUIMgr.ShowToaster(info, false);
    }

    /// <summary>
    /// 返回添加物品道具中可选宝箱所对应的物品列表
    /// </summary>
    /// <param name="vo"></param>
    private void OnRpOptChestList(object vo)
    {
        proto_structs.RpOptChestList data = vo as RpOptChestList;

        // Each chest in the reply is registered into the local tables in order.
        for (int i = 0; i < data.list.Count; i++)
        {
            OptChest optChest = data.list[i];

            ParseOptChest(optChest);
        }
    }


    /// <summary>
    /// 根据获取的爆出列表物品解析为GDS中的物品
    /// </summary>
    /// <param name="optChest"></param>
    private void ParseOptChest(OptChest optChest)
    {
        // 先生成物品
        item local_item = new item();
        // The generated row gets order 999 and both usable flags set to 1; parameter_1 is set
        // below to the id of the content table built for it.
        local_item.item_name = optChest.name;
        local_item.item_icon = optChest.icon;
        local_item.item_quality = optChest.quality;
        local_item.item_order = 999;
        local_item.item_sort = optChest.itemSort;
        local_item.item_type = (int)optChest.itemType;
        local_item.is_usable = 1;
        local_item.is_usable_all = 1;
        item.AddInstance(local_item);


        //不同类型生成表
        if (optChest.itemType == PlayerItemType.ITEM_TYPE_DRAW_CHEST)
        {
            item_droplist list = new item_droplist();
            //列表ID取现有最大值加一
            int newID = 0;
            // Find is used only to visit every row: the predicate always returns false while it
            // tracks the largest drop_id. With ids 3, 7 and 12 the new id is 13; with no rows it
            // is 1.
            item_droplist.Find((obj)=> {
                if (obj.drop_id > newID)
                {
                    newID = obj.drop_id;
                }
                return false;
            });
            list.drop_id = newID + 1;
            local_item.parameter_1 = list.drop_id;

            // 100%概率
            list.drop_probability = 10000;
            // One content entry per server item, keeping name, type, quantity and weight in the
            // server's order.
            list.drop_content = new item_droplist.composed_drop_content[optChest.itemList.Count];
            for (int i = 0; i < list.drop_content.Length; i++)
            {
                item_droplist.composed_drop_content content = new item_droplist.composed_drop_content();
                OptChestItem item = optChest.itemList[i];
                content.drop_name = item.name;
                content.drop_type = (int)item.itemType;
                content.drop_quantity = item.num;
                content.drop_weight = item.weight;
                list.drop_content[i] = content;
            }
            item_droplist.AddInstance(list);

        }
        else if (optChest.itemType == PlayerItemType.ITEM_TYPE_GIFT_ITEM)
        {
            // Gift items get a chest table instead of a droplist, with name, type and quantity but
            // no weight. Other item types get only the item row.
            chest list = new chest();
            //列表ID取现有最大值加一
            int newID = 0;
            // Same max-plus-one scan as above, over chest_content_id.
            chest.Find((obj) => {
                if (obj.chest_content_id > newID)
                {
                    newID = obj.chest_content_id;
                }
                return false;
            });
            list.chest_content_id = newID + 1;
            local_item.parameter_1 = list.chest_content_id;

            list.chest_content = new chest.composed_chest_content[optChest.itemList.Count];
            for (int i = 0; i < list.chest_content.Length; i++)
            {
                chest.composed_chest_content content = new chest.composed_chest_content();
                OptChestItem item = optChest.itemList[i];
                content.content_name = item.name;
                content.content_type = (int)item.itemType;
                content.content_quantity = item.num;
                list.chest_content[i] = content;
            }
            chest.AddInstance(list);
        }
    }

    private int GetMisteryShopUnlockLevel()
    {
        // The level is looked up once and cached. A missing mystery_shop row maps to int.MaxValue,
        // so level checks keep the shop locked.
        if (_trade_unlock_level == -1)
        {
            if (function_unlock.HasInstance("mystery_shop"))
            {
                int level = function_unlock.GetInstance("mystery_shop").player_level;
                _trade_unlock_level = level;
            }
            else
            {
                _trade_unlock_level = int.MaxValue;
            }
        }
        return _trade_unlock_level;
    }

    public bool CanMisteryShopFree()
    {
        int level = (int)App.ProxyMgr.PlayerProxy.player.level;
        if (level < GetMisteryShopUnlockLevel())
        {
            return false;
        }

        // With no list yet, the first call sends one silent request and every call returns false
        // until a list arrives.
        if (blackMarketList == null)
        {
            if (!hasRequestBlackMarketList)
            {
                GetMysteryShopItem(false);
                hasRequestBlackMarketList = true;
            }
            return false;
        }

        // Elapsed seconds since the last refresh. Example: interval 21600, server time 100000 and
        // last refresh 80000 give 20000, which returns false; at 101600 it returns true.
        ulong lastSecond = App.ProxyMgr.ApplicationProxy.CurrentServerTime - (ulong)blackMarketList.lastRefreshTime;
        if (BlackMarketRefreshInterval > lastSecond)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 每日刷新次数
    /// </summary>
    private int blackMarketFreeRefreshTime_ = 10;
    public int BlackMarketFreeRefreshTimes
    {
        get
        {
            // Read again from config on every get; the value stays 10 when the parameter is
            // absent.
            if (GDSKit.parameter.HasInstance("mystery_shop_free_refresh_times"))
            {

                string i = GDSKit.parameter.GetInstance("mystery_shop_free_refresh_times").parameter_value;
                blackMarketFreeRefreshTime_ = Convert.ToInt32(i);
            }
           
            return blackMarketFreeRefreshTime_;
        }
    }

    /// <summary>
    /// 金币刷新次数
    /// </summary>
    private int blackMarketGoldRefreshTime_ = 10;
    public int BlackMarketGoldRefreshTimes
    {
        get
        {
            // Same pattern as the free refresh count, using the vip0 gold refresh parameter.
            if (GDSKit.parameter.HasInstance("vip0_player_mystery_shop_gold_refresh_times"))
            {

                string i = GDSKit.parameter.GetInstance("vip0_player_mystery_shop_gold_refresh_times").parameter_value;
                blackMarketGoldRefreshTime_ = Convert.ToInt32(i);
            }
            return blackMarketGoldRefreshTime_;
        }
    }
    

}
