/// <summary>
/// A battle against a PvE target on the map.
/// </summary>
public class ScenePvE : SceneBase
{
    public class PVEWildArg : BattleSceneArg
    {
    }

    protected override string ViewPrefabName
    {
        get { return "BattleViewNew"; }
    }
}
