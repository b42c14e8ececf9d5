using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;
using Xunit;

/// <summary>
/// Requests the client's own proxies send, in the city the game logs into, against the server
/// stand-in: a training's speed-up, the quests' claims and a ranking, each answered from what the
/// server keeps.
/// </summary>
public class ServerTests : IClassFixture<GameAgainstServerFixture>
{
    private readonly GameAgainstServerFixture mGame;

    public ServerTests(GameAgainstServerFixture game)
    {
        mGame = game;
    }

    private static bool Posted(EventId id, System.Action action, out object param)
    {
        object got = null;
        bool seen = false;
        EventKit.EventMgr.PostDelegate watch = (posted, value) =>
        {
            if (posted == id)
            {
                got = value;
                seen = true;
            }
        };
        App.EventMgr.PostHandler += watch;
        try
        {
            action();
            NetTests.RunUntil(() => seen);
        }
        finally
        {
            App.EventMgr.PostHandler -= watch;
        }
        param = got;
        return seen;
    }

    [Fact]
    public void ATrainingLastsItsTroopsTimeUntilItsSpeedUpEndsItForTheGoldItsTimeLeftCosts()
    {
        ulong gold = App.ProxyMgr.PlayerProxy.player.gold;
        ulong before = App.ProxyMgr.TroopProxy.GetMaxCanDismissTroopCount("cavalry", 1);

        App.ProxyMgr.TroopProxy.RequestTraining(RequestId.H_TRAIN_UNIT, "cavalry", 1, 60);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.TrainingJobs.Count == 1));
        JobVO job = App.ProxyMgr.JobProxy.TrainingJobs[0];
        Assert.Equal(60ul, job.Duration);
        App.ProxyMgr.JobProxy.RequestInstantJob(job.JobID);

        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.JobProxy.TrainingJobs.Count == 0));
        Assert.Equal(before + 60, App.ProxyMgr.TroopProxy.GetMaxCanDismissTroopCount("cavalry", 1));
        // A minute left costs one gold.
        Assert.Equal(gold - 1, App.ProxyMgr.PlayerProxy.player.gold);
    }

    [Fact]
    public void TheQuestsListedAreThoseTheClaimedOnesOpenAndADoneOneIsClaimedOnce()
    {
        // The first quest, a game level's, is claimed once its level is won: the build quest it
        // opens is done, the farm standing at its level; its claim opens the fortress's, not done yet.
        bool refused = false, first = false;
        App.ProxyMgr.GameLevelProxy.RequestChallengeMission(null);
        Assert.True(NetTests.RunUntil(() => App.ProxyMgr.PlayerProxy.player.completedChapter == 1));
        App.ProxyMgr.QuestProxy.ClaimReward(1, () => first = true);
        Assert.True(NetTests.RunUntil(() => first));
        object claimed;

        Assert.True(Posted(EventId.QuestAutoClaimedReceived, () => App.ProxyMgr.QuestProxy.OneKeyClaimReward(), out claimed));
        NetTests.RunUntil(() => !App.ProxyMgr.QuestProxy.GetAllQuests().Exists(q => q.questId == 2));
        App.ProxyMgr.QuestProxy.ClaimReward(2, null, () => refused = true);

        Assert.Equal(new uint[] { 2 }, ((RpClaimedQuests)claimed).list);
        Assert.DoesNotContain(App.ProxyMgr.QuestProxy.GetAllQuests(), q => q.questId == 2);
        Assert.False(App.ProxyMgr.QuestProxy.GetAllQuests().Find(q => q.questId == 3).isCompleted);
        Assert.True(NetTests.RunUntil(() => refused));
    }

    [Fact]
    public void TheGameLevelRankingActivityRanksThePlayersByTheGameLevelsTheyWon()
    {
        object received;
        Assert.True(Posted(EventId.ActivityGameLevelRankUpdate, () => App.ProxyMgr.ActivityGameLevelRankProxy.RequestData(), out received));

        RpGameLevelNumRkAcInfo ranking = (RpGameLevelNumRkAcInfo)received;
        Assert.Equal(mGame.Player.player.name, ranking.rankList[(int)ranking.rank - 1].name);
        Assert.Equal(mGame.Player.player.completedChapter, ranking.rankList[(int)ranking.rank - 1].num);
    }
}
