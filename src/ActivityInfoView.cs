/// <summary>
/// What every activity view shows: the activity's name, its description and the time it has left.
/// </summary>
public class ActivityInfoView : GUIView
{
    public UILabel lblTitle;
    public UILabel lblDesc;
    public UILabel lblTime;

    public void SetData(ActivityData data)
    {
        lblTitle.text = data.name;
        lblDesc.text = DI18n.T("activity." + data.type.ToString().ToLower() + ".desc");
    }

    public void SetRemainingTime(bool show, int seconds)
    {
        lblTime.gameObject.SetActive(show);
        lblTime.text = TimeFormatter.FormatH2M2S2Colon(seconds);
    }
}
