/// <summary>
/// A battle between players out on the map.
/// </summary>
public class ScenePvP_Wild : SceneBase
{
    public class PVPWildArg : BattleSceneArg
    {
    }

    protected override string ViewPrefabName
    {
        get { return "BattleViewNew"; }
    }
}
