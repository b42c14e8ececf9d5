using UnityEngine;
/// <summary>
/// Troop data block for showing in dialog
/// </summary>
public class TroopVO
{
    public TroopProxy.TroopType troopType;
    public string troopName;
    public int troopLevel;
    public ulong ownCount;
    public ulong inTeamCount;

    public TroopVO()
    {
    }



    //calculate shows things manually because it is much easier to compare/sort troops with realm(0,1,2)/name/level than name_level
    public string showName
    {
        // Looks up a key like "troop.<name>_<level>.name", built from the lower-case type name.
        get { return DI18n.T("troop."+troopName+"_"+troopLevel+".name"); }
    }

    public string textureName
    {
        get { return troopName+"_"+troopLevel; }
    }

    /// <summary>
    /// Higher levels sort first, for example level 3 before level 1. Equal levels sort by troopType
    /// enum value, ascending.
    /// </summary>
    public static int CompareTroopByLevel(TroopVO a, TroopVO b)
    {
        int ret = a.troopLevel.CompareTo(b.troopLevel);
        if(ret != 0)
        {
            return -ret;
        }
        return a.troopType.CompareTo(b.troopType);
    }
}
