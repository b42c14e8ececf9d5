/// <summary>
/// The view of the seven goals activity: the goals reached of all, and a box a score reward.
/// </summary>
public class ActivitySevenGoalView : ActivityInfoView
{
    public UILabel lblScore;
    public UIGrid boxGrid;
}
