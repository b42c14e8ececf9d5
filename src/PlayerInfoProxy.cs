using proto_structs;

/// <summary>
/// Player names and icons, renaming, and the other players' details: PLAYER_DETAIL_INFO posts
/// PlayerDetailInfo, PLAYER_SIMPLE_INFO posts PlayerSimpleInfo, CHECK_PLAYER_NAME posts
/// PlayerNameCheck, each with what came.
/// </summary>
public class PlayerInfoProxy : Proxy
{
    /// <summary>
    /// Gold a rename costs after the first, free one.
    /// </summary>
    public const int ReanmeCostGold = 500;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.PLAYER_DETAIL_INFO, OnRpPlayerDetailInfo);
        App.SocketMgr.AddListener(common.ResponseId.CHECK_PLAYER_NAME, OnRpCheckPlayerName);
        App.SocketMgr.AddListener(common.ResponseId.PLAYER_SIMPLE_INFO, OnRpPlayerSimpleInfo);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.PLAYER_DETAIL_INFO, OnRpPlayerDetailInfo);
        App.SocketMgr.RmListener(common.ResponseId.CHECK_PLAYER_NAME, OnRpCheckPlayerName);
        App.SocketMgr.RmListener(common.ResponseId.PLAYER_SIMPLE_INFO, OnRpPlayerSimpleInfo);
    }

    void OnRpPlayerDetailInfo(object rp)
    {
        App.EventMgr.Post(EventId.PlayerDetailInfo, rp as RpPlayerDetailInfo);
    }

    void OnRpCheckPlayerName(object rp)
    {
        App.EventMgr.Post(EventId.PlayerNameCheck, rp as RpCheckPlayerName);
    }

    /// <summary>
    /// Sprite of a player icon id: the head size for lists, the middle size for the profile.
    /// </summary>
    public string GetPlayerIconSpriteName(PlayerIconType type, string icon)
    {
        return (type == PlayerIconType.Head ? "player_head_" : "player_middle_") + icon;
    }

    /// <summary>
    /// The camp's logo, as the rank lists show it.
    /// </summary>
    public static string GetCampSmallIcon(CampType camp)
    {
        return RankListProxy.CampIcon[(int)camp];
    }

    public void Rename(string name, SocketMgr.SuccessCallback successCallback)
    {
        SendOperation(PlayerInfoOperationType.CHANGE_PLAYER_NAME, name, successCallback);
    }

    /// <summary>
    /// Asks whether the name may be taken; the answer comes as CHECK_PLAYER_NAME.
    /// </summary>
    public void CheckName(string name)
    {
        SendOperation(PlayerInfoOperationType.CHECK_PLAYER_NAME, name, null);
    }

    private void SendOperation(PlayerInfoOperationType type, string name, SocketMgr.SuccessCallback successCallback)
    {
        RqPlayerInfoOperation rq = RequestVO.Create<RqPlayerInfoOperation>();
        rq.type = type;
        rq.playerName = name;
        App.SocketMgr.SendProto(common.RequestId.H_PLAYER_INFO_OPERATION, rq.rqData.seqNum, rq, true, successCallback);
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
