/*
 * Central table of battle constants: timing, the logical battlefield box, the factors that turn
 * logical coordinates into actor space, faction hues and UI colors, and fixed start slots for
 * fighters and towers. BattleUtil reads most of these when placing fighters, testing bounds and
 * picking squad colors. The four troop-type dictionaries map archer, cavalry, pikeman and infantry
 * to resource names, split by human or zombie. The lookup methods choose the dictionary from the
 * isHuman flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleV3
{
    public static class BattleConfig
    {
        public const int FRAME_RATE = 30;

        /// <summary>
        /// Seconds per logic frame, 1/30 ≈ 0.0333, computed in float from FRAME_RATE so that
        /// changing the rate updates it.
        /// </summary>
        public const float FRAME_DURATION = 1.0f / FRAME_RATE;

        public const int BATTLE_MAX_DURATION = 180;

        /// <summary>
        /// The sides as the protocol numbers them (a battle's winner_faction_id).
        /// </summary>
        public const int FACTION_ATTACKER = 0;
        public const int FACTION_DEFENDER = 1;

        public const int ATTR_MULTIPLIER = 10000;

        public const float UNIT_DEAD_TIME = 0.5f;

        public const int FLAY_DEAD_PERCENTAGE = 80;

        // 战场区域
        public const float XMAX = 1400;
        /// <summary>
        /// Bounds used by BattleUtil.IsOutOfBattleField: x runs from -3000 to 1400 and y from -2000
        /// to 2000, so the field is 4400 wide and 4000 tall.
        /// </summary>
        public const float XMIN = -3000;
        public const float YMAX = 2000;
        public const float YMIN = -2000;

        // 坐标换算系数 逻辑坐标换成actor坐标
        public const float X_FACTOR = 0.0035f;
        /// <summary>
        /// BattleUtil.LogicPos2ActorPos scales each axis by 0.0035, so logical x -3000 becomes
        /// actor x -10.5; z is also negated there.
        /// </summary>
        public const float Y_FACTOR = 0.0035f;
        public const float Z_FACTOR = 0.0035f;
        public const float ACTOR_SCALE = 0.4f;

        // HUE 值
        public const float HUE_RED = 10;
        /// <summary>
        /// Hues returned by BattleUtil.SquadHUE for each side; GERRN is the green that PVE_WILD
        /// defenders always get.
        /// </summary>
        public const float HUE_BLUE = 260;
        public const float HUE_ORANGE = 50;
        public const float HUE_GERRN = 100;

        /// <summary>
        /// Start slots read by BattleUtil.FighterID2LogicPos: entries 0–9 belong to attackers (x
        /// -800 and -1250) and 10–19 to defenders (x 300 and 750). Each group of five pairs with
        /// the y lanes 700, 350, 0, -350, -700 in FighterInitialY, which is read with the same
        /// index.
        /// </summary>
        public static readonly float[] FighterInitialX = new float[]{
            -800, -800, -800, -800, -800,
            -1250, -1250, -1250, -1250, -1250,
            300, 300, 300, 300, 300,
            750, 750, 750, 750, 750,
        };

        public static readonly float[] FighterInitialY = new float[]{
            700, 350, 0, -350, -700,
            700, 350, 0, -350, -700,
            700, 350, 0, -350, -700,
            700, 350, 0, -350, -700,
        };

        /// <summary>
        /// 24 x values paired index by index with the 24 entries of TowerPosY.
        /// </summary>
        public static readonly float[] TowerPosX = new float[]{
            1454.573f, 1457.213f, 1461.193f, 1463.302f, 1459.09f, 
            1444.853f, 1453.163f, 1455.802f, 1459.782f, 1461.891f, 1457.679f,
            1443.442f, 1560.61f, 1467.157f, 1464.05f, 1463.257f, 
            1462.143f, 1487.249f, 1484.142f, 1449.035f, 1447.921f,
            1446.96f, 1445.846f, 1584.58f
        };

        public static readonly float[] TowerPosY = new float[]{
            716.0301f, 435.0478f, 144.5909f, -144.3693f, -449.8426f, 
            -735.6356f, 683.1673f, 402.1849f, 111.728f, -177.2323f, -482.7056f,
            -768.4985f, 936.1962f, 606.1232f, 527.3667f, 323.3075f, 242.503f,
            11.82004f, -66.93656f, -268.5022f, -349.3066f, -565.4866f, -646.291f, -842.1718f
        };

        /// <summary>
        /// UI counterparts of the hues, chosen by BattleUtil.SquadUIColor with the same side rules;
        /// these are static fields, not readonly.
        /// </summary>
        public static UnityEngine.Color UI_COLOR_RED = new UnityEngine.Color(0.6352941f, 0.1921569f, 0.08627451f, 1);
        public static UnityEngine.Color UI_COLOR_BLUE = new UnityEngine.Color(0, 0.3529412f, 0.6392157f, 1);
        public static UnityEngine.Color UI_COLOR_ORANG = new UnityEngine.Color(0.7882353f, 0.572549f, 0.05490196f, 1);
        public static UnityEngine.Color UI_COLOR_GERRN = new UnityEngine.Color(0.2235294f, 0.4352941f, 0.01176471f, 1);

        public const long START_CHEER_TICKS = 120;
        public const long FTE_START_CHEER_TICKS = 45;
        public const long END_CHEER_TICKS = 100;

        public const float FORWARD_DELAY_THRESHOLD = 1f;
        public const int MAX_FORWARD_UPDATE_PER_FRAME = 100;

        public const float SOUND_CHECK_INTERVAL = 0.1f;
        public const float PARADE_X_OFFSET = 250f;
        public const float HumanArrowHeightFactor = 0.08f;
        public const float ZombieArrowHeightFactor = 0.25f;
        public const string PREPARE_PREFIX = "prepare_";

        /// <summary>
        /// The indexer throws KeyNotFoundException for any troop type other than archer, cavalry,
        /// pikeman or infantry.
        /// </summary>
        public static string GetActorShellResName(string troopType, bool isHuman)
        {
            var dic = isHuman ? actorHumanShellNameDic : actorZombieShellNameDic;
            return dic[troopType];
        }

        /// <summary>
        /// Same lookup as GetActorShellResName against the role dictionaries, with the same four
        /// valid keys.
        /// </summary>
        public static string GetActorRoleResName(string troopType, bool isHuman)
        {
            var dic = isHuman ? actorHumanRoleNameDic : actorZombieRoleNameDic;
            return dic[troopType];
        }

        private static Dictionary<string, string> actorHumanShellNameDic = new Dictionary<string, string>()
        {
            {"archer", "bowman_s_h"},
            {"cavalry", "cavalry_s_h"},
            {"pikeman", "pikeman_s_h"},
            {"infantry", "swordman_s_h"}
        };


        private static Dictionary<string, string> actorHumanRoleNameDic = new Dictionary<string, string>()
        {
            {"archer", "bowman_r_h"},
            {"cavalry", "cavalry_r_h"},
            {"pikeman", "pikeman_r_h"},
            {"infantry", "swordman_r_h"},
        };

        private static Dictionary<string, string> actorZombieShellNameDic = new Dictionary<string, string>()
        {
            {"archer", "bowman_s_z"},
            {"cavalry", "cavalry_s_z"},
            {"pikeman", "pikeman_s_z"},
            { "infantry", "swordman_s_z" }
        };


        private static Dictionary<string, string> actorZombieRoleNameDic = new Dictionary<string, string>()
        {
            { "archer", "bowman_r_z" },
            {"cavalry", "cavalry_r_z"},
            {"pikeman", "pikeman_r_z"},
            {"infantry", "swordman_r_z"}
        };


        private static Dictionary<string, string> humanSquadChargeEffectDic = new Dictionary<string, string>()
        {
            { "cavalry", "ef_motor_man_cf_1" },
            { "pikeman", "ef_sword_man_cf_1" },
            { "infantry", "ef_defender_man_cf_1" },
            { "archer", "ef_gun_man_cf_1" },
        };

        /// <summary>
        /// Unlike the actor lookups, this returns null instead of throwing when the troop type has
        /// no entry; there is only a human table.
        /// </summary>
        public static string GetHumanSquadChargeEffectName(string troopType)
        {
            string effectName = null;
            humanSquadChargeEffectDic.TryGetValue(troopType, out effectName);
            return effectName;
        }

        public static string GetSquadAttackEffectName(bool isHuman)
        {
            return isHuman ? "ef_sword_man_gj_1" : "ef_zombie_gj_1";
        }
    }
}
