/*
 * Connects the arena dialog view to ArenaProxy. OnRegister fetches the proxy and subscribes to
 * arena events that push proxy data into the view. OnOpen wires every view callback, calls
 * View.Init and then selects the arena tab. Each tab switch resets that part of the view and sends
 * a server request, and the answer comes back through the matching event handler. The fight, buy,
 * cool-down, shop and share actions open the right dialog or send the right request.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;

public class ArenaMediator : Mediator<ArenaDialog> {

    private ArenaProxy proxy;

    public override void OnRegister() {
        base.OnRegister();
        proxy = App.ProxyMgr.ArenaProxy;
        AddListener(EventId.HeartBeat, OnHeartBeat);

        AddListener(EventId.ArenaInfoUpdated, OnInfoUpdated);
        AddListener(EventId.ArenaSimpleInfoUpdated, OnSimpleInfoUpdated);
        AddListener(EventId.ArenaRankUpdated, OnRankUpdated);
        AddListener(EventId.ArenaHistoryUpdated, OnHistoryUpdated);
        AddListener(EventId.ArenaBeChallenged, OnBeChallenged);
    }

    public override void OnOpen(object param) {
        base.OnOpen(param);
        // Runs before the view is initialised, so the general data is ready when the tabs draw.
        proxy.InitArenaGeneralDic();
        View.CallbackClose = OnClose;
        View.CallbackSwitchToggle = OnSwitchToggle;
        View.CallbackFight = OnFight;
        View.CallbackBuyTimes = OnBuyTimes;
        View.CallbackResetCD = OnResetCD;
        View.CallbackRefreshOpponent = OnRefreshOpponent;
        View.CallbackArenaShop = OnArenaShop;
        View.CallbackSquad = OnSquad;
        View.CallbackReplay = OnReplay;
        View.CallbackShare = OnShare;
        View.Init();
        // Opens on the arena tab, which shows cached info and requests fresh data.
        OnSwitchToggle(View.toggleArena.gameObject);
    }

    public override void OnRemove() {
        base.OnRemove();
        View.Dispose();
    }

    private void OnHeartBeat(object param) {
        View.HeartBeat();
    }

    private void OnInfoUpdated(object param) {
        if (proxy.ArenaInfo != null) {
            View.SetArenaData(proxy.ArenaInfo);
        }
    }

    private void OnSimpleInfoUpdated(object param) {
        if (proxy.ArenaSimpleInfo != null) {
            View.SetSimpleInfo(proxy.ArenaSimpleInfo);
        }
    }

    private void OnRankUpdated(object param) {       
        RpArenaRankList info = param as RpArenaRankList;
        // The rank-list info string is parsed as an unsigned number, so a value that is not
        // numeric throws here.
        View.SetRankData(info.rank, ulong.Parse(info.info), info.rankList);
    }

    private void OnHistoryUpdated(object param) {
        List<ArenaHistory> list = param as List<ArenaHistory>;
        View.SetHistoryData(list);
    }

    private void OnBeChallenged(object param) {
        if (proxy.ArenaInfo != null) {
            View.UpdateNotify(proxy.ArenaInfo.UpdatedAt);
        }
    }

    private void OnClose() {
        // Closing does nothing while the cloud transition mask is playing. Outside the arena scene
        // the dialog closes without changing scenes.
        if (App.IsCloudMaskRunning) {
            return;
        }
        if (App.SceneMgr.CurrentSceneId == SceneId.scn_pvp_arena) {
            GameUtils.SwitchToCityScene(null, null, null);
        }
    }

    private void OnSwitchToggle(GameObject go) {
        if (go == View.toggleArena.gameObject) {
            View.InitArena();
            // Shows any cached ArenaInfo at once, before the server reply to RqArenaInfo arrives
            // and redraws it.
            OnInfoUpdated(null);
            proxy.RqArenaInfo(true);
        }
        else if (go == View.toggleRank.gameObject) {
            View.InitRank();
            proxy.RqRankList();
        }
        else {
            View.InitHistory();
            proxy.RqHistory();
        }
    }

    private void OnFight(ArenaOpponent opponent) {
        // Fighting is blocked in order: an active cool-down opens the reset dialog, no remaining
        // attempts opens the buy dialog, and zero team power opens squad setup. Only when all
        // three checks pass is the fight request sent.
        if (proxy.GetChallengeCD() > 0) {
            OnResetCD();
            return;
        }
        if (proxy.ArenaSimpleInfo.RemainTimes <= 0) {
            OnBuyTimes();
            return;
        }
        ulong fight = proxy.CalcArenaPower();
        if (fight <= 0) {
            App.GUIMgr.OpenDialog(GUIDialogId.ArenaTeam, null);
            return;
        }

        proxy.RqFight(opponent.id, opponent.Rank, () => {
            Debug.LogError("fail");
        });
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    private void OnBuyTimes() {
        BuyPointInfo buyInfo = new BuyPointInfo();
        buyInfo.strTitle = DI18n.T("dialog.arena.buy_times.title");
        buyInfo.strBuyTimes = DI18n.T("dialog.arena.buy_times.times_left");
        buyInfo.strNextVip = DI18n.T("dialog.arena.buy_times.vip_extra_times");
        buyInfo.strMsg = null;
        buyInfo.strBuyResult = DI18n.T("dialog.arena.buy_times.desc");
        buyInfo.strIncreaseVipDesc = DI18n.T("dialog.arena.buy_times.no_times_desc");
        buyInfo.strBuy = DI18n.T("button.buy_arena_times");
        buyInfo.maxBuyTimes = proxy.GetMaxBuyTimes();
        buyInfo.buyTimesToday = proxy.ArenaSimpleInfo.PurchaseTimes;
        buyInfo.VipField = "buy_arena_times";
        buyInfo.CallbackGetCost = buyTime => {
            // buyTime is the number of purchases already made, so the cost comes from the config
            // row for the next purchase (buyTime + 1).
            GDSKit.arena_vip_times cfg = GDSKit.arena_vip_times.GetInstance(buyTime + 1);
            return cfg.need_gold;
        };
        buyInfo.CallbackBuyPoint = () => {
            proxy.RqBuyTimes();
        };

        if (null != App.GUIMgr) {
            App.GUIMgr.OpenDialog(GUIDialogId.SkillPoint, buyInfo);
        }
    }

    private void OnResetCD() {        
        string value = GDSKit.parameter.GetInstance("arena_change_cd_need_gold").parameter_value;
        GoldFinishInfo info = new GoldFinishInfo();
        // The same config string supplies both the numeric price and the value substituted into
        // the confirm text.
        info.gold = int.Parse(value);
        info.buy = DI18n.T("button.instant_arena_cd");
        info.confirm = DI18n.T("dialog.arena.instant_arena_cd").Replace("%{arena_change_cd_need_gold}", value);
        info.callbackConfirm = () => {
            if (App.ProxyMgr.PlayerProxy.IsEnoughGold(info.gold)) {
                // The cool-down is checked again on confirm because it may have run out while the
                // dialog was open. Without enough gold, confirming sends nothing.
                if (proxy.GetChallengeCD() > 0) {
                    proxy.RqResetCD();
                }
            }
        };
        App.GUIMgr.OpenDialog(GUIDialogId.GoldFinish, info);
    }

    //布阵
    private void OnSquad() {
        App.GUIMgr.OpenDialog(GUIDialogId.ArenaTeam, null);
    }

    //竞技场商店
    private void OnArenaShop() {
        if (App.SceneMgr.CurrentSceneId == SceneId.scn_city) {
            // In the city the shop opens only after this dialog closes. Elsewhere the scene switch
            // opens it once the city loads, and the dialog closes at once.
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, () => {
                App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, ItemFilterType.ArenaShop, false });
            });
        }
        else {
            GameUtils.SwitchToCityScene(null, () => {
                App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, ItemFilterType.ArenaShop, false });
            }, null);
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        }
    }

    //刷新对手
    private void OnRefreshOpponent() {
        proxy.RqChangeOpponents();
        // The local refresh cool-down comes from config and is set right after the
        // change-opponents request is sent.
        proxy.RefreshCD = int.Parse(GDSKit.parameter.GetInstance("arena_change_challengers_cd").parameter_value);
    }

    private void OnReplay(string id) {
        proxy.RqBattleInfo(id);
    }

    private void OnShare(ChatShareInfo shareInfo) {
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_ARENAREPORT, shareInfo));
    }
}
