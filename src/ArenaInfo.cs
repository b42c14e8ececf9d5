/*
 * Plain data holders for arena state: the full arena info with its opponent list, a smaller record
 * of remaining and purchased challenge counts, and one squad slot with a Create factory that fills
 * every field.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class ArenaInfo
{
    public int Rank = 0;
    public int Score = 0;
    public int RemainTimes = 0;
    public int PurchaseTimes = 0;
    public long UpdatedAt = 0;
    public long LastFightAt = 0;
    public List<ArenaOpponent> Opponents;
}

public class ArenaSimpleInfo
{
    public int RemainTimes;
    public int PurchaseTimes;
}

public class ArenaSquadInfo
{
    public string GeneralName;
    public string TroopType;
    public int TroopLevel;
    public int TroopQuantity;
    public int pos;

    /// <summary>
    /// Takes pos as the second argument, unlike the field order.
    /// </summary>
    public static ArenaSquadInfo Create(string generalName, int pos, string troopType, int troopLevel, int troopQty) {
        return new ArenaSquadInfo {
            GeneralName = generalName,
            pos = pos, 
            TroopType = troopType,
            TroopLevel = troopLevel,
            TroopQuantity = troopQty
        };
    }
}
