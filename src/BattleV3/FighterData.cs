/*
 * Fixed description of one fighter: id, slot in its march team, type, faction, human flag, troop
 * details, base attributes and its general.
 */
using System;

namespace BattleV3
{
    public class FighterData
    {
        public int ID;
        public int PosInMarchTeam;
        public FighterType Type;
        public int FactionID;
        public bool IsHuman;

        public string TroopType;
        public int TroopLevel;
        public int TroopQuantity;
        public FighterAttr UnitAttr;

        public string GeneralName;
        public int GeneralLevel;
        public uint GeneralEvolveTimes;
    }
}
