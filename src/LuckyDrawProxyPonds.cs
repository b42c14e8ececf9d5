using proto_structs;

public partial class LuckyDrawProxy
{
    partial void RegisterPondList(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.LUCKY_DRAW_POND_LIST, OnRpLuckyDrawPondInfoList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.LUCKY_DRAW_POND_LIST, OnRpLuckyDrawPondInfoList);
        }
    }

    /// <summary>
    /// A pond draws for free while it has free draws left today and its free cooldown is over.
    /// </summary>
    void OnRpLuckyDrawPondInfoList(object rp)
    {
        RpLuckyDrawPondInfoList list = rp as RpLuckyDrawPondInfoList;
        ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        mCanFreeDraw = false;
        foreach (LuckyDrawPondInfo pond in list.pondInfoList)
        {
            if (pond.freeTimes > 0 && pond.nextFreeAt <= now)
            {
                mCanFreeDraw = true;
            }
        }
        App.EventMgr.Post(EventId.LuckyDrawResultArrived, list);
    }
}
