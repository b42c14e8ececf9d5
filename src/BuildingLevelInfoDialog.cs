/// <summary>
/// What each level of a building costs: one line a level (food, wood, silver, time).
/// </summary>
public class BuildingLevelInfoDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblLevels;
    public UIScrollView scrollView;
}
