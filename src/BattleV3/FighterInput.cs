using UnityEngine;
using GDSKit;
using proto_structs;

namespace BattleV3
{
    /// <summary>
    /// One fighter as a battle starts: its static data and its live info, whose Life is the
    /// unit's life times the troop quantity.
    /// </summary>
    public class FighterInput
    {
        public FighterData Data;
        public FighterInfo Info;

        /// <summary>
        /// pos is the squad's 1-based place in its march team; attackers take ids 0-9 and
        /// defenders 10-19, at the starting place of that slot.
        /// </summary>
        public static FighterInput CreateSquad(UnitGroupInfo group, bool isAttacker)
        {
            return CreateSquad(group.pos, group.unit_name, group.unit_level, (int)group.unit_qty,
                group.hero_name, group.hero_level, (uint)group.hero_evolve, isAttacker);
        }

        public static FighterInput CreateSquad(General general, bool isAttacker)
        {
            return CreateSquad(general.teamPosition, general.unitType, general.unitLevel, (int)general.unitQty,
                general.name, general.level, (uint)general.evolveTimes, isAttacker);
        }

        private static FighterInput CreateSquad(int pos, string troopType, int troopLevel, int quantity,
            string generalName, int generalLevel, uint evolveTimes, bool isAttacker)
        {
            var data = new FighterData();
            data.ID = pos - 1 + (isAttacker ? 0 : 10);
            data.PosInMarchTeam = pos;
            data.Type = FighterType.Troop;
            data.FactionID = isAttacker ? BattleConfig.FACTION_ATTACKER : BattleConfig.FACTION_DEFENDER;
            data.IsHuman = BattleUtil.IsHumanUnit(troopType);
            data.TroopType = troopType;
            data.TroopLevel = troopLevel;
            data.TroopQuantity = quantity;
            data.UnitAttr = UnitAttr(troopType, troopLevel);
            data.GeneralName = generalName;
            data.GeneralLevel = generalLevel;
            data.GeneralEvolveTimes = evolveTimes;

            var info = new FighterInfo();
            info.Position = BattleUtil.FighterID2LogicPos(pos - 1, isAttacker);
            info.Attr = data.UnitAttr.Clone();
            info.Attr.Set(FighterAttrType.Life, data.UnitAttr.Get(FighterAttrType.Life) * quantity);

            return new FighterInput { Data = data, Info = info };
        }

        /// <summary>
        /// A wall or tower of the defending city: one unit whose attributes are its whole strength.
        /// </summary>
        public static FighterInput CreateBuilding(int id, FighterType type, FighterAttr attr, float x, float y)
        {
            var data = new FighterData();
            data.ID = id;
            data.Type = type;
            data.FactionID = BattleConfig.FACTION_DEFENDER;
            data.TroopQuantity = 1;
            data.UnitAttr = attr;

            var info = new FighterInfo();
            info.Position = new Vector2(x, y);
            info.Attr = attr.Clone();

            return new FighterInput { Data = data, Info = info };
        }

        /// <summary>
        /// Human troops read troop_stats by type and level; monsters read monster_stats by name. An
        /// unknown unit has no attributes.
        /// </summary>
        private static FighterAttr UnitAttr(string troopType, int troopLevel)
        {
            var attr = new FighterAttr();
            if (troop_stats.HasInstance(troopType, troopLevel))
            {
                troop_stats stats = troop_stats.GetInstance(troopType, troopLevel);
                attr.Set(FighterAttrType.Life, stats.txt_life);
                attr.Set(FighterAttrType.Attack, stats.txt_attack);
                attr.Set(FighterAttrType.Defense, stats.txt_defense);
                attr.Set(FighterAttrType.AttackSpeed, stats.txt_attackspeed);
                attr.Set(FighterAttrType.MoveSpeed, stats.txt_movespeed);
                attr.Set(FighterAttrType.Range, stats.txt_range);
                attr.Set(FighterAttrType.Hit, stats.txt_troop_hit_rate);
                attr.Set(FighterAttrType.Dodge, stats.txt_troop_dodge_rate);
                attr.Set(FighterAttrType.Crit, stats.txt_troop_crit_rate);
                attr.Set(FighterAttrType.Impale, stats.txt_troop_impale);
            }
            else if (monster_stats.HasInstance(troopType))
            {
                monster_stats stats = monster_stats.GetInstance(troopType);
                attr.Set(FighterAttrType.Life, stats.life);
                attr.Set(FighterAttrType.Attack, stats.attack);
                attr.Set(FighterAttrType.Defense, stats.defense);
                attr.Set(FighterAttrType.AttackSpeed, stats.attack_speed);
                attr.Set(FighterAttrType.MoveSpeed, stats.move);
                attr.Set(FighterAttrType.Range, stats.range);
                attr.Set(FighterAttrType.Hit, stats.monster_hit_rate);
                attr.Set(FighterAttrType.Dodge, stats.monster_dodge_rate);
                attr.Set(FighterAttrType.Crit, stats.monster_crit_rate);
                attr.Set(FighterAttrType.Impale, stats.monster_impale);
            }
            return attr;
        }
    }
}
