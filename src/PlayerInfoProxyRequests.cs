using proto_structs;

/// <summary>
/// The requests for another player's details and the simple info that answers them.
/// </summary>
public partial class PlayerInfoProxy
{
    partial void RegisterSimpleInfo(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.PLAYER_SIMPLE_INFO, OnRpPlayerSimpleInfo);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.PLAYER_SIMPLE_INFO, OnRpPlayerSimpleInfo);
        }
    }

    void OnRpPlayerSimpleInfo(object rp)
    {
        RpPlayerSimpleInfo info = rp as RpPlayerSimpleInfo;
        App.EventMgr.Post(EventId.PlayerSimpleInfo, info.playerInfo);
    }

    public void GetPlayerDetailInfo(string playerId)
    {
        RqGetPlayerDetailInfo rq = RequestVO.Create<RqGetPlayerDetailInfo>();
        rq.playerId = playerId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_PLAYER_DETAIL_INFO, rq.rqData.seqNum, rq, true);
    }

    public void GetPlayerSimpleInfo(string playerId)
    {
        RqGetPlayerSimpleInfo rq = RequestVO.Create<RqGetPlayerSimpleInfo>();
        rq.playerId = playerId;
        App.SocketMgr.SendProto(common.RequestId.H_GET_PLAYER_SIMPLE_INFO, rq.rqData.seqNum, rq, true);
    }
}
