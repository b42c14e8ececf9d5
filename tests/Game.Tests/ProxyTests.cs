using Xunit;

public class ProxyTests
{
    // The buff tree BuffDataProxy sums: each source's cluster expands a buff over the levels
    // registered for its attribute, so a lookup names one full path.

    const string Wildcard = "[*]";

    static BuffDataCluster TroopCluster()
    {
        BuffDataCluster cluster = new BuffDataCluster(Wildcard);
        cluster.RegisterDependency("troop_attack", new string[][] {
            new string[] { "infantry", "cavalry" },
            new string[] { "neither", "siege" } });
        return cluster;
    }

    [Fact]
    public void AWildcardBuffReachesEveryRegisteredValueAndOnlyThose()
    {
        BuffDataCluster cluster = TroopCluster();
        cluster.AppendBuff(0.1, "troop_attack", Wildcard, "siege");

        Assert.Equal(0.1, cluster.GetBuff("troop_attack", "infantry", "siege"), 6);
        Assert.Equal(0.1, cluster.GetBuff("troop_attack", "cavalry", "siege"), 6);
        Assert.Equal(0, cluster.GetBuff("troop_attack", "infantry", "neither"));
    }

    [Fact]
    public void ALevelLeftOffCountsAsTheWildcardAndBuffsOnOnePathAddUp()
    {
        BuffDataCluster cluster = TroopCluster();
        cluster.AppendBuff(0.1, "troop_attack");
        cluster.AppendBuff(0.05, "troop_attack", "cavalry", "neither");

        Assert.Equal(0.15, cluster.GetBuff("troop_attack", "cavalry", "neither"), 6);
        Assert.Equal(0.1, cluster.GetBuff("troop_attack", "infantry", "siege"), 6);
    }

    [Fact]
    public void AnAttributeWithNoLevelsIsLookedUpByNameAndClearingDropsTheValues()
    {
        BuffDataCluster cluster = TroopCluster();
        cluster.AppendBuff(0.2, "research_speed");
        cluster.AppendBuff(0.3, "research_speed");
        Assert.Equal(0.5, cluster.GetBuff("research_speed"), 6);
        // A lookup deeper than the registered levels reads the full path it names.
        cluster.AppendBuff(1, "troop_attack", "infantry", "siege");
        Assert.Equal(1, cluster.GetBuff("troop_attack", "infantry", "siege", "extra"), 6);

        cluster.ClearBuffData();
        Assert.Equal(0, cluster.GetBuff("research_speed"));
    }

    // The battle field's points: an invalid point, and a step shortened to a length.

    [Fact]
    public void AStepIsShortenedToTheLimitKeepingItsDirectionAndAShortStepStays()
    {
        SpaceInfo.Offset step = new SpaceInfo.Offset(3, 4);
        step.Limit(0.5f);
        Assert.Equal(0.3f, step.x, 4);
        Assert.Equal(0.4f, step.y, 4);

        SpaceInfo.Offset shortStep = new SpaceInfo.Offset(0.1f, 0);
        shortStep.Limit(0.5f);
        Assert.Equal(0.1f, shortStep.x, 4);

        Assert.True(SpaceInfo.Invalid.IsInvalid);
        Assert.False(new SpaceInfo(0, 0).IsInvalid);
        Assert.Equal(System.Math.PI / 2, SpaceInfo.AngleFromOffset(0, 1), 4);
    }
}
