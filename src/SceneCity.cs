/// <summary>
/// The player's own city.
/// </summary>
public class SceneCity : SceneBase
{
    protected override string ViewPrefabName
    {
        get { return "CityView"; }
    }
}
