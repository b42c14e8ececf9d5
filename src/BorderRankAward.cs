using GDSKit;

/// <summary>
/// A camp war rank reward: the table row and the ranks, first to last, it goes to.
/// </summary>
public class BorderRankAward
{
    public border_fortress_reward gds;
    public int startRankIndex;
    public int endRandkIndex;
}
