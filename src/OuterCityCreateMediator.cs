using proto_structs;

/// <summary>
/// Opened with an outer city's index: shows its kind and state and offers its two types, each
/// marked for the outer-city guide; OK builds the city as the type chosen and closes once it is
/// built.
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
        View.tglMilitary.GetComponentInChildren<UILabel>().text = DI18n.T("outer_city.type.city_type_military");
        View.tglEconomy.GetComponentInChildren<UILabel>().text = DI18n.T("outer_city.type.city_type_economy");
        FTEMask.AddTrigger(FTETriggerDefine.OuterCityCreateSelectMilitary, View.tglMilitary.gameObject);
        FTEMask.AddTrigger(FTETriggerDefine.OuterCityCreateSelectEconomy, View.tglEconomy.gameObject);
        View.hdlOk = () => App.ProxyMgr.OuterCityProxy.BuildOuterCity(index,
            View.tglEconomy.value ? SatelliteCityType.CITY_TYPE_ECONOMY : SatelliteCityType.CITY_TYPE_MILITARY, () => View.CloseSelf());
    }
}
