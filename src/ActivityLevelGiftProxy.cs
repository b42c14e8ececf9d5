/*
 * Keeps the latest growth fund quest reply and passes it on as an event. It also sends the two
 * growth fund requests, each with the caller's success and fail callbacks. Listening starts in
 * DoInit and stops in DoDestroy, which also drops the stored reply.
 */
using proto_structs;

/// <summary>
/// The growth fund quests: GROWTH_FUND_QUEST replaces them and posts RecvGrowthQuest. The fund is
/// activated once, then each quest completed is claimed.
/// </summary>
public class ActivityLevelGiftProxy : Proxy
{
    public RpGrowthFundQuest FundQues;

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.GROWTH_FUND_QUEST, OnRpGrowthFundQuest);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.GROWTH_FUND_QUEST, OnRpGrowthFundQuest);
        FundQues = null;
    }

    void OnRpGrowthFundQuest(object rp)
    {
        // A reply of any other type leaves FundQues null, and that null is posted with the event
        // as well.
        FundQues = rp as RpGrowthFundQuest;
        App.EventMgr.Post(EventId.RecvGrowthQuest, FundQues);
    }

    public void ReqActiveGrowthFund(SocketMgr.SuccessCallback successCallback, SocketMgr.FailCallbak failCallback)
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(common.RequestId.H_POST_ACTIVATE_GROWTH_FUND, rq.seqNum, rq, true, successCallback, failCallback);
    }

    public void ReqClaimGrowthFundQuest(uint questId, SocketMgr.SuccessCallback successCallback, SocketMgr.FailCallbak failCallback)
    {
        // A typed request carries its sequence number in rqData, unlike the bare RqData used for
        // activation.
        RqClaimGrowthFundQuest rq = RequestVO.Create<RqClaimGrowthFundQuest>();
        rq.questId = questId;
        App.SocketMgr.SendProto(common.RequestId.H_POST_CLAIM_GROWTH_FUND_QUEST, rq.rqData.seqNum, rq, true, successCallback, failCallback);
    }
}
