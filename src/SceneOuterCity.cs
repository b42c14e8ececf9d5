/// <summary>
/// One of the player's outer cities; entered with the city's index.
/// </summary>
public class SceneOuterCity : SceneBase
{
    protected override string ViewPrefabName
    {
        get { return "OuterCityView"; }
    }

    protected override void OnEnter(object arg)
    {
        if (OuterCityView.Current != null)
        {
            OuterCityView.Current.outerCityIndex = (int)arg;
        }
    }
}
