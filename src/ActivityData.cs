/// <summary>
/// How an activity shows in the activity list: its icon and name, and the Lua layout or the view
/// that opens for it; checkNew marks it new until seen.
/// </summary>
public class ActivityData
{
    public ActivityType type;
    public string icon;
    public string name;
    public string layoutName;
    public GUIViewId subViewID;
    public bool checkNew;

    public ActivityData(ActivityType type)
    {
        this.type = type;
    }
}
