namespace BattleV3
{
    /// <summary>
    /// The battle player as Lua's battle sees it: BindCustom registers the type for the battle
    /// script; no script or caller uses a member of it yet.
    /// </summary>
    public class BattlePlayerToLua
    {
    }
}
