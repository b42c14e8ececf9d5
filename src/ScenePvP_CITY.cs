/// <summary>
/// A battle in a player's city.
/// </summary>
public class ScenePvP_CITY : SceneBattle
{
    public class PVPCityArg : BattleSceneArg
    {
    }

    protected override BattleV3.WatchType WatchType
    {
        get { return BattleV3.WatchType.PVP_CITY; }
    }
}
