/*
 * Keeps the client's payment state: the server's latest payment status, a product list built from
 * the payment table and the platform store, purchases in progress, and timed offers with their
 * rewards. A purchase starts in BuyCommodity, which asks the server for an order id and remembers
 * the commodity in last_commodity_id. OnRpPaymentOrderId then hands that commodity to the platform
 * SDK, and OnRpRechargeResult reports the outcome. Where the platform sets the purchase-lock flag,
 * a PaymentStateMachine per product follows each purchase, and heartbeat events drop the machines
 * that report invalid. Server messages replace the cached data and post events for the UI, and a
 * repeating timer decides when the list of shown offers is rebuilt. DoInit must run before use and
 * DoDestroy undoes it; OnGDSInitFinish must run before the first-recharge queries, because they
 * read the tier list it sorts.
 */
using System;
using System.Collections.Generic;
using GamePlatform;

public partial class PaymentProxy : Proxy, EventKit.IEventListener
{
    /// <summary>
    /// Prefix of the player-preferences key. GetFirstPayPrefKey adds realm, mobile and player ids
    /// to it, so each account on each realm and device keeps its own last popup time.
    /// </summary>
    private const string FirstPayNoticeTimeKey      = "FirstRechargePopTime";
    /// <summary>
    /// Latest status pushed by the server through OnRpPaymentStatus. It stays null until the first
    /// message, and the goldmine, recharge and first-recharge queries treat null as nothing known.
    /// </summary>
    private proto_structs.RpPaymentStatus           _paymentStatus;

    public proto_structs.RpPaymentStatus PaymentStatus
    {
        get { return _paymentStatus; }
    }

    public PaymentProxy() { }

