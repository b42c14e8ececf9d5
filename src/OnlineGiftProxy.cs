/*
 * Keeps the latest ONLINE_GIFT response from the socket and posts OnlineGift each time one
 * arrives. RequestClaimGift sends the claim and, on success, shows a toaster with the gift's item
 * and amount and posts RequestOnLineGiftSuccess. GetLeftTime reports the milliseconds until the
 * stored gift time.
 */
using UnityEngine;

using common;
using proto_structs;

public class OnlineGiftProxy : Proxy
{
    public OnlineGiftProxy()
    {
    }

    public override void DoInit()
    {
        App.SocketMgr.AddListener(ResponseId.ONLINE_GIFT, OnRpOnlineGift);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.ONLINE_GIFT, OnRpOnlineGift);
    }

    public RpOnlineGift online_gift { get; private set; }

    private void OnRpOnlineGift(object rp)
    {
        var online_gift = rp as RpOnlineGift;

        this.online_gift = online_gift;

        App.EventMgr.Post(EventId.OnlineGift, null);
    }

    public void RequestClaimGift()
    {
        var rq = RequestVO.CreateEmpty();
        // Captured before sending, so the toaster shows the gift that was requested even if a
        // newer response replaces online_gift first.
        var _online_gift = this.online_gift;

        App.SocketMgr.SendProto(RequestId.H_ONLINE_GIFT, rq.seqNum, rq,false,delegate() 
        {
            OnlineGiftToaster.OnlineGiftToasterInfo vo = new OnlineGiftToaster.OnlineGiftToasterInfo(_online_gift.itemName,_online_gift.amount);
            App.GUIMgr.ShowToaster(vo);
            App.EventMgr.Post(EventId.RequestOnLineGiftSuccess, null);

        }, null);
    }

    public long GetLeftTime()
    {
        if (online_gift == null)
        {
            // -2 means no gift data has arrived yet, while -1 below means the gift time has
            // already passed.
            return -2;
        }
        else
        {
            // Gift time in seconds is scaled to milliseconds; time 1000 with a server time of
            // 999500 ms leaves 500 ms.
            long time = online_gift.time * 1000L - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
            return time > 0? time: -1;
        }
    }
} // class OnlineGiftProxy
