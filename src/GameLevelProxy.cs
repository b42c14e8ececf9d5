using proto_structs;

/// <summary>
/// The game levels (missions): the player plays them in order, so the level to play next is the
/// one after the last chapter completed.
/// </summary>
public class GameLevelProxy : Proxy
{
    public int GetCurrectMissionLevel()
    {
        return (int)App.ProxyMgr.PlayerProxy.player.completedChapter + 1;
    }

    /// <summary>
    /// The nearest game level from the current one on that gives a special reward; null when none
    /// is left.
    /// </summary>
    public GDSKit.game_level GetRecentSpecialRewardLevel()
    {
        int current = GetCurrectMissionLevel();
        GDSKit.game_level recent = null;
        GDSKit.game_level.Find(delegate(GDSKit.game_level level)
        {
            if (level.level >= current && level.game_level_special_reward != null && level.game_level_special_reward.Length > 0 &&
                (recent == null || level.level < recent.level))
            {
                recent = level;
            }
            return false;
        });
        return recent;
    }

    /// <summary>
    /// The team that takes on the level: a level that lends the player its NPC formation is fought
    /// with that team, which the player cannot edit; any other with the player's first available
    /// march team.
    /// </summary>
    public MarchTeam GetChallengeTeam(int level, out bool isNPC)
    {
        GDSKit.game_level gameLevel = GDSKit.game_level.GetInstance(level);
        isNPC = gameLevel.game_level_npc_unitformation != null && gameLevel.game_level_npc_unitformation.Length > 0;
        return isNPC ? App.ProxyMgr.MarchTeamProxy.GetGameLevelNPCTeam(level) : App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
    }

    /// <summary>
    /// Called when a game level battle's playback ends and the city shows again.
    /// </summary>
    public void OnEnterCityFromBattle()
    {
        App.EventMgr.Post(EventId.FTEGamelevelBattleEnd, null);
    }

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