    /// <summary>
    /// Registration order: socket handlers, then the heartbeat listener that drives
    /// UpdateLockState, then products from the payment table and the store. The repeating timer
    /// runs CheckOfferOpenAndEndTime, and its id goes to timer_id so DoDestroy can stop it.
    /// </summary>
    public override void DoInit()
    {
        RegisterNetworkHandlers();
        App.EventMgr.Register(EventId.HeartBeat, this);

        SetupProductList();

        timer_id = TimerManager.Instance().RepeatCallFunc(CheckOfferOpenAndEndTime, 1.0f, 0.0f);
    }
    /// <summary>
    /// Undoes each registration made in DoInit: every AddListener gets a matching RmListener, and
    /// the timer whose id DoInit stored is destroyed.
    /// </summary>
    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
        App.EventMgr.Remove(EventId.HeartBeat, this);
        TimerManager.Instance().DestroyTimer(timer_id);
    }
    /// <summary>
    /// Only heartbeat events are handled. Each one advances every purchase state machine and drops
    /// the ones that report invalid.
    /// </summary>
    public void OnEvent(EventId eventId, System.Object param)
    {
        switch (eventId)
        {
            case EventId.HeartBeat:
                UpdateLockState();
                break;
        }
    }

    /// <summary>
    /// Each response id maps to one handler. UnRegisterNetworkHandlers removes the same pairs, so
    /// an id added here needs a matching removal there.
    /// </summary>
    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(common.ResponseId.PAYMENT_STATUS,                 OnRpPaymentStatus);
        App.SocketMgr.AddListener(common.ResponseId.RECHARGE_COMPLETED,             OnRpRechargeResult);
        App.SocketMgr.AddListener(common.ResponseId.CONTINUOUS_RECHARGE_QUEST, OnRpContinuousRechargeQuest);
        App.SocketMgr.AddListener(common.ResponseId.GENERATE_PAYMENT_ORDERID,       OnRpPaymentOrderId);
        App.SocketMgr.AddListener(common.ResponseId.OFFER_LIST,                     OnRpOfferListReceived);
        App.SocketMgr.AddListener(common.ResponseId.OFFER_COMPLETE,                 OnOfferCompleteReceived);
    }
    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(common.ResponseId.PAYMENT_STATUS,                  OnRpPaymentStatus);
        App.SocketMgr.RmListener(common.ResponseId.RECHARGE_COMPLETED,              OnRpRechargeResult);
        App.SocketMgr.RmListener(common.ResponseId.CONTINUOUS_RECHARGE_QUEST,       OnRpContinuousRechargeQuest);
        App.SocketMgr.RmListener(common.ResponseId.GENERATE_PAYMENT_ORDERID,        OnRpPaymentOrderId);
        App.SocketMgr.RmListener(common.ResponseId.OFFER_LIST,                      OnRpOfferListReceived);
        App.SocketMgr.RmListener(common.ResponseId.OFFER_COMPLETE,                  OnOfferCompleteReceived);
    }

    /// <summary>
    /// Checks payment rows of type 1 or 2 (type 2 is the month card elsewhere in this class). A row
    /// is flagged when it has no localized name or shares its name with another row, and the
    /// messages are collected into assertStr. The method then builds SortFirstRechargeGds.
    /// </summary>
    public void OnGDSInitFinish()
    {
        PaymentStateMachine.InitParam();
        System.Text.StringBuilder strBu = new System.Text.StringBuilder();
        System.Collections.Generic.Dictionary<string, string> exitsNames = new System.Collections.Generic.Dictionary<string, string>();
        // The predicate returns false on every path, so Find collects nothing and serves only to
        // visit each row.
        GDSKit.payment.Find(delegate(GDSKit.payment obj)
        {
            if (obj.payment_type != 1 && obj.payment_type != 2)
            {
                return false;
            }
            string commodityName;
            if (!TryGetCommodityName(obj.internal_id, out commodityName))
            {
                strBu.Append("name not exist: "+obj.internal_id + "\n");
            }
            else
            {
                // exitsNames maps a localized name to the first internal id that used it. A later
                // row with the same name adds a "repeat name" line that names both ids.
                if (exitsNames.ContainsKey(commodityName))
                {
                    strBu.Append("repeat name: " + obj.internal_id + " and  " + exitsNames[commodityName] + " -> " + commodityName + "\n");
                }
                else
                {
                    exitsNames.Add(commodityName, obj.internal_id);
                }
            }
            return false;
        });
        string assertStr = strBu.ToString();

        // Find with an always-true predicate copies every first-recharge row, and the copy is
        // sorted ascending by need_gold. The first-recharge methods rely on this order: index i
        // here lines up with the server's isclaim[i], and their walks stop at the first tier above
        // the player's gold. e.g. rows needing 100, 10 and 1000 gold end up as 10, 100, 1000.
        SortFirstRechargeGds = GDSKit.first_recharge.Find(delegate(GDSKit.first_recharge obj)
        {
            return true;
        });
        SortFirstRechargeGds.Sort(delegate(GDSKit.first_recharge x, GDSKit.first_recharge y)
        {
            return x.need_gold.CompareTo(y.need_gold);
        });
    }

    // ProductInfo

    private List<ProductInfo> products = new List<ProductInfo>();
    /// <summary>
    /// Filled by SetupProductList. PurchaseFinish, PurchaseCancelOrFail and OnRpPaymentOrderId
    /// search it to map between store ids and internal ids.
    /// </summary>
    public List<ProductInfo> Products
    {
        get { return products; }
    }

    /// <summary>
    /// One product for each row of the payment table, with the platform store's entry for it
    /// where the store lists one under any of the row's store ids.
    /// </summary>
    public void SetupProductList()
    {
        // The list is rebuilt from scratch on each call. Without an SDK the store list is empty,
        // so every productItem stays null and the purchase callbacks match on the internal id.
        products.Clear();
        PlatformSDK sdk = PlatformManager.Instance.PlatformSDK;
        List<PlatformProductInfo> storeProducts = sdk != null ? sdk.GetProductList() : new List<PlatformProductInfo>();
        foreach (GDSKit.payment gds in GDSKit.payment.Find(row => true))
        {
            ProductInfo product = new ProductInfo();
            product.gds = gds;
            // Takes the first store entry whose ProductId equals any of the row's four store id
            // fields, or null when none matches.
            product.productItem = storeProducts.Find(item => item.ProductId == gds.last_surviver_google_play_store_id
                || item.ProductId == gds.en_wd_apple_store_id || item.ProductId == gds.caohua_apple_store_id
                || item.ProductId == gds.mzw_apple_store_id);
            products.Add(product);
        }
    }

    // PaymentStatus

    private void OnRpPaymentStatus(object rp)
    {
        // The status is cached before PaymentStatusUpdate is posted, so listeners that read
        // PaymentStatus see the new value.
        proto_structs.RpPaymentStatus p = rp as proto_structs.RpPaymentStatus;
        _paymentStatus = p;
        App.EventMgr.Post(EventId.PaymentStatusUpdate, null);

        // The first-pay menu stays visible while a tier is unreached or a reached tier is
        // unclaimed. Both checks read SortFirstRechargeGds, so OnGDSInitFinish must already have
        // run. When the cast gives null, both checks return false and the menu is hidden.
        if (HasNotMeetFirstCharge() || HasNotClaimedFirstChargeReward() )
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kFirstPayMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kFirstPayMenu);
        }
    }

    // RechargeResult

    private void OnRpRechargeResult(object rp)
    {
        // The name comes from the localized "payment.<id>.name" entry and fills the payment_name
        // placeholder in both the success and the failure text.
        proto_structs.RpRechargeCompleted p = rp as proto_structs.RpRechargeCompleted;

        var props = new System.Collections.Generic.Dictionary<string, object>
            {
                {"payment_name", GetCommodityName(p.itemId)}
            };

        if (p.rechargeOK)
        {
            // A successful purchase whose item id contains "offer" gets no toast here; the rewards
            // for offers are shown by OnOfferCompleteReceived instead.
            if (!p.itemId.Contains("offer"))
            {
                var result = DI18n.T("toaster.charge_successfully", props);
                App.GUIMgr.ShowTextToaster(result, -1.0f);
            }
        }
        else
        {
            var result = DI18n.T("errors.charge_fail", props);
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, result, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
        // The product's state machine gets the server result whether the recharge succeeded or
        // failed. Without the purchase-lock flag no machine exists, and this step is skipped.
        PaymentStateMachine ps = GetProductState(p.itemId);
        if (ps != null)
        {
            ps.ServerResult();
        }
    }

    // ClaimGoldmine

    public void ClaimGoldmine(string id, SocketMgr.SuccessCallback sc = null)
    {
        // Sends a claim for the goldmine record with this id. sc runs on success, and no failure
        // callback is given.
        proto_structs.RqClaimeGoldMine prc = RequestVO.Create<proto_structs.RqClaimeGoldMine>();
        prc.id = id;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_CLAIME_GOLDMINE, prc.rqData.seqNum, prc, true, sc, null);
    }

    // ClaimFirstRechargeGift

    public void ClaimFirstRechargeGift(int id, SocketMgr.SuccessCallback sc = null, SocketMgr.FailCallbak fail = null)
    {
        // firstRechargeId is the tier's first_recharge_id, not its index in SortFirstRechargeGds.
        // sc and fail are passed straight to SendProto.
        proto_structs.RqClaimFirstRecharge prc = RequestVO.Create<proto_structs.RqClaimFirstRecharge>();
        prc.firstRechargeId = id;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_CLAIME_FIRST_RECHARGE_GIFT, prc.rqData.seqNum, prc, true, sc, fail);
    }

    // FakePayment

    public void DebugBuyProduct(string id, int amount, string order_id)
    {
        // OnRpPaymentOrderId falls back to this when no platform branch matches: the server is
        // sent a payment for id under the generated order id.
        proto_structs.RqFakePayment prc = RequestVO.Create<proto_structs.RqFakePayment>();
        prc.id = id;
        prc.orderId = order_id;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_FAKE_PAYMENT, prc.rqData.seqNum, prc, true, null, null);
    }

    //GoldMine

    const int GoldmineLastDays = 30;

    /// <summary>
    /// A goldmine can be bought when the player has no record for id, or when at most
    /// GoldmineLastDays remain. An expired card counts as 0 days, so it can be bought again. e.g.
    /// 31 days left returns false, 30 returns true.
    /// </summary>
    public bool CanBuyGoldmine(string id)
    {
        proto_structs.PaymentGoldMineRec rec = GetGoldmine(id);
        if (rec == null)
        {
            return true;
        }

        return GetGoldmineRemainTimes(rec) <= GoldmineLastDays;
    }
        
    /// <summary>
    /// Expiry is buyAt plus lastDays whole days of 86400 seconds, compared with GetNewDayTime(0);
    /// the card has expired at or after that instant. e.g. buyAt 1000 with lastDays 30 expires at
    /// 1000 + 2592000 = 2593000.
    /// </summary>
    static bool HasGoldmineExpired(proto_structs.PaymentGoldMineRec goldmineInfo)
    {
        ulong nowTime = App.ProxyMgr.ApplicationProxy.GetNewDayTime(0);
        // Both operands are cast to ulong before the multiply, so lastDays * 86400 is computed in
        // 64 bits.
        ulong expireTime = (ulong)goldmineInfo.buyAt + (ulong)goldmineInfo.lastDays * 24 * 3600;
        if (expireTime <= nowTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The time to expiry is rounded down to whole days. Days are then counted from one day before
    /// now, and one is taken off when a claim was made within that last day. e.g. with now N and
    /// expiry at N + 2.5 days: expiry rounds to N + 2 days, lastUpdateTime is N − 1 day, and
    /// remainDays is 3, or 2 if claimAt is later than N − 1 day. An expired card returns 0.
    /// </summary>
    public static ulong GetGoldmineRemainTimes(proto_structs.PaymentGoldMineRec goldmineInfo)
    {
        if (HasGoldmineExpired(goldmineInfo))
        {
            return 0;
        }

        ulong nowTime = App.ProxyMgr.ApplicationProxy.GetNewDayTime(0);
        ulong expireTime = (ulong)goldmineInfo.buyAt + (ulong)goldmineInfo.lastDays * 24 * 3600;
        // The expiry check above guarantees expireTime is after nowTime here, so the subtraction
        // below stays positive.
        Utils.Assert(expireTime > nowTime, "Goldmine expired");

        expireTime = ((expireTime - nowTime) / (24 * 3600)) * (24 * 3600) + nowTime;
        ulong lastUpdateTime = App.ProxyMgr.ApplicationProxy.GetNewDayTime(0) - (24 * 3600);
        ulong remainDays = ((ulong)expireTime - lastUpdateTime) / (24 * 3600);
        remainDays = ((ulong)goldmineInfo.claimAt > lastUpdateTime) ?
            remainDays - 1 : remainDays;

        return remainDays;
    }

    /// <summary>
    /// A goldmine can be claimed while it is unexpired and more than a full day (86400 seconds) has
    /// passed since claimAt. e.g. with claimAt 5000, a claim is allowed once GetNewDayTime(0)
    /// exceeds 91400.
    /// </summary>
    public static bool CanClaimGoldmine(proto_structs.PaymentGoldMineRec goldmineInfo)
    {
        if (HasGoldmineExpired(goldmineInfo))
        {
            return false;
        }

        return App.ProxyMgr.ApplicationProxy.GetNewDayTime(0) > (ulong)(goldmineInfo.claimAt + (24 * 3600));
    }

    /// <summary>
    /// Linear search of the status's goldmine list, where the first record with a matching id wins.
    /// Returns null when no status has arrived or nothing matches.
    /// </summary>
    public proto_structs.PaymentGoldMineRec GetGoldmine(string id)
    {
        if (_paymentStatus == null)
        {
            return null;
        }
        for (int i = 0; i < _paymentStatus.goldMineList.Count; i++)
        {
            if (_paymentStatus.goldMineList[i].id == id)
            {
                return _paymentStatus.goldMineList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Only the first record with this id is checked. The result is true only when that record
    /// exists and has not expired.
    /// </summary>
    public bool HavePayMent(string id)//是否有存活的月卡
    {
        if (PaymentStatus != null)
        {
            for (int i = 0; i < PaymentStatus.goldMineList.Count; i++)
            {
                var m_goldmineInfo = PaymentStatus.goldMineList[i];          
                if (m_goldmineInfo.id == id)
                {
                    bool ret = !HasGoldmineExpired(m_goldmineInfo);
                    if (ret)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Reads through App.ProxyMgr.PaymentProxy rather than this instance. It covers only ids that
    /// also exist in the payment table and stops at the first record CanClaimGoldmine accepts.
    /// </summary>
    public bool CanGetPayMentReward()//是否月卡有奖励可以领取
    {
        bool isCanGetReward = false;
        List<string> expired_ids = App.ProxyMgr.PaymentProxy.GetAllPaymnetIds();
        for (int i = 0; i < expired_ids.Count; i++)
        {
            string expired_id = expired_ids[i];
            var expired_goldmine = App.ProxyMgr.PaymentProxy.GetGoldmine(expired_id);
            if (expired_goldmine != null && CanClaimGoldmine(expired_goldmine))
            {
                isCanGetReward = true;
                break;
            }
        }

        return isCanGetReward;
    }

    // FirstRecharge

    public List<GDSKit.first_recharge> SortFirstRechargeGds { get; private set; }

    /// <summary>
    /// Walks the sorted tiers while the player's recharged gold reaches them, and returns true at
    /// the first reached tier whose isclaim flag is false. e.g. tiers 10, 100 and 1000 with gold
    /// 150 and isclaim [true, false]: tier 10 is claimed, tier 100 is not, so the result is true.
    /// An isclaim list shorter than the walk logs an error and stops. Closed payment or no status
    /// gives false.
    /// </summary>
    public bool HasNotClaimedFirstChargeReward()
    {

        if (AppEnv.ClosePayment)
        {
            return false;
        }

        if (_paymentStatus == null)
        {
            return false; 
        }

        for (int i =0; i< SortFirstRechargeGds.Count; i++)
        {
            GDSKit.first_recharge gds = SortFirstRechargeGds[i];

            if (gds.need_gold > _paymentStatus.frStatus.gold)
            {
                break;
            }

            if (_paymentStatus.frStatus.isclaim.Count <= i)
            {
                DebugLogger.LogError("服务器发送的领取状态的长度小于gds的数量 " + _paymentStatus.frStatus.isclaim.Count, DebuggerType.Common);
                break;
            }

            if (!_paymentStatus.frStatus.isclaim[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when some tier needs more gold than the player has recharged, so at least one tier is
    /// still unreached. Because the list is sorted ascending, this equals the last tier being above
    /// the gold. False when payment is closed, no status exists or the list is empty.
    /// </summary>
    public bool HasNotMeetFirstCharge()
    {
        if (AppEnv.ClosePayment)
        {
            return false;
        }

        if (_paymentStatus == null)
        {
            return false;
        }

        for (int i = 0; i < SortFirstRechargeGds.Count; i++)
        {
            GDSKit.first_recharge gds = SortFirstRechargeGds[i];

            if (gds.need_gold > _paymentStatus.frStatus.gold)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the tier's position in SortFirstRechargeGds, which is also its index in the server's
    /// isclaim list, or -1 when no tier has this id.
    /// </summary>
    public int FindFirstRechargeIndexInSort(int firstRechargeId)
    {
        int realIndex = -1;
        for (int i = 0; i < SortFirstRechargeGds.Count; i++)
        {
            GDSKit.first_recharge gds = SortFirstRechargeGds[i];
            if (gds.first_recharge_id == firstRechargeId)
            {
                realIndex = i;
                break;
            }
        }

        return realIndex;
    }

    /// <summary>
    /// NOT_EXISTS covers no status, an unknown id, gold below the tier's need_gold, and an isclaim
    /// list too short for the index. Otherwise the isclaim flag at the tier's sorted index picks
    /// CLAIMED or NOT_CLAIMED.
    /// </summary>
    public proto_structs.FirstRechargeStatusType GetFirstRechargeStatus(int firstRechargeId)
    {
        if (_paymentStatus == null)
        {
            return proto_structs.FirstRechargeStatusType.NOT_EXISTS;
        }

        int realIndex = -1;
        for (int i = 0; i < SortFirstRechargeGds.Count; i++)
        {
            GDSKit.first_recharge gds = SortFirstRechargeGds[i];
            if (gds.first_recharge_id == firstRechargeId)
            {
                if (_paymentStatus.frStatus.gold < gds.need_gold)
                {
                    return proto_structs.FirstRechargeStatusType.NOT_EXISTS;
                }
                realIndex = i;
                break;
            }
        }

        if (realIndex == -1 || _paymentStatus.frStatus.isclaim.Count <= realIndex)
        {
            return proto_structs.FirstRechargeStatusType.NOT_EXISTS;
        }
        else if (_paymentStatus.frStatus.isclaim[realIndex])
        {
            return proto_structs.FirstRechargeStatusType.CLAIMED;
        }
        else
        {
            return proto_structs.FirstRechargeStatusType.NOT_CLAIMED;
        }
    }

    /// <summary>
    /// Hour of the day at which the first-pay notice becomes due again.
    /// </summary>
    public const int FirstPayNoticeRefreshHour = 4;
    /// <summary>
    /// Returns false while AppEnv.IsFTE is set, and also when neither first-recharge check is true.
    /// </summary>
    public bool NeedPopupFirstPayNotice()
    {
        if (AppEnv.IsFTE)
        {
            return false;
        }

        if (HasNotMeetFirstCharge() || HasNotClaimedFirstChargeReward())
        {
            // The popup is due when the saved popup time is before the most recent refresh point.
            // That point is today's FirstPayNoticeRefreshHour, or yesterday's if today's is still
            // ahead. With no saved value the stamp stays 0.
            string prefStr = GetFirstPayPrefKey();
            string ftime = UnityEngine.PlayerPrefs.GetString(prefStr);
            ulong beforeTimeStamp = 0;
            if (ftime != string.Empty)
            {
                beforeTimeStamp = ulong.Parse(ftime);
            }

            DateTime now = TimeFormatter.TimeToDateTime(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            // Seconds since midnight, taken from the server time as TimeToDateTime renders it.
            // Subtracting them gives that midnight, and adding four hours gives today's refresh
            // point. e.g. at 02:00 the seconds are 7200, so today's point is two hours ahead and
            // yesterday's 04:00 is used; at 10:00 today's 04:00 is used.
            int seconds = now.Hour * 3600 + now.Minute * 60 + now.Second;
            float todayRefreshSeconds = (float)App.ProxyMgr.ApplicationProxy.CurrentServerTime - seconds + FirstPayNoticeRefreshHour * 3600;
            float yesterDayRefreshSeconds = todayRefreshSeconds - 3600 * 24;
            if (App.ProxyMgr.ApplicationProxy.CurrentServerTime < todayRefreshSeconds)
            {
                todayRefreshSeconds = yesterDayRefreshSeconds;
            }

            return beforeTimeStamp < todayRefreshSeconds;
        }

        return false;
    }

    /// <summary>
    /// The fields are joined with ';' after the FirstPayNoticeTimeKey prefix, so each realm, device
    /// and player keeps a separate stamp.
    /// </summary>
    private string GetFirstPayPrefKey()
    {
        uint crid = App.ProxyMgr.ApplicationProxy.user.currentRealmId;
        string mid = App.ProxyMgr.ApplicationProxy.mobileId;
        string pid = App.ProxyMgr.PlayerProxy.playerId; 
        return FirstPayNoticeTimeKey + ";" + crid + ";" + mid + ";" + pid;
    }

    /// <summary>
    /// Stores the current server time as a decimal string under the key NeedPopupFirstPayNotice
    /// reads. That stops the notice until the next refresh point passes.
    /// </summary>
    public void SaveFirstPayPopTime()
    {
        UnityEngine.PlayerPrefs.SetString(GetFirstPayPrefKey(), App.ProxyMgr.ApplicationProxy.CurrentServerTime.ToString());
    }


    // ContinuousRecharge
    proto_structs.RpContinuousRechargeQuest mContinuousRechargeQuestDat;
    /// <summary>
    /// Number of days a month card pays out; GetCommondityTotalGold multiplies the daily gold by
    /// it.
    /// </summary>
    public const int MonthCardDays = 30;
    /// <summary>
    /// Server time at which the latest continuous-recharge message arrived.
    /// </summary>
    ulong mLastContinuousRechargeTime;
    /// <summary>
    /// Internal ids that MonthCardGetEveryDay compares against to choose a daily-gold parameter.
    /// </summary>
    public static string monthCardStr = "1monthcard";
    public static string superCardStr = "super1monthcard";

    /// <summary>
    /// Daily gold comes from the parameter-table entries for the normal and the super card, and any
    /// other id gives 0. int.Parse throws when the stored value is not an integer.
    /// </summary>
    public static int MonthCardGetEveryDay(string internal_id)
    {
        if (internal_id == monthCardStr)
        {
            return int.Parse(GDSKit.parameter.GetInstance("goldmine_gold_per_day").parameter_value);
        }
        if (internal_id == superCardStr)
        {
            return int.Parse(GDSKit.parameter.GetInstance("super_goldmine_gold_per_day").parameter_value);
        }
        return 0;
    }

    /// <summary>
    /// Gives the same value MonthCardGetEveryDay returns for superCardStr.
    /// </summary>
    public static int SuperMonthCardGetEvertDay
    {
        get
        {
            return int.Parse(GDSKit.parameter.GetInstance("super_goldmine_gold_per_day").parameter_value);
        }
    }

    /// <summary>
    /// Replaces the cached quest data and its arrival time, then posts an event so the activity UI
    /// can refresh. The direct cast throws if data is of another type.
    /// </summary>
    private void OnRpContinuousRechargeQuest(object data)
    {
        mContinuousRechargeQuestDat = (proto_structs.RpContinuousRechargeQuest)data;
        mLastContinuousRechargeTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        App.EventMgr.Post(EventId.ActivityContinuousChargeUpdate);
    }

    /// <summary>
    /// Linear search for the first quest whose day matches; returns null when none does. i holds
    /// the count and c is the index.
    /// </summary>
    proto_structs.ContinuousRechargeQuest FindContinuousRechargeDatByDay(proto_structs.RpContinuousRechargeQuest quest_dat, int day)
    {
        for (int i = quest_dat.quests.Count, c = 0; c < i; c++)
        {
            proto_structs.ContinuousRechargeQuest sub_quest_dat = quest_dat.quests[c];
            if (sub_quest_dat.day == day)
            {
                return sub_quest_dat;
            }
        }
        return null;
    }

    /// <summary>
    /// Asks the server to claim the continuous-recharge reward for one day; sc runs on success.
    /// </summary>
    public void AskClaimContinuousReward(int day, SocketMgr.SuccessCallback sc = null)
    {
        proto_structs.RqClaimContinuousQuest prc = RequestVO.Create<proto_structs.RqClaimContinuousQuest>();
        prc.day = day;
        App.SocketMgr.SendProto(common.RequestId.H_POST_CLAIM_CONTINUOUS_RECHARGE_QUEST, prc.rqData.seqNum, prc, true, sc, null);
    }


    /// <summary>
    /// A string-keyed accessor that returns boxed values, so each caller must cast to the type its
    /// key yields. Every key except IsValid and StartAt reads mContinuousRechargeQuestDat directly,
    /// so a quest message must have arrived first. An unknown key returns null.
    /// </summary>
    public object GetContinuousChargeInfo(string data_type, object param = null)
    {
        if (data_type == "IsValid")
        {
            if (mContinuousRechargeQuestDat == null)
            {
                return false;
            }
            else
            {
                // The activity is valid only between startAt and closeAt, both ends included,
                // compared as doubles against the current server time.
                if ((double)App.ProxyMgr.ApplicationProxy.CurrentServerTime < mContinuousRechargeQuestDat.startAt)
                {
                    return false;
                }
                if ((double)App.ProxyMgr.ApplicationProxy.CurrentServerTime > mContinuousRechargeQuestDat.closeAt)
                {
                    return false;
                }
                return true;
            }
        }
        else
        if (data_type == "StartAt")
        {
            // Falls back to 0 when no quest data has arrived.
            return mContinuousRechargeQuestDat != null ? mContinuousRechargeQuestDat.startAt : 0;
        }
        else
        if (data_type == "ActivityTotalDay")
        {
            // One less than the number of quest entries; day 0 is the entry that
            // SpecialRewardClaimState reads.
            return mContinuousRechargeQuestDat.quests.Count - 1;
        }
        else
        if (data_type == "ActivityToday")
        {
            return mContinuousRechargeQuestDat.date;
        }
        else
        if (data_type == "NeedChargeCoinByDay")
        {
            // param must be a boxed int naming a day that is present in the quest list.
            int day = (int)param;
            proto_structs.ContinuousRechargeQuest today_quest_dat = FindContinuousRechargeDatByDay(mContinuousRechargeQuestDat, day);
            return today_quest_dat.needGold;
        }
        else
        if (data_type == "ChargedCoinToday")
        {
            return mContinuousRechargeQuestDat.todayRecharge;
        }
        else
        if (data_type == "GetRewardListByDay_DropVO")
        {
            // Each reward becomes a DropItemVO with its count shown below the icon. The array
            // keeps the server's order.
            int day = (int)param;
            proto_structs.ContinuousRechargeQuest sub_quest_dat = FindContinuousRechargeDatByDay(mContinuousRechargeQuestDat, day);
            var drop_list = new List<DropItemVO>();
            for (int i = 0; i < sub_quest_dat.rewards.Count; i++)
            {
                DropItemVO vo = DropItemVO.CreatDropItemVO(sub_quest_dat.rewards[i], DropItemVO.DropStyle.CountBelowIcon);
                drop_list.Add(vo);
            }
            return drop_list.ToArray();
        }
        else
        if (data_type == "GetRewardListByDay")
        {
            int day = (int)param;
            proto_structs.ContinuousRechargeQuest sub_quest_dat = FindContinuousRechargeDatByDay(mContinuousRechargeQuestDat, day);
            return sub_quest_dat.rewards.ToArray();
        }
        else
        if (data_type == "GetClaimStateByDay")
        {
            // The status decides first: CLAIMED gives "Claimed" and COMPLTED gives "CanClaim". An
            // unfinished day is "NeedCharge" today, "Closed" once past and "Wait" while still
            // ahead, and a day missing from the list is "Closed". e.g. with today 3, unfinished
            // day 2 is Closed and day 4 is Wait. Any other status falls through to the final null.
            int day = (int)param;
            int today = (int)GetContinuousChargeInfo("ActivityToday");
            proto_structs.ContinuousRechargeQuest quest_dat = FindContinuousRechargeDatByDay(mContinuousRechargeQuestDat, day);
            if (quest_dat == null)
            {
                return "Closed";
            }
            if (quest_dat.status == proto_structs.ContinuousRechargeQuestStatus.CONTINUOUS_RECHARGE_STATUS_CLAIMED)
            {
                return "Claimed";
            }
            else if (quest_dat.status == proto_structs.ContinuousRechargeQuestStatus.CONTINUOUS_RECHARGE_STATUS_COMPLTED)
            {
                return "CanClaim";
            }
            else if (quest_dat.status == proto_structs.ContinuousRechargeQuestStatus.CONTINUOUS_RECHARGE_STATUS_UNFINISHED)
            {
                if (day == today)
                {
                    return "NeedCharge";
                }
                else if (today > day)
                {
                    return "Closed";
                }
                return "Wait";
            }
        }
        else
        if (data_type == "CanClaimRewardNow")
        {
            // True when either day 0 or today's entry is claimable, using the states from
            // GetClaimStateByDay.
            string first_state = (string)GetContinuousChargeInfo("GetClaimStateByDay", 0);
            int today = (int)GetContinuousChargeInfo("ActivityToday");
            string today_state = (string)GetContinuousChargeInfo("GetClaimStateByDay", today);
            return first_state == "CanClaim" || today_state == "CanClaim";
        }
        else
        if (data_type == "CountDownText")
        {
            // Seconds until closeAt, floored at 0, then passed to TimeFormatter.FormatH2M2S2Trim.
            double now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            double close = mContinuousRechargeQuestDat.closeAt;
            int remaining_time = Math.Max((int)(close - now), 0);
            string time_text = TimeFormatter.FormatH2M2S2Trim(remaining_time);
            return time_text;
        }
        else
        if (data_type == "RemainingTime")
        {
            // Same clamp as CountDownText without the formatting; the double difference is
            // truncated to int.
            double now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            double close = mContinuousRechargeQuestDat.closeAt;
            int remaining_time = Math.Max((int)(close - now), 0);
            return remaining_time;
        }
        else
        if (data_type == "ContinuousChargedDays")
        {
            // Clamped to additionNeedDay: 9 charged days with 7 needed reports 7.
            int day = mContinuousRechargeQuestDat.continueDay;
            int max_day = mContinuousRechargeQuestDat.additionNeedDay;
            return (day > max_day) ? max_day : day;
        }
        else
        if (data_type == "ContinuousChargeTotalDayForSpecialReward")
        {
            return mContinuousRechargeQuestDat.additionNeedDay;
        }
        else
        if (data_type == "SpecialRewardClaimState")
        {
            // Day 0 holds the special reward. An unfinished status maps to "CantClaim", and any
            // other status falls through to null.
            proto_structs.ContinuousRechargeQuest quest = FindContinuousRechargeDatByDay(mContinuousRechargeQuestDat, 0);
            if (quest.status == proto_structs.ContinuousRechargeQuestStatus.CONTINUOUS_RECHARGE_STATUS_CLAIMED)
            {
                return "Claimed";
            }
            else if (quest.status == proto_structs.ContinuousRechargeQuestStatus.CONTINUOUS_RECHARGE_STATUS_COMPLTED)
            {
                return "CanClaim";
            }
            else if (quest.status == proto_structs.ContinuousRechargeQuestStatus.CONTINUOUS_RECHARGE_STATUS_UNFINISHED)
            {
                return "CantClaim";
            }
        }

        return null;
    }

    /// <summary>
    /// Ids of goldmine records that also have a payment-table row, in the status list's order.
    /// Empty when no status has arrived.
    /// </summary>
    public List<string> GetAllPaymnetIds()
    { 
        List<string> results = new List<string>();
        if (_paymentStatus != null)
        {
            for (int i = 0; i < _paymentStatus.goldMineList.Count; i++)
            {
                string id = _paymentStatus.goldMineList[i].id;
                if (GDSKit.payment.HasInstance(id))
                {
                    results.Add(id);
                }
            }
        }
        return results;
    }

    /// <summary>
    /// Returns the first recharge record with this id, or null when none exists or no status has
    /// arrived. GetCommondityTotalGold treats null as never bought.
    /// </summary>
    public proto_structs.PaymentRechargeRec GetRecharge(string id)
    {
        if (_paymentStatus == null)
        {
            return null;
        }

        for (int i = 0; i < _paymentStatus.rechargeList.Count; i++)
        {
            if (_paymentStatus.rechargeList[i].id == id)
            {
                return _paymentStatus.rechargeList[i];
            }
        }

        return null;
    }

    //Payment State Machine
    public bool HasLocked(string productId)
    {
        // A product with no state machine counts as unlocked.
        PaymentStateMachine state = GetProductState(productId);
        return (state == null)? false : state.IsLocked();
    }

    /// <summary>
    /// One state machine per internal product id. BuyCommodity creates them through
    /// CreateProductState, and UpdateLockState removes them once they report invalid.
    /// </summary>
    private Dictionary<string, PaymentStateMachine> productStateDic = new Dictionary<string, PaymentStateMachine>();

    private PaymentStateMachine GetProductState(string productId)
    {
        PaymentStateMachine state = null;
        productStateDic.TryGetValue(productId, out state);
        return state;
    }

    /// <summary>
    /// An existing machine is reused after Reset; the assert flags a new purchase started while the
    /// previous one is still locked. Otherwise a new machine is added under the id.
    /// </summary>
    private PaymentStateMachine CreateProductState(string productId)
    {
        PaymentStateMachine state = GetProductState(productId);
        if (state != null)
        {
            Utils.Assert(!state.IsLocked(), "Buy new " + productId + " when locked");
            state.Reset();
        }
        else
        {
            state = new PaymentStateMachine(productId);
            productStateDic.Add(productId, state);
        } 
        return state;
    }

    /// <summary>
    /// Tests the SDK's flag bits. When HasPurchaseLock is clear, no state machines are created and
    /// the purchase callbacks return at once.
    /// </summary>
    bool HasPurchaseLock()
    {
        return (PlatformManager.Instance.PlatformSDK.GetFlag() & PlatformFlag.HasPurchaseLock) > 0;   
    }

    /// <summary>
    /// productId is matched against the store ProductId when the product has a store entry, and
    /// against the internal id otherwise. The machine is then found by the product's internal id,
    /// the key that productStateDic uses.
    /// </summary>
    public void PurchaseFinish(string productId)
    {
        if (!HasPurchaseLock())
        {
            return;
        }

        ProductInfo product = products.Find(delegate(ProductInfo p)
        {
            if (p.productItem != null)
            {
                return p.productItem.ProductId == productId;
            }
            else
            {
                return p.gds.internal_id == productId;
            }
        });
        Utils.AssertNotNull(product);
        PaymentStateMachine state = GetProductState(product.gds.internal_id);
        if (state != null)
        {
            state.PayFinish();
        }
    }

    /// <summary>
    /// Uses the same lookup as PurchaseFinish, but ends in PayCancelOrFail.
    /// </summary>
    public void PurchaseCancelOrFail(string productId)
    {
        if (!HasPurchaseLock())
        {
            return;
        }

        ProductInfo product = products.Find(delegate(ProductInfo p)
        {
            if (p.productItem != null)
            {
                return p.productItem.ProductId == productId;
            }
            else
            {
                return p.gds.internal_id == productId;
            }
        });
        Utils.AssertNotNull(product);

        PaymentStateMachine state = GetProductState(product.gds.internal_id);
        if (state != null)
        {
            state.PayCancelOrFail();
        }
    }

    /// <summary>
    /// Keys of invalid machines are gathered first and removed after the loop, because removing
    /// from a Dictionary while enumerating it makes the enumerator throw.
    /// </summary>
    public void UpdateLockState() 
    {
        HashSet<string> invalidSet = new HashSet<string>();
        var it = productStateDic.GetEnumerator();
        while(it.MoveNext())
        {
            var product = it.Current;
            product.Value.Update();
            if (product.Value.IsInvalid())
            {
                invalidSet.Add(product.Key);
            }
        }
        foreach(var product in invalidSet)
        {
            productStateDic.Remove(product);
        }
    }

    // CommodityInfo
    public static string GetCommodityName(string productId)
    { 
        // Returns whatever DI18n.Lookup left in name, including when the lookup fails.
        string name;
        TryGetCommodityName(productId, out name);
        return name;
    }

    /// <summary>
    /// The localization key is "payment." + id + ".name"; the method returns whether the lookup
    /// succeeded.
    /// </summary>
    public static bool TryGetCommodityName(string productId, out string name)
    {
        return DI18n.Lookup("payment." + productId + ".name", out name);
    }

    /// <summary>
    /// The price is in hundredths: 1234 becomes "12.34".
    /// </summary>
    public static string GetCommodityPrice(int price)
    {
        return (price / 100.0f).ToString("F2");
    }

    // CommondityAttribute
    public int GetCommondityTotalGold(string productId)
    {
        // The total is gold plus extra_gold, plus firstbuy_extra_gold when no recharge record
        // exists, plus MonthCardDays of daily gold for month cards (payment_type 2). e.g. gold
        // 300, no extra, a 300 first-buy bonus and 100 a day on a card never bought gives 300 +
        // 300 + 3000 = 3600.
        GDSKit.payment gds = GDSKit.payment.GetInstance(productId);
        int totalGold = gds.gold + gds.extra_gold;

        proto_structs.PaymentRechargeRec rechargeRec = GetRecharge(productId);
        if (rechargeRec == null)
        {
            totalGold = totalGold + gds.firstbuy_extra_gold;
        }

        if (gds.payment_type == 2) // MonthCard
        {
            totalGold += MonthCardDays * MonthCardGetEveryDay(gds.internal_id);
        }

        return totalGold;
    }

    /// <summary>
    /// Empty for rows that are not month cards. A month card's description joins the bonus text,
    /// filled with its gold, and the daily-gold text.
    /// </summary>
    public static string GetCommondityDesc(string productId)
    {
        GDSKit.payment gds = GDSKit.payment.GetInstance(productId);

        string desc = string.Empty;
        if (gds.payment_type == 2) // MonthCard
        {
            var monthProp = new System.Collections.Generic.Dictionary<string, object>
            {
                {"month_card_gold", gds.gold}
            };
            desc = DI18n.T("monthly_card.bonus_description", monthProp);

            var extraProp = new System.Collections.Generic.Dictionary<string, object>
            {
                {"month_card_daily_gold", MonthCardGetEveryDay(gds.internal_id)}
            };
            desc += DI18n.T("monthly_card.bonus_desp_extra", extraProp);
        }

        return desc;
    }

    /// <summary>
    /// Commodity of the purchase in progress. BuyCommodity sets it and OnRpPaymentOrderId reads it
    /// when the order id arrives, so a second purchase started before the reply replaces it.
    /// </summary>
    private string last_commodity_id;

    // call by UI
    public void BuyCommodity(string commodityId, string offer_id = "")
    {
        // With the purchase-lock flag, a state machine is created or reset and asked to start
        // paying before the order request goes out.
        if (HasPurchaseLock())
        {
            PaymentStateMachine state = CreateProductState(commodityId);
            state.RequestPay();
        }
        
        this.last_commodity_id = commodityId;

        proto_structs.RqGeneratePaymentOrderId prc = RequestVO.Create<proto_structs.RqGeneratePaymentOrderId>();
        prc.payId = commodityId;
        prc.offerId = offer_id;
        GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id);
        // Each platform sends its own store item id. Other platforms send the internal id. On the
        // GALDEVIO iOS SDK the item id is left empty.
        if (PlatformManager.Instance.IsGALDEVIOIosSdk)
        {
            var itemId = string.Empty;
            prc.itemId = itemId;
        }
        else if (PlatformManager.Instance.IsWDIosSdk)
        {
            var itemId = gds.en_wd_apple_store_id;
            prc.itemId = itemId;
        }
        else if (PlatformManager.Instance.IsGALDEVIO_WDAndoridSDK)
        {
            var itemId = gds.last_surviver_google_play_store_id;
            prc.itemId = itemId;
        }
        else if (PlatformManager.Instance.IsCaohuaSdk)
        {
            var itemId = gds.caohua_apple_store_id;
            prc.itemId = itemId;
        }
        else if (PlatformManager.Instance.IsMuzhiwanIosSdk)
        {
            var itemId = gds.mzw_apple_store_id;
            prc.itemId = itemId;
        }
        else
        {
            prc.itemId = this.last_commodity_id;
        }

        // Any non-empty offer id marks the order as an offer purchase.
        if (string.IsNullOrEmpty(offer_id))
        {
            prc.isOffer = false;
        }
        else
        {
            prc.isOffer = true;
        }
        // The server's reply arrives in OnRpPaymentOrderId.
        App.SocketMgr.SendProto(common.RequestId.H_GENERATE_PAYMENT_ORDERID, prc.rqData.seqNum, prc, true);

    }

    /// <summary>
    /// Passes the new order id and last_commodity_id to the platform SDK, trying the branches in
    /// order. SDKs with the GetProductListFromSDK flag use the store entry SetupProductList found,
    /// so productItem must be non-null. Each named SDK gets its own argument list, and any other
    /// platform sends the payment to the server through DebugBuyProduct.
    /// </summary>
    private void OnRpPaymentOrderId(System.Object param)
    {
        proto_structs.RpGeneratePaymentOrderId p = param as proto_structs.RpGeneratePaymentOrderId;

        string orderId = p.orderId;
        proto_structs.RpPlayer playerInfo = App.ProxyMgr.PlayerProxy.player;
        if ((PlatformManager.Instance.PlatformSDK.GetFlag() & GamePlatform.PlatformFlag.GetProductListFromSDK) > 0)
        {
            ProductInfo product = products.Find(delegate(ProductInfo item)
            {
                return item.gds.internal_id == last_commodity_id;
            });
            Utils.AssertNotNull(product);
            PlatformManager.Instance.PlatformSDK.Purchase((int)playerInfo.realmId, playerInfo.id, product.productItem.ProductId);
        }
        else if (PlatformManager.Instance.IsHjSdk)
        {
            GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id);
            PlatformManager.Instance.PlatformSDK.Purchase((int)playerInfo.realmId, playerInfo.id, playerInfo.level, playerInfo.name, gds.internal_id, GetCommodityName(gds.internal_id), gds.price_rmb);
        }
        else if (PlatformManager.Instance.IsGALDEVIOIosSdk || PlatformManager.Instance.IsGALDEVIOAndoridSDK)
        {
            string serverId = string.Empty;
            GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id);
            // AppEnv.realmNameDict must hold the player's realm id, because the indexer throws
            // otherwise. The order id is passed in two argument positions.
            PlatformManager.Instance.PlatformSDK.Purchase(serverId, GetCommondityTotalGold(gds.internal_id), gds.internal_id, GetCommodityName(gds.internal_id), GetCommondityDesc(gds.internal_id)
                                                       , (int)playerInfo.realmId, AppEnv.realmNameDict[playerInfo.realmId], playerInfo.id, playerInfo.name, playerInfo.level, GetCommodityPrice(gds.price_rmb), orderId, orderId);
        }
        else if (PlatformManager.Instance.IsGALDEVIO_WDAndoridSDK)
        {
            GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id);  
            string serverId = gds.last_surviver_google_play_store_id;
            PlatformManager.Instance.PlatformSDK.Purchase(serverId, GetCommondityTotalGold(gds.internal_id), serverId, GetCommodityName(gds.internal_id), GetCommondityDesc(gds.internal_id)
                , (int)playerInfo.realmId, AppEnv.realmNameDict[playerInfo.realmId], playerInfo.id, playerInfo.name, playerInfo.level, GetCommodityPrice(gds.price_rmb), orderId, orderId);
        }
        else if (PlatformManager.Instance.IsWDIosSdk)
        {
            GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id);
            string serverId = gds.en_wd_apple_store_id;
            var param1 = orderId;
            var param2 = GetCommodityName(gds.internal_id);
            var param3 = GetCommondityDesc(gds.internal_id);
            var param4 = playerInfo.realmId.ToString();
            var param5 = AppEnv.realmNameDict[playerInfo.realmId]; ;
            var param6 = playerInfo.id;
            var param7 = playerInfo.name;
            var param8 = playerInfo.level.ToString();
            var param9 = GetCommodityPrice(gds.price_rmb);

            PlatformManager.Instance.PlatformSDK.Purchase(serverId,
                param1, param2,
                param3, param4,
                param5, param6,
                param7, param8,
                param9, string.Empty);
        }
        else if (PlatformManager.Instance.IsMuzhiwanIosSdk)
        {
            GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id);
            PlatformManager.Instance.PlatformSDK.Purchase(gds.mzw_apple_store_id,
                                                        GetCommondityTotalGold(gds.internal_id),
                                                        gds.internal_id,
                                                        GetCommodityName(gds.internal_id),
                                                        GetCommondityDesc(gds.internal_id),
                                                        (int)playerInfo.realmId,
                                                        AppEnv.realmNameDict[playerInfo.realmId],
                                                        playerInfo.id,
                                                        playerInfo.name,
                                                        playerInfo.level,
                                                        GetCommodityPrice(gds.price_rmb),
                                                        orderId,
                                                       orderId
                                                        );
        }

        else if (PlatformManager.Instance.IsCaohuaSdk)
        {
            GDSKit.payment gds = GDSKit.payment.GetInstance(last_commodity_id); ;
            string serverId = gds.caohua_apple_store_id;
            var param1 = playerInfo.realmId.ToString();
            var param2 = AppEnv.realmNameDict[playerInfo.realmId];
            var param3 = playerInfo.id;
            var param4 = playerInfo.level.ToString();
            var param5 = playerInfo.name;
            var param6 = orderId;
            var param7 = GetCommodityPrice(gds.price_rmb);
            var param8 = gds.caohua_apple_store_id;
            var param9 = GetCommodityName(gds.internal_id);
            var param10 = GetCommondityDesc(gds.internal_id);
            var param11 = orderId;
            var param12 = 1;

            PlatformManager.Instance.PlatformSDK.Purchase(
                param1, param2,
                param3, param4,
                param5, param6,
                param7, param8,
                param9, param10,
                param11, param12 + "");
        }
        else
        {
            DebugBuyProduct(last_commodity_id, 1, orderId);
        }
    }

    // Offer
    private proto_structs.Offer record_offer;
    /// <summary>
    /// TimerManager id of the offer timer; -1 until DoInit runs.
    /// </summary>
    protected int timer_id = -1;
    /// <summary>
    /// Offers from the latest list, grouped by offerType and rebuilt by OnRpOfferListReceived on
    /// each message.
    /// </summary>
    private Dictionary<uint, List<proto_structs.Offer>> offer_dic = new Dictionary<uint, List<proto_structs.Offer>>();
    /// <summary>
    /// Holds at most one offer per type. UpdateShowList builds it and get_offer_list exposes it.
    /// </summary>
    private List<proto_structs.Offer> show_offer_list = new List<proto_structs.Offer>();
    /// <summary>
    /// Earliest end among active offers; -1 when there is none. CheckOfferOpenAndEndTime compares
    /// the current time with it to decide when to rebuild.
    /// </summary>
    private long nearest_offer_end_time = -1;
    /// <summary>
    /// Earliest start among offers that have not begun yet; -1 when there is none.
    /// </summary>
    private long nearest_offer_start_time = -1;
    public List<proto_structs.Offer> get_offer_list
    {
        get { return show_offer_list; }
    }

    /// <summary>
    /// Replaces all cached offers: the dictionary is cleared, each offer is appended to the list
    /// for its type in message order, and then the shown list is rebuilt.
    /// </summary>
    private void OnRpOfferListReceived(object param)
    {
        proto_structs.RpOfferList rp = param as proto_structs.RpOfferList;
        this.offer_dic.Clear();
        for (int i = 0; i < rp.offerList.Count; i++)
        {
            if (!this.offer_dic.ContainsKey(rp.offerList[i].offerType))
            {
                List<proto_structs.Offer> list = new List<proto_structs.Offer>();
                list.Add(rp.offerList[i]);
                this.offer_dic.Add(rp.offerList[i].offerType, list);
            }
            else
            {
                this.offer_dic[rp.offerList[i].offerType].Add(rp.offerList[i]);
            }
        }
        UpdateShowList();
    }

    /// <summary>
    /// Within each type, an offer is active when startTime &lt;= now &lt; endTime, and the active
    /// offer with the earliest start is shown. e.g. at now 100, type-1 offers [50,200) and [80,150)
    /// show the first and make the next end 150, while [120,300) only sets the next start to 120.
    /// </summary>
    private void UpdateShowList()
    {
        this.show_offer_list.Clear();
        nearest_offer_end_time = -1;
        nearest_offer_start_time = -1;
        long now = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        foreach (var offer_list in this.offer_dic.Values)
        {
            proto_structs.Offer displayOffer = null;
            for (int i = 0; i < offer_list.Count; i++)
            {
                if (offer_list[i].startTime <= now && offer_list[i].endTime > now)
                {
                    if (displayOffer == null || displayOffer.startTime > offer_list[i].startTime)
                    {
                        displayOffer = offer_list[i];
                    }
                    if (nearest_offer_end_time < 0 || nearest_offer_end_time > offer_list[i].endTime)
                    {
                        nearest_offer_end_time = offer_list[i].endTime;
                    }
                }
                else if (offer_list[i].startTime > now && offer_list[i].endTime > now)
                {
                    if (nearest_offer_start_time < 0 || nearest_offer_start_time > offer_list[i].startTime)
                    {
                        nearest_offer_start_time = offer_list[i].startTime;
                    }
                }
            }
            // 有这类礼包
            if (displayOffer != null)
            {
                this.show_offer_list.Add(displayOffer);
            }
        }

        // Shown offers are sorted by offerType ascending; the uint difference is cast to int.
        this.show_offer_list.Sort(delegate (proto_structs.Offer x, proto_structs.Offer y)
        {
            return (int)(x.offerType - y.offerType);
        });

        // The gift-package menu is shown only while some offer is shown, and OnOfferListUpdated
        // lets views reload get_offer_list.
        if (this.show_offer_list.Count > 0)
        {
            App.EventMgr.Post(EventId.ShowMainChromeMenu, MainChrome.kGiftPackageOfferMenu);
        }
        else
        {
            App.EventMgr.Post(EventId.HideMainChromeMenu, MainChrome.kGiftPackageOfferMenu);
        }

        App.EventMgr.Post(EventId.OnOfferListUpdated);
    }

    /// <summary>
    /// Runs on every timer tick but does nothing while neither time is set. It rebuilds only after
    /// the current time passes the nearest start or end, and the rebuild recomputes both times.
    /// </summary>
    private void CheckOfferOpenAndEndTime(System.Single f)
    {
        if (nearest_offer_end_time < 0 && nearest_offer_start_time < 0)
        {
            return;
        }

        if (nearest_offer_start_time > 0 && (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime > nearest_offer_start_time ||
            (nearest_offer_end_time > 0 && (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime > nearest_offer_end_time))
        {
            UpdateShowList();
        }
    }

    /// <summary>
    /// Must be called before the purchase's OFFER_COMPLETE message arrives, so
    /// OnOfferCompleteReceived has an offer to show.
    /// </summary>
    public void RecordOfferRewardList(proto_structs.Offer offer)
    {
        record_offer = offer;
    }

    private void OnOfferCompleteReceived(object param)
    {
        proto_structs.RpOfferComplete rp = param as proto_structs.RpOfferComplete;
        // record_offer is set through RecordOfferRewardList before this message arrives; without
        // it nothing is shown. A matching id shows the recorded offer's rewards directly.
        if (record_offer == null)
        {
            return;
        }
        // When the ids differ, the current offer lists are searched for an offer whose id equals
        // the recorded one, and that copy is shown. If none is found, nothing is shown.
        if (rp.id == record_offer.id) //非续日
        {
            ShowOfferRewardToaster();
        }
        else //续日
        {
            foreach (var offer_list in this.offer_dic.Values)
            {
                for (int i = 0; i < offer_list.Count; i++)
                {
                    if (offer_list[i].id == record_offer.id)
                    {
                        record_offer = offer_list[i];
                        ShowOfferRewardToaster();
                        return;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Rewards are sorted by type. Gold, alliance contribution and arena score are summed into
    /// counters; wood and silver are skipped; exploit becomes a glory drop. Generals are kept once
    /// per name and also queued for their own toasters. Other items merge by name and type, summing
    /// num, e.g. two rewards of the same item with 2 and 3 give one drop of 5.
    /// </summary>
    public void ShowOfferRewardToaster()
    {
        if (record_offer == null)
            return;

        var info = new MailRewardToaster.MailAttachmentToasterInfo();
        info.title = DI18n.T("toaster.obtain_offer_rewards");
        var mergedRewards = new List<proto_structs.Reward>();
        var generalRewards = new List<string>();

        foreach (var reward in record_offer.rewards)
        {
            switch (reward.type)
            {
                case proto_structs.ItemType.ITEM_GOLD:
                    info.goldReward += (int)reward.num;
                    break;
                case proto_structs.ItemType.ITEM_ALLIANCE_CONTRIBUTION:
                    info.allianceContributionReward += (int)reward.num;
                    break;
                case proto_structs.ItemType.ITEM_ARENA_SCORE:
                    info.arenaSorceReward += (int)reward.num;
                    break;
                case proto_structs.ItemType.ITEM_WOOD:
                case proto_structs.ItemType.ITEM_SILVER:
                    break;
                case proto_structs.ItemType.ITEM_GENERAL:
                    var find = mergedRewards.Find(delegate(proto_structs.Reward obj)
                    {
                        return obj.name == reward.name && obj.type == reward.type;
                    });
                    if (find == null)
                    {
                        generalRewards.Add(reward.name);
                        mergedRewards.Add(reward);
                    }
                    break;
                case proto_structs.ItemType.ITEM_GENERAL_EXPLOIT:
                    var info1 = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_GLORY, string.Empty, (int)reward.num, DropItemVO.DropStyle.CountBelowIcon);
                    info.dropVOs.Add(info1);
                    break;
                default:
                    var find1 = mergedRewards.Find(delegate(proto_structs.Reward obj)
                    {
                        return obj.name == reward.name && obj.type == reward.type;
                    });
                    if (find1 != null)
                    {
                        find1.num += reward.num;
                    }
                    else
                    {
                        // A copy is added so the later += changes only the merged entry, not the
                        // reward held in record_offer.
                        var reward1 = new proto_structs.Reward();
                        reward1.type = reward.type;
                        reward1.name = reward.name;
                        reward1.num = reward.num;
                        mergedRewards.Add(reward1);
                    }
                    break;
            }
            
        }

        //offer中充值档位送的金币
        info.goldReward += GDSKit.payment.GetInstance(record_offer.offerPrice).gold;

        foreach (var reward in mergedRewards)
        {
            var info1 = DropItemVO.CreatDropItemVO(reward, DropItemVO.DropStyle.CountBelowIcon);
            info.dropVOs.Add(info1);
        }
        // The combined toaster is shown first, followed by one toaster per distinct general.
        App.GUIMgr.ShowToaster(info);

        for (int i = 0; i < generalRewards.Count; i++)
        {
            App.GUIMgr.ShowToaster(new GainGeneralToaster.GainGeneralToasterInfo(generalRewards[i]));
        }
    }


    /// <summary>
    /// The localized money sign, converted through Utils.GetStrFromUnicode, followed by the
    /// two-decimal price; e.g. 999 gives the sign plus "9.99".
    /// </summary>
    public static string GetPriceStr(int price)
    {
        return Utils.GetStrFromUnicode(DI18n.T("common.moneysign")) + GetCommodityPrice(price);
    }
}
