/*
 * Builds the prefab, icon and part names that map tiles are loaded by. Most names are fixed
 * constants. Resource, city and town part names are put together from camp, type, level or skin
 * and then stored in static dictionaries keyed by a packed uint or int, so each combination is
 * built only once. City names also read the skin and camp_leadership config tables.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;
using GDSKit;

public class MapPrefabDef
{
    public const string MAP_VIEW = "MapView";

    public const string MAP_TILE_SHELL_CITY = "MapTileCityShell";

    /// <summary>
    /// Three PVE tile shell prefabs. Their names suggest level bands.
    /// </summary>
    public const string MAP_TILE_PVE_1To10 = "MapTilePveShellMotor";
    public const string MAP_TILE_PVE_11To20 = "MapTilePveShellSword";
    public const string MAP_TILE_PVE_21To30 = "MapTilePveShellDefender";

    public const string MAP_TILE_SHELL_RESOURCE = "MapTileResourceShell";

    public const string MAP_TILE_SUPERPVE = "MapTileSuperPveShellGun";

    public const string MAP_TILE_PVE_BOSS = "MapTileShellPveBoss";
    public const string MAP_TILE_PVE_BOSS_PART = "MapTilePartPveBoss";

    public const string MAP_TILE_SHELL_STRONGHOLD = "MapTileStrongholdShell";
    public const string MAP_TILE_CAPITAL = "MapTileCapital";
    public const string MAP_TILA_FORTRESS = "MapTileFortress";

    public const string MAP_TILE_SHELL_TREASURE = "MapTreasureShell";
    public const string MAP_TILE_NORMAL_TREASURE   = "maptile_treasure_0";
    /// <summary>
    /// Prefix for treasure part names. The normal treasure part is this prefix followed by 0.
    /// </summary>
    public const string MAP_TILE_SHELL_TREASURE_PREFIX = "maptile_treasure_";


    public const string MAP_TILE_SHELL_ALLIANCEBOSS = "MapTileAllianceBossShell";
    public const string MAP_TILE_SHELL_ALLIANCEBOSS_PREFIX = "MapTilePveShell_boss_";

    /// <summary>
    /// 原来跳转0的组成部件
    /// </summary>
    private const string MAP_TILE_SILVER = "maptile_part_silver";
    private const string MAP_TILE_WOOD = "maptile_part_wood";
    private const string MAP_TILE_FOOD = "maptile_part_food";

    public const string BATTLE_WIN_MARCH_LINE      = "MapTroopWinnerMarchLine";
    public const string BATTLE_LOSE_MARCH_LINE     = "MapTroopLoserMarchLine";
    public const string RESOURCE_FULL_MARCH_LINE   = "MapTroopResourceFullMarchLine";
    public const string RESOURCE_EMPTY_MARCH_LINE  = "MapTroopResourceEmptyMarchLine";
    public const string MASS_MARCH_LINE            = "MapMassMarchLine";
    public const string TRANSPORT_TROOP_MARCH_LINE = "MapTroopreinforceEmptyMarchLine";

    public const string MAP_SUB_VIEW     = "SubMapView";
    public const string MAP_BLOCK_TMP    = "BlockTmp";
    public const string MAP_TILE_ATLAS   = "map_tile_atlas";
    public const string MAP_HIGHLIGHT   = "MapHighlight";
    public const string MAP_TERRITORY_BORDER   = "TerritoryBorderRenderData";
    public const string MAP_TILE_TERRITORY   = "AllianceTerritory";
    public const string MAP_TILE_ALLIANCE_FLAG   = "MapTileAllianceFlag";
    public const string MAP_TILE_ALLIANCE_STRONGHOLD = "MapTileAllianceStrongHold";

    public const string MAP_TILE_SUPER_RESOURCE_FOOD = "Alliance_super_food_tile";
    public const string MAP_TILE_SUPER_RESOURCE_WOOD = "Alliance_super_wood_tile";
    public const string MAP_TILE_SUPER_RESOURCE_SILVER = "Alliance_super_silver_tile";

    public const string TownMainUnitTilePfb = "MapTileTownMainUnit";
    public const string TownUnitTilePfb = "MapTileTownUnit";

    /// <summary>
    /// Level suffixes for resource parts. It has one entry, so 0 is the only valid level index and
    /// MapTileResourceLvCount is 1.
    /// </summary>
    private static string[] MapTileResourceLv = new string[] {"_lv1"};
    /// <summary>
    /// The three resource types, in the order food, wood, silver.
    /// </summary>
    public static ResourceType[] MapTileResourceTy = new ResourceType[]
    {
        ResourceType.RES_FOOD,
        ResourceType.RES_WOOD,
        ResourceType.RES_SILVER
    };
    /// <summary>
    /// Returns the icon name for a resource type. A type outside the three cases returns an empty
    /// string.
    /// </summary>
    public static string GetResourceTypeIcon(ResourceType eType)
    {
        string result = string.Empty;
        switch(eType)
        {
            case ResourceType.RES_FOOD:
                result = "icon_food";
                break;
            case ResourceType.RES_SILVER:
                result = "icon_silver";
                break;
            case ResourceType.RES_WOOD:
                result = "icon_wood";
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns the tile icon name for a resource type, or an empty string for any other type.
    /// </summary>
    public static string GetResourceTileIcon(ResourceType eType)
    {
        string result = string.Empty;
        switch(eType)
        {
            case ResourceType.RES_FOOD:
                result = "food_resource_tile_icon";
                break;
            case ResourceType.RES_SILVER:
                result = "silver_resource_tile_icon";
                break;
            case ResourceType.RES_WOOD:
                result = "wood_resource_tile_icon";
                break;
        }
        return result;
    }

    public static int MapTileResourceLvCount { get { return MapTileResourceLv.Length; } }

    /// <summary>
    /// Cache of built resource part names, keyed by the packed code from
    /// GetMapTileResourcePfbNameByIndex.
    /// </summary>
    private static Dictionary<uint, string> cachedResPfbNameDic = new Dictionary<uint, string>();

    public static string GetMapTileResourcePfbNameByIndex(CampType camp, ResourceType eType, uint sourceLevelIndex)
    {
        string pfbName = string.Empty;
        // The key packs camp above bit 24, type above bit 16 and the level index in the low bits,
        // then shifts the whole value left by 2. For example, camp 1, type 2 and index 0 give
        // (16777216 + 131072) << 2 = 67633152.
        uint keyCode = ((((uint)camp << 24) + ((uint)eType << 16) + sourceLevelIndex) << 2);

        if (cachedResPfbNameDic.TryGetValue(keyCode, out pfbName))
        {
            return pfbName;
        }

        // A type outside the three cases leaves the name empty, so only the suffixes remain.
        switch (eType)
        {
            case ResourceType.RES_FOOD:
                pfbName = MAP_TILE_FOOD;
                break;
            case ResourceType.RES_SILVER:
                pfbName = MAP_TILE_SILVER;
                break;
            case ResourceType.RES_WOOD:
                pfbName = MAP_TILE_WOOD;
                break;
        }



        string southStr = "_south";
        // For example, RES_FOOD with index 0 becomes maptile_part_food_south_lv1. An index of 1 or
        // more is past the end of MapTileResourceLv and throws.
        pfbName = pfbName + southStr + MapTileResourceLv[sourceLevelIndex];


        cachedResPfbNameDic.Add(keyCode, pfbName);
        return pfbName;
    }

    /// <summary>
    /// The level argument is not read. Every level maps to index 0, the only resource level suffix.
    /// </summary>
    public static string GetMapTileResourcePfbNameByLevel(CampType camp,
        ResourceType eType, uint sourceLevel)
    {
        uint sourceLevelIndex = 0;

        return GetMapTileResourcePfbNameByIndex(camp, eType, sourceLevelIndex);
    }

    public static string GetMapTileBuffPfbName()
    {
        return "maptile_part_buff";
    }

    private static Dictionary<uint, string> cachedCityPfbNameDic = new Dictionary<uint, string>();

    /// <summary>
    /// Resolves the city part prefab name. A known nonzero castle skin wins first. Next, a masses
    /// city uses its display level from BuildingUtils. Otherwise the leadership position's fortress
    /// model skin is used.
    /// </summary>
    public static string GetMapTileCityPfbName(uint cityLevel, CampPosition campLeadership,
        CastleSkin castleSkin)
    {
        string pfbName = string.Empty;
        uint keyCode = GetMapTileCityPfbKey(cityLevel, campLeadership, castleSkin);

        if (cachedCityPfbNameDic.TryGetValue(keyCode, out pfbName))
        {
            return pfbName;
        }

        // The skin is only used when the skin table has an entry for it. For a missing skin the
        // code falls through to the leadership branches, while the cache key still comes from the
        // skin id.
        if (castleSkin != null && castleSkin.skinId != 0 && skin.HasInstance((int)castleSkin.skinId))
        {
            skin skin = skin.GetInstance((int)castleSkin.skinId);
            pfbName = "maptile_part_city_skin_" + skin.skin_icon;
        }
        else if (campLeadership == CampPosition.POSITION_MASSES)
        {
            uint displayLevel = (uint)BuildingUtils.BuildingLevel2DispLevel("fortress", cityLevel);
            pfbName = "maptile_part_city_lv" + displayLevel.ToString();
        }
        else
        {
            camp_leadership leadership = camp_leadership.GetInstance((int)campLeadership);
            skin skin = skin.GetInstance(leadership.camp_fortressmodel);
            pfbName = "maptile_part_city_skin_" + skin.skin_icon;
        }

        cachedCityPfbNameDic.Add(keyCode, pfbName);
        return pfbName;
    }

    /// <summary>
    /// Builds the cache key for city names. For example, skin id 3 gives 4 &lt;&lt; 24, a masses
    /// city of level 5 gives 6, and every non-masses position without a skin shares 1 &lt;&lt; 24
    /// and so one cached name.
    /// </summary>
    public static uint GetMapTileCityPfbKey(uint cityLevel, CampPosition campLeadership,
        CastleSkin skin)
    {
        if (skin != null && skin.skinId != 0)
        {
            return (((uint)skin.skinId + 1) << 24);
        }
        else
        {
            if (campLeadership == CampPosition.POSITION_MASSES)
            {
                return cityLevel + 1;
            }
            else
            {
                return 1u << 24;
            }
        }
    }

    /// <summary>
    /// PVE boss levels 1 to 5 map to three part names: levels 1 and 2 to part 1, 3 and 4 to part 2,
    /// and 5 to part 3.
    /// </summary>
    private static Dictionary<uint, string> cachePveBossPfbNameDic = new Dictionary<uint, string>()
    {
        {1, MAP_TILE_PVE_BOSS_PART+"1"},
        {2, MAP_TILE_PVE_BOSS_PART+"1"},
        {3, MAP_TILE_PVE_BOSS_PART+"2"},
        {4, MAP_TILE_PVE_BOSS_PART+"2"},
        {5, MAP_TILE_PVE_BOSS_PART+"3"}
    };

    /// <summary>
    /// Returns the part name for a boss level, or null for any level outside 1 to 5.
    /// </summary>
    public static string GetPveBossPartName(uint level)
    {
        string pfbName = string.Empty;

        if (cachePveBossPfbNameDic.TryGetValue(level, out pfbName))
        {
            return pfbName;
        }

        return null;
    }

    /// <summary>
    /// Returns the boss level plus one as its key.
    /// </summary>
    public static uint GetPveBossPartKey(uint level)
    {
        return level + 1;
    }

    private static Dictionary<int, string> cachedTownTilePartNameDic = new Dictionary<int, string>();

    /// <summary>
    /// Builds a town part name from a level and a type. For example, level 2 and type 1 give key 21
    /// and the name TownPart_militarycity_common.
    /// </summary>
    public static string GetTownTilePartName(int townLevel, int townType)
    {
        string pfbName = string.Empty;

        // The key puts the level in the tens place and the type in the ones place.
        int keyCode = townLevel * 10 + townType;

        if (cachedTownTilePartNameDic.TryGetValue(keyCode, out pfbName))
        {
            return pfbName;
        }

        // _small，_common，_large，
        string levelStr = string.Empty;
        string typeStr  = string.Empty;

        if (townLevel == 1)
        {
            levelStr = "_small";
        }
        else if (townLevel == 2)
        {
            levelStr = "_common";
        }
        else if (townLevel == 3)
        {
            levelStr = "_large";
        }

        // cityshell: 0 do nothing  1: military 2: develop;
        if (townType == 1)
        {
            typeStr = "_militarycity";
        }
        else if (townType == 2)
        {
            typeStr = "_developmentcity";
        }

        // An unmatched level or type adds no suffix. Level 1 with type 0 gives TownPart_small.
        pfbName = "TownPart" + typeStr + levelStr;

        cachedTownTilePartNameDic.Add(keyCode, pfbName);
        return pfbName;
    }
}
