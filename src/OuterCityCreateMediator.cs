/// <summary>
/// Opened with an outer city's index: shows its kind and state; OK closes.
/// </summary>
public class OuterCityCreateMediator : Mediator<OuterCityCreateDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        int index = (int)param;
        View.SetTexts(DI18n.T("dialog.outer_city.create.title"), DI18n.T("dialog.outer_city.create.desc"), DI18n.T("button.confirm"));
        View.lblCityType.text = DI18n.T("outer_city.type." + App.ProxyMgr.OuterCityProxy.GetCityType(index).ToString().ToLower());
        View.lblState.text = DI18n.T("outer_city.state." + App.ProxyMgr.OuterCityProxy.GetOuterCityState(index).ToString().ToLower());
        View.hdlOk = () => View.CloseSelf();
    }
}
