/// <summary>
/// Closes the city info view when the scene is tapped anywhere but a building that opens it again.
/// Removed with the chrome while a view is open, it takes that view's mediator with it.
/// </summary>
public class CityInfoMenuMediator : Mediator<CityInfoMenu>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.SceneClick, OnSceneClick);
    }

    public override void OnRemove()
    {
        App.GUIMgr.RmvAllSubviews(View);
        base.OnRemove();
    }

    void OnSceneClick(object param)
    {
        SceneClickType type = (SceneClickType)(int)param;
        if (type == SceneClickType.None || type == SceneClickType.CityBuildingDonotPopupCityInfo)
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
    }
}
