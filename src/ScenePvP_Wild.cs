/// <summary>
/// A battle between players out on the map.
/// </summary>
public class ScenePvP_Wild : SceneBattle
{
    public class PVPWildArg : BattleSceneArg
    {
    }

    protected override BattleV3.WatchType WatchType
    {
        get { return BattleV3.WatchType.PVP_WILD; }
    }
}
