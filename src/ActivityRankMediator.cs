/// <summary>
/// A ranking activity's mediator: its button closes the activity dialog and opens the rank list on
/// the ranking the activity is judged on.
/// </summary>
public class ActivityRankMediator<T> : ActivityInfoMediator<T> where T : ActivityRankView
{
    protected virtual RankListView.FilterTitleType RankTitle { get { return RankListView.FilterTitleType.Player; } }
    protected virtual RankListView.PlayerFilterType RankFilter { get { return RankListView.PlayerFilterType.Power; } }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.lblRankBtnText.text = DI18n.T("button.check_rank");
        UIEventListener.Get(View.btnCheckRank.gameObject).onClick = go =>
        {
            App.GUIMgr.CloseDialog(GUIDialogId.ActivityDialog);
            var choice = new Tupple<RankListView.FilterTitleType, RankListView.PlayerFilterType>();
            choice.Item1 = RankTitle;
            choice.Item2 = RankFilter;
            App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.RankListView, choice, false);
        };
    }
}
