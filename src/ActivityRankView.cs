/// <summary>
/// A ranking activity: the activity and a button to the ranking it is judged on.
/// </summary>
public class ActivityRankView : ActivityInfoView
{
    public UIButton btnCheckRank;
    public UILabel lblRankBtnText;
}
