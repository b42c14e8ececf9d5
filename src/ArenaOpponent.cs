using proto_structs;

/// <summary>
/// A player (or, with no id, a robot) the arena offers to fight.
/// </summary>
public class ArenaOpponent
{
    public string id;
    public string name;
    public string Icon;
    public int Level;
    public int Rank;
    public ulong Power;
    public CampType camp;
}
