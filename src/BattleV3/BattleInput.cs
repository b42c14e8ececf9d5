using System.Collections.Generic;
using GDSKit;
using proto_structs;

namespace BattleV3
{
    /// <summary>
    /// What one battle starts from: the fighters of each side, in the order FighterManager adds
    /// them (attackers first), the side names, and the instructions the battle is played with.
    /// </summary>
    public class BattleInput
    {
        /// <summary>
        /// Fighter ids of walls and towers start here, above the 20 troop slots of both sides.
        /// </summary>
        private const int BUILDING_ID_START = 20;

        public List<FighterInput> AttackerList = new List<FighterInput>();
        public List<FighterInput> DefenderList = new List<FighterInput>();
        public string AttackerName;
        public string DefenderName;
        public List<Instruction> Instructions = new List<Instruction>();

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
                    input.AttackerList.Add(FighterInput.CreateSquad(battle.attacker.groups[i], true));
                }
            }
            if (battle.defender != null)
            {
                for (int i = 0; i < battle.defender.groups.Count; i++)
                {
                    input.DefenderList.Add(FighterInput.CreateSquad(battle.defender.groups[i], false));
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
                input.AttackerList.Add(FighterInput.CreateSquad(enemy.generalList[i], true));
            }
            for (int i = 0; i < npc.generalList.Count; i++)
            {
                input.DefenderList.Add(FighterInput.CreateSquad(npc.generalList[i], false));
            }
            return input;
        }

        private void AddWall(building_wall wall)
        {
            var wallAttr = new FighterAttr();
            wallAttr.Set(FighterAttrType.Life, wall.wall_health);
            DefenderList.Add(FighterInput.CreateBuilding(BUILDING_ID_START, FighterType.Wall, wallAttr, BattleConfig.FighterInitialX[19], BattleConfig.FighterInitialY[19]));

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
                DefenderList.Add(FighterInput.CreateBuilding(BUILDING_ID_START + 1 + i, FighterType.Tower, towerAttr, BattleConfig.TowerPosX[i], BattleConfig.TowerPosY[i]));
            }
        }
    }
}
