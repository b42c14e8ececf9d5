/// <summary>
/// Sends a request that carries nothing but its id (with the request mask), as the screens' buttons
/// do for the server actions that need no argument.
/// </summary>
public static class ScreenRequests
{
    public static void SendEmpty(common.RequestId requestId, SocketMgr.SuccessCallback successCallback = null)
    {
        proto_structs.RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(requestId, rq.seqNum, rq, true, successCallback);
    }
}
