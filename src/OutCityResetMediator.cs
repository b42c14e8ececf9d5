/// <summary>
/// Opened with an outer city's index: shows its kind; OK closes it for the rebuild item's dialog
/// on that city (ItemConsumeMediator), which rebuilds it as the other kind.
/// </summary>
public class OutCityResetMediator : Mediator<OuterResetDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        int index = (int)param;
        View.SetTexts(DI18n.T("dialog.outer_city.reset.title"), DI18n.T("dialog.outer_city.reset.desc"), DI18n.T("button.confirm"));
        View.lblCityType.text = DI18n.T("outer_city.type." + App.ProxyMgr.OuterCityProxy.GetCityType(index).ToString().ToLower());
        View.hdlOk = () => View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, () => App.GUIMgr.OpenDialog(GUIDialogId.ItemConsumeDialog, index));
    }
}
