/// <summary>
/// The daily activity: the player's score today and the reward boxes it opens.
/// </summary>
public class DailyActivityDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblScore;
    public UIGrid boxGrid;
}
