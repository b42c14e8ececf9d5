/// <summary>
/// A reward box of the daily (or camp war) activity: what it holds, and the collect button.
/// </summary>
public class DailyActivityCollectDialog : PlainDialog
{
    public UIGrid dropGrid;
}
