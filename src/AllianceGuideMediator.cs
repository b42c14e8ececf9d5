/// <summary>
/// Shows the alliance guide; OK opens the alliance screen to find one and closes.
/// </summary>
public class AllianceGuideMediator : Mediator<AllianceGuideView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.alliance_guide.title"), DI18n.T("dialog.alliance_guide.desc"), DI18n.T("button.join_alliance"));
        View.hdlOk = () => View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, () => App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.AllianceView, null));
    }
}
