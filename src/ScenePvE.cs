/// <summary>
/// A battle against a PvE target on the map.
/// </summary>
public class ScenePvE : SceneBattle
{
    public class PVEWildArg : BattleSceneArg
    {
    }

    protected override BattleV3.WatchType WatchType
    {
        get { return BattleV3.WatchType.PVE_WILD; }
    }
}
