/*
 * Map enums for terrain blocks, tile kinds with explicit codes, and tile kinds in the view.
 */
using UnityEngine;

public enum MapBlockType
{
    Sea=0,
    Mountain=1,
    Forest=2,
    Empty=3
}
public enum MapTileType
{
    /// <summary>
    /// Tile codes start at 2, so casting 0 or 1 gives a value with no name.
    /// </summary>
    Block=2,
    Camp=3,
    PVE=4,
    Capital=5,
    Stronghold=6,
    Attachment=7,
    SuperResource=8,
    SuperResource_attachment=9,
    SuperPVE = 10,
    TownUnit = 11,
    TownAttachment = 12
}
public enum MapViewTileType
{
    City,
    AllianceBoossShell,
    Pve,
    PveBoss,
    Resource,
    Stronghold,
    SuperResource,
    Treasure,
    AllianceFlag,
    Territory,
    AllianceStrongHold,
    Capital,
    Fortress,
    Town,
}
