/// <summary>
/// An arena battle, fought in a city.
/// </summary>
public class ScenePvP_Arena : SceneBase
{
    public class PVPCityArenaArg : BattleSceneArg
    {
    }

    protected override string ViewPrefabName
    {
        get { return "BattleViewNew"; }
    }
}
