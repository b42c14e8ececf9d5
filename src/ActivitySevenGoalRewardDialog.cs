/// <summary>
/// The big reward of the seven goals activity.
/// </summary>
public class ActivitySevenGoalRewardDialog : PlainDialog
{
}
