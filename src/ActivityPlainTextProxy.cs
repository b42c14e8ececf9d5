using proto_structs;

/// <summary>
/// The text-only activity the server sets up (CUSTOM_ACTIVITY_INFO): a title and its content.
/// </summary>
public class ActivityPlainTextProxy : Proxy
{
    public RpCustomActivityInfo CustomInfo;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.CUSTOM_ACTIVITY_INFO, OnRpCustomActivityInfo);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.CUSTOM_ACTIVITY_INFO, OnRpCustomActivityInfo);
        CustomInfo = null;
    }

    void OnRpCustomActivityInfo(object rp)
    {
        CustomInfo = rp as RpCustomActivityInfo;
    }
}
