using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The mystery shop tab: shows the loading state and asks PlayerItemProxy for the shop; its arrival
/// fills the view, the heartbeat counts the refresh down and a player update refreshes the soul
/// balance.
/// </summary>
public class BlackMarketShopMediator : ShowHideMediator<BlackMarketShopView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.GetBlackMarketItems, OnItems);
        AddListener(EventId.HeartBeat, param1 => View.UpdateView());
        AddListener(EventId.PlayerUpdate, param1 => View.OnPlayerChange());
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
        View.SetData(new List<BlackMarketItemVO>(), param as RpBlackMarketList);
    }
}
