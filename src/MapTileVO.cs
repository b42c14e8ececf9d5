using System;
using proto_structs;

/// <summary>
/// The names the screens give the capital's own building (CapitalBuildingType.MAIN) when they
/// compare a capital tile's building type.
/// </summary>
public static class CapitalType
{
    public const CapitalBuildingType Center = CapitalBuildingType.MAIN;
    public const CapitalBuildingType Base = CapitalBuildingType.MAIN;
    public const CapitalBuildingType CAPITAL = CapitalBuildingType.MAIN;
    public const CapitalBuildingType CAPITAL_TYPE_NORMAL = CapitalBuildingType.MAIN;
    public const CapitalBuildingType CAPT_TYPE_KING_CAPITAL = CapitalBuildingType.MAIN;
}

/// <summary>
/// One tile of the 800 x 800 world map, decoded from the map file's 32-bit tile word: bits 0-3
/// the tile type, 4-6 the camp, 7-9 camp1 (a sub-camp, or a neighbour's place for mountain
/// edges), 10-11 the block type, 12-15 the level (land tier), 16-23 the PvE level and 24-31 the
/// index of the building the tile belongs to (fortress or capital building id). A decoder may
/// fill a VO the caller keeps, so one VO serves a whole scan.
/// </summary>
public class MapTileVO
{
    /// <summary>
    /// A VO kept for scans that decode tiles one after another.
    /// </summary>
    public static MapTileVO StaticTileVO = new MapTileVO();

    private static readonly string[] CAMP_NAMES = { "n", "w", "e", "s", "neutral" };

    public Coord coord;
    public MapTileType type;
    public int camp;
    public int camp1;
    public MapBlockType blockType;
    public int level;
    public int pveLevel;
    public int index;

    public CampType campType
    {
        get { return (CampType)camp; }
    }

    public static MapTileVO TileDecodeLocal(uint tile, Coord coord, MapTileVO fill = null)
    {
        MapTileVO vo = fill ?? new MapTileVO();
        vo.coord = coord;
        vo.type = (MapTileType)(tile & 0xF);
        vo.camp = (int)((tile >> 4) & 0x7);
        vo.camp1 = (int)((tile >> 7) & 0x7);
        vo.blockType = (MapBlockType)((tile >> 10) & 0x3);
        vo.level = (int)((tile >> 12) & 0xF);
        vo.pveLevel = (int)((tile >> 16) & 0xFF);
        vo.index = (int)(tile >> 24);
        return vo;
    }

    /// <summary>
    /// This tile's values copied into fill, which is returned.
    /// </summary>
    public MapTileVO Clone(MapTileVO fill)
    {
        fill.coord = coord;
        fill.type = type;
        fill.camp = camp;
        fill.camp1 = camp1;
        fill.blockType = blockType;
        fill.level = level;
        fill.pveLevel = pveLevel;
        fill.index = index;
        return fill;
    }

    public bool IsSameCamp(CampType other)
    {
        return camp == (int)other;
    }

    public bool IsSameCamp(int other)
    {
        return camp == other;
    }

    public bool IsSameCamp(MapTileVO other)
    {
        return camp == other.camp;
    }

    public bool IsNeutral()
    {
        return IsSameCamp(CampType.CAMP_TYPE_NEUTRAL);
    }

    /// <summary>
    /// Marches cross forest slowly.
    /// </summary>
    public bool IsSlowDown()
    {
        return type == MapTileType.Block && blockType == MapBlockType.Forest;
    }

    /// <summary>
    /// No protection may be raised on the capital and the towns or on the tiles around them.
    /// </summary>
    public bool NotAllowProtection()
    {
        return type == MapTileType.Capital || type == MapTileType.Attachment ||
               type == MapTileType.TownUnit || type == MapTileType.TownAttachment;
    }

    /// <summary>
    /// The border fortress rule of a stronghold tile, by its index; null where none is set.
    /// </summary>
    public GDSKit.border_fortress_rule GetStrongholdGDS()
    {
        string tileId = index.ToString();
        return GDSKit.border_fortress_rule.HasInstance(tileId) ? GDSKit.border_fortress_rule.GetInstance(tileId) : null;
    }

    /// <summary>
    /// A stronghold stands between two camps; the tile's camp is the one on its left.
    /// </summary>
    public CampType GetStrongholdLeftCamp()
    {
        return campType;
    }

    public int GetCapitalFortressId()
    {
        return index;
    }

    /// <summary>
    /// Building 0 of the capital is the capital itself, the others are its fortresses.
    /// </summary>
    public CapitalBuildingType GetCapitalType()
    {
        return index == 0 ? CapitalBuildingType.MAIN : CapitalBuildingType.FORTRESS;
    }

    public static string Camp2String(int camp)
    {
        return camp >= 0 && camp < CAMP_NAMES.Length ? CAMP_NAMES[camp] : string.Empty;
    }

    /// <summary>
    /// The camp a table names ("n", "w", "e", "s" or "neutral", in any case).
    /// </summary>
    public static CampType String2Camp(string name)
    {
        int camp = Array.IndexOf(CAMP_NAMES, name == null ? null : name.ToLower());
        return camp < 0 ? CampType.CAMP_TYPE_NEUTRAL : (CampType)camp;
    }

    /// <summary>
    /// The camp across the map: north faces south, west faces east.
    /// </summary>
    public static CampType GetOppositeCamp(CampType camp)
    {
        switch (camp)
        {
            case CampType.CAMP_TYPE_N: return CampType.CAMP_TYPE_S;
            case CampType.CAMP_TYPE_S: return CampType.CAMP_TYPE_N;
            case CampType.CAMP_TYPE_W: return CampType.CAMP_TYPE_E;
            case CampType.CAMP_TYPE_E: return CampType.CAMP_TYPE_W;
            default: return camp;
        }
    }

    /// <summary>
    /// The neighbouring camp on the left, going round north, west, south, east.
    /// </summary>
    public static CampType GetLeftCamp(CampType camp)
    {
        switch (camp)
        {
            case CampType.CAMP_TYPE_N: return CampType.CAMP_TYPE_W;
            case CampType.CAMP_TYPE_W: return CampType.CAMP_TYPE_S;
            case CampType.CAMP_TYPE_S: return CampType.CAMP_TYPE_E;
            case CampType.CAMP_TYPE_E: return CampType.CAMP_TYPE_N;
            default: return camp;
        }
    }
}
