/// <summary>
/// Shows the recruit icon among the top-left icons and opens the generals' view on a tap.
/// </summary>
public class GeneralRecruitMenuMediator : Mediator<GeneralRecruitMenu>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        UIEventListener.Get(View.btnRecruit.gameObject).onClick = go =>
        {
            App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, null);
        };
        View.isShown = true;
        App.GUIMgr.MainChrome.LayoutTopLeftIconMenus();
    }
}
