/// <summary>
/// The big reward of the seven goals activity: what a score reward holds.
/// </summary>
public class ActivitySevenGoalRewardDialog : PlainDialog
{
    public UIGrid dropGrid;
}
