using UnityEngine;
using System.Collections.Generic;
using GDSKit;
using proto_structs;

namespace BattleV3
{
    /// <summary>
    /// What one battle starts from: the fighters of each side, in the order FighterManager adds
    /// them (attackers first), the side names, and the instructions the battle is played with.
    /// </summary>
    /// <summary>
    /// Battle inputs made from a battle's unit groups and from the tutorial's first game level.
    /// </summary>
    public partial class BattleInput
    {
        /// <summary>
        /// Fighter ids of walls and towers start here, above the 20 troop slots of both sides.
        /// </summary>
        private const int BUILDING_ID_START = 20;

        /// <summary>
        /// Squads of both sides from the battle's unit groups. A defender with a wall level also
        /// fights with its wall and the wall's archer towers.
        /// </summary>
        public static BattleInput Create(Battle battle)
        {
            var input = new BattleInput();
            BattleUtil.FormatAttackerDefenderName(battle, out input.AttackerName, out input.DefenderName);
            if (battle.attacker != null)
            {
                for (int i = 0; i < battle.attacker.groups.Count; i++)
                {
                    input.AttackerList.Add(CreateSquad(battle.attacker.groups[i], true));
                }
            }
            if (battle.defender != null)
            {
                for (int i = 0; i < battle.defender.groups.Count; i++)
                {
                    input.DefenderList.Add(CreateSquad(battle.defender.groups[i], false));
                }
                int wallLevel = (int)battle.defender.wall_lvl;
                if (wallLevel > 0 && building_wall.HasInstance(wallLevel))
                {
                    input.AddWall(building_wall.GetInstance(wallLevel));
                }
            }
            return input;
        }

        /// <summary>
        /// The tutorial battle: the enemy squads of the first game level attack the player's city,
        /// which the level's own squads defend.
        /// </summary>
        public static BattleInput CreateFTE()
        {
            var input = new BattleInput();
            BattleUtil.FormatAttackerDefenderName(null, out input.AttackerName, out input.DefenderName);
            MarchTeam enemy = App.ProxyMgr.MarchTeamProxy.GetGameLevelEnemyTeam(1);
            MarchTeam npc = App.ProxyMgr.MarchTeamProxy.GetGameLevelNPCTeam(1);
            for (int i = 0; i < enemy.generalList.Count; i++)
            {
                input.AttackerList.Add(CreateSquad(enemy.generalList[i], true));
            }
            for (int i = 0; i < npc.generalList.Count; i++)
            {
                input.DefenderList.Add(CreateSquad(npc.generalList[i], false));
            }
            return input;
        }

        private void AddWall(building_wall wall)
        {
            var wallAttr = new FighterAttr();
            wallAttr.Set(FighterAttrType.Life, wall.wall_health);
            DefenderList.Add(CreateBuilding(BUILDING_ID_START, FighterType.Wall, wallAttr, BattleConfig.FighterInitialX[19], BattleConfig.FighterInitialY[19]));

            var towerAttr = new FighterAttr();
            towerAttr.Set(FighterAttrType.Life, wall.wall_health);
            towerAttr.Set(FighterAttrType.Attack, wall.tower_attack);
            towerAttr.Set(FighterAttrType.AttackSpeed, wall.tower_attack_speed);
            towerAttr.Set(FighterAttrType.Range, wall.tower_range);
            towerAttr.Set(FighterAttrType.Hit, wall.tower_hit);
            towerAttr.Set(FighterAttrType.Dodge, wall.tower_dodge);
            towerAttr.Set(FighterAttrType.Crit, wall.tower_crit);
            int towers = System.Math.Min(wall.archer_counts, BattleConfig.TowerPosX.Length);
            for (int i = 0; i < towers; i++)
            {
                DefenderList.Add(CreateBuilding(BUILDING_ID_START + 1 + i, FighterType.Tower, towerAttr, BattleConfig.TowerPosX[i], BattleConfig.TowerPosY[i]));
            }
        }

        /// <summary>
        /// pos is the squad's 1-based place in its march team; attackers take ids 0-9 and
        /// defenders 10-19, at the starting place of that slot.
        /// </summary>
        private static FighterInput CreateSquad(UnitGroupInfo group, bool isAttacker)
        {
            return CreateSquad(group.pos, group.unit_name, group.unit_level, (int)group.unit_qty,
                group.hero_name, group.hero_level, (uint)group.hero_evolve, isAttacker);
        }

        private static FighterInput CreateSquad(General general, bool isAttacker)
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
            // A monster shows as the troops of its type, human or not as its row says.
            if (monster_stats.HasInstance(troopType))
            {
                monster_stats monster = monster_stats.GetInstance(troopType);
                data.IsHuman = monster.ishuman != 0;
                data.TroopType = monster.monster_type;
            }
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
        private static FighterInput CreateBuilding(int id, FighterType type, FighterAttr attr, float x, float y)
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
