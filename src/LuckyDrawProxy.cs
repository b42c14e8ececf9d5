using proto_structs;
/// <summary>
/// The lucky draw ponds: each LUCKY_DRAW_POND_LIST tells whether a free draw is open now and posts
/// LuckyDrawResultArrived with the list.
/// </summary>
public class LuckyDrawProxy : Proxy
{
    private bool mCanFreeDraw;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.LUCKY_DRAW_POND_LIST, OnRpLuckyDrawPondInfoList);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.LUCKY_DRAW_POND_LIST, OnRpLuckyDrawPondInfoList);
        mCanFreeDraw = false;
    }

    public bool IsCanFreeDraw()
    {
        return mCanFreeDraw;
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
