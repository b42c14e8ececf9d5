using proto_structs;

public partial class GameLevelProxy
{
    /// <summary>
    /// Sends the march team against the next game level.
    /// </summary>
    public void RequestChallengeMission(string marchTeamId)
    {
        RqChallengeNextMission rq = RequestVO.Create<RqChallengeNextMission>();
        rq.marchTeamId = marchTeamId;
        App.SocketMgr.SendProto(common.RequestId.H_POST_CHALLENGE_NEXT_MISSION, rq.rqData.seqNum, rq, true);
    }
}
