using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// The mystery shop tab: shows the loading state and asks PlayerItemProxy for the shop; its arrival
/// (the offer, after a buy or a refresh as well) fills the view with the wares on offer, the
/// heartbeat counts the refresh down and a player update refreshes the soul balance. A ware's buy
/// button buys one of it; the refresh button asks the server for a new offer.
/// </summary>
public class BlackMarketShopMediator : ShowHideMediator<BlackMarketShopView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.GetBlackMarketItems, OnItems);
        AddListener(EventId.HeartBeat, param1 => View.UpdateView());
        AddListener(EventId.PlayerUpdate, param1 => View.OnPlayerChange());
        View.buyHandle = OnBuy;
        UIEventListener.Get(View.refreshBtn.gameObject).onClick = OnRefresh;
        RpBlackMarketList list = App.ProxyMgr.PlayerItemProxy.GetBlackMarketList();
        if (list != null)
        {
            OnItems(list);
        }
        else
        {
            View.ShowBlackMarketShopLoading();
        }
        App.ProxyMgr.PlayerItemProxy.GetMysteryShopItem();
    }

    void OnItems(object param)
    {
        RpBlackMarketList list = param as RpBlackMarketList;
        List<BlackMarketItemVO> items = new List<BlackMarketItemVO>();
        foreach (ArenaShopRecord ware in list.wares)
        {
            BlackMarketItemVO vo = new BlackMarketItemVO();
            vo.gds = GDSKit.mystery_shop.GetInstance(ware.id);
            vo.dropItemVo = DropItemVO.CreatDropItemVO((ItemType)vo.gds.ware_content.ware_type, vo.gds.ware_content.ware_name, vo.gds.ware_content.ware_quantity);
            vo.bought = ware.times > 0;
            items.Add(vo);
        }
        View.SetData(items, list);
    }

    void OnBuy(BlackMarketItemVO vo)
    {
        App.ProxyMgr.PlayerItemProxy.BuyMysteryShopItem(vo.gds.ware_id, 1);
    }

    void OnRefresh(GameObject go)
    {
        RqData requestData = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(common.RequestId.H_PUT_BLACKMARKET_REFRESH_ITEMS, requestData.seqNum, requestData, true, null, null);
    }
}
