/// <summary>
/// The alliance's city war tab: asks CityWarProxy for the cities at war; their arrival fills the
/// buffs and occupations, a city's update refreshes it.
/// </summary>
public class AllianceCityWarViewMediator : ShowHideMediator<AllianceCityWarView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.Init();
        AddListener(EventId.OnCityListReceived, View.OnCityListReceived);
        AddListener(EventId.UpdateCityWarInfo, View.OnUpdateCityInfo);
    }

    public override void OnShow()
    {
        base.OnShow();
        App.ProxyMgr.CityWarProxy.RequestAllCityWarList();
    }
}
