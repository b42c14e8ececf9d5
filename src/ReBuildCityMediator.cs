/// <summary>
/// Shows where the destroyed city stood and where it comes back; rebuild sends the city rebuild and
/// closes once the server agrees.
/// </summary>
public class ReBuildCityMediator : Mediator<ReBuildCityDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.rebuild_city.title"), DI18n.T("dialog.rebuild_city.desc"), DI18n.T("button.rebuild"));
        View.lblAreaBefore.text = App.ProxyMgr.CityProxy.city_rebuild_area_name_before;
        View.lblAreaAfter.text = App.ProxyMgr.CityProxy.city_rebuild_area_name_after;
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_REBUILD_CITY, () => View.CloseSelf());
    }
}
