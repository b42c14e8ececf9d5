/// <summary>
/// A battle in a player's city.
/// </summary>
public class ScenePvP_CITY : SceneBase
{
    public class PVPCityArg : BattleSceneArg
    {
    }

    protected override string ViewPrefabName
    {
        get { return "BattleViewNew"; }
    }
}
