/// <summary>
/// The camp war's rewards by rank.
/// </summary>
public class CampWarRankRewardDialog : PlainDialog
{
    public UIGrid rewardGrid;
}
