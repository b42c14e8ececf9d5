/// <summary>
/// An arena battle, fought in a city.
/// </summary>
public class ScenePvP_Arena : SceneBattle
{
    public class PVPCityArenaArg : BattleSceneArg
    {
    }

    protected override BattleV3.WatchType WatchType
    {
        get { return BattleV3.WatchType.PVP_ARENA; }
    }
}
