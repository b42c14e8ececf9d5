/*
 * Stateless helpers for the battle view: they convert between logical, world, actor and screen
 * coordinates, test the battlefield bounds, pick squad hues and UI colors from the watch type and
 * the viewer's side, and turn battle records into display names. Coordinate and color helpers read
 * BattleConfig constants, while the camera-based methods need BattleViewNew.Instance and
 * SceneCameraMgr.Current to be ready. LogicAspect2ActorAspectOptimized keeps the only shared
 * state, a per-degree table filled on its first call by the slow camera-based
 * LogicAspect2ActorAspect. The remaining predicates classify battle types, unit names and player
 * names for the naming and coloring code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GDSKit;
using proto_structs;
using UnityEngine;

namespace BattleV3
{
    public class BattleUtil
    {
        public const float EPSILON = 1e-4f;

        /// <summary>
        /// The assert on max &gt;= min runs first; with equal bounds every value collapses to that
        /// bound, e.g. Clamp(5, 2, 2) returns 2.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            Utils.Assert(max >= min, string.Empty);
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }

            return value;
        }

        /// <summary>
        /// Logical y becomes world z and world y is fixed at 0, so the logical plane lies flat on
        /// the ground.
        /// </summary>
        public static Vector3 LogicPos2WorldPos(Vector2 logicPos)
        {
            return new Vector3(logicPos.x, 0, logicPos.y);
        }

        /// <summary>
        /// Defenders read from offset 10 in the start-slot tables, so id must be 0–9 or the array
        /// index goes out of range. Example: defender id 2 reads index 12, giving (300, 0);
        /// attacker id 7 reads index 7, giving (-1250, 0).
        /// </summary>
        public static Vector2 FighterID2LogicPos(int id, bool isAttacker)
        {
            var start = isAttacker ? 0 : 10;
            var x = BattleConfig.FighterInitialX[id + start];
            var y = BattleConfig.FighterInitialY[id + start];
            return new Vector2(x, y);
        }

        /// <summary>
        /// A circle of the given radius counts as out when any part crosses a bound, e.g. x 1350
        /// with radius 60 reaches 1410 &gt; XMAX 1400 and returns true; a circle touching a bound
        /// exactly is still inside.
        /// </summary>
        public static bool IsOutOfBattleField(float x, float y, float radius = 0)
        {
            return x + radius > BattleConfig.XMAX || x - radius < BattleConfig.XMIN ||
                y - radius < BattleConfig.YMIN || y + radius > BattleConfig.YMAX;
        }

        /// <summary>
        /// Scales each axis by its factor and negates z, e.g. (1000, -500, 100) maps to (3.5,
        /// -1.75, -0.35).
        /// </summary>
        public static Vector3 LogicPos2ActorPos(float x, float y, float z = 0)
        {
            return new Vector3(x * BattleConfig.X_FACTOR, y * BattleConfig.Y_FACTOR, -z * BattleConfig.Z_FACTOR);
        }

        /// <summary>
        /// Projects a logical facing angle in radians to screen space. It places a second point one
        /// actor unit away along the angle, transforms both points through ActorRoot into world
        /// space, projects them with the current camera and returns the angle of the screen offset.
        /// The result therefore depends on the camera and ActorRoot at call time.
        /// </summary>
        public static float LogicAspect2ActorAspect(float x, float y, float angle)
        {
            BattleViewNew view = BattleViewNew.Instance;
            Vector3 posSource = BattleUtil.LogicPos2ActorPos(x, y);
            Vector3 posDest = new Vector3(posSource.x + (float)Math.Cos(angle), posSource.y + (float)Math.Sin(angle), 0);


            //计算屏幕坐标
            Vector3 sScreen = SceneCameraMgr.Current.camera.WorldToScreenPoint(view.ActorRoot.TransformPoint(posSource));
            Vector3 dScreen = SceneCameraMgr.Current.camera.WorldToScreenPoint(view.ActorRoot.TransformPoint(posDest));
            return SpaceInfo.AngleFromOffset(dScreen.x - sScreen.x, dScreen.y - sScreen.y);


        }

        public static float LogicAspect2ActorAspectOptimized(float x, float y, float angle)
        {
            // Adds whole turns until a negative angle reaches [0, 2π); angles of 2π or more are
            // handled later by the modulo on the table index.
            while (angle < 0)
            {
                angle += (float)(2 * Math.PI);
            }

            //原方法LogicAspect2ActorAspect很慢
            if (aspectTransformerLookupTable == null)
            {
                //生成缓存表,每一度生成一个
                aspectTransformerLookupTable = new float[360];
                // The table is built once, from the camera and ActorRoot state at that first call,
                // and is never rebuilt afterwards.
                for (int i = 0; i < 360; i++)
                {
                    aspectTransformerLookupTable[i] = LogicAspect2ActorAspect(0, 0, i * Mathf.Deg2Rad);
                }
            }


            // Interpolates linearly between the two neighbouring whole degrees: for 45.3° the
            // index is 45 and remain is 0.3, so the result is 0.7·t[45] + 0.3·t[46]; at 359.5°
            // index1 wraps to 0.
            float indexFloat = (angle * Mathf.Rad2Deg);
            int index = (int)indexFloat;
            float remain = indexFloat - index;

            int index0 = index % 360;
            int index1 = (index + 1) % 360;
            float primevalAngle0 = aspectTransformerLookupTable[index0];
            float primevalAngle1 = aspectTransformerLookupTable[index1];
            // Table values are treated as radians. When the next entry is smaller, the pair
            // straddles the 2π wrap, so the first entry is shifted down by 2π to interpolate
            // across it, and the result can then be negative.
            if (primevalAngle1 < primevalAngle0)
            {
                primevalAngle0 -= (float)(2 * Math.PI);
            }

            float result = primevalAngle0 * (1 - remain) + primevalAngle1 * remain;
            return result;
        }

        /// <summary>
        /// Uses the same chain as LogicAspect2ActorAspect for a single point: logic to actor space,
        /// ActorRoot to world, camera to screen, then drops the depth component.
        /// </summary>
        public static Vector2 LogicPos2ScreenPos(float x, float y, float z)
        {
            Camera camera = SceneCameraMgr.Current.camera;

            Vector3 obj = LogicPos2ActorPos(x, y, z);
            Vector3 anotherWorldPoint = BattleViewNew.Instance.ActorRoot.TransformPoint(obj);
            Vector3 pos = camera.WorldToScreenPoint(anotherWorldPoint);

            return new Vector2(pos.x, pos.y);
        }

        /// <summary>
        /// Side rules by watch type. OFFLINE is a red attacker against a blue defender. PVE_WILD
        /// defenders are always green, and the attacker is blue only when the viewer is that
        /// attacker, else orange. In PVP_WILD and PVP_ARENA the viewer's own side is blue and the
        /// opponent red, and a spectator sees an orange attacker and a red defender. PVP_CITY does
        /// the same for an attacking viewer, but a defending viewer counts only if the defender
        /// name is not the NPC reinforcement team; otherwise the attacker is red and the defender
        /// orange. Any other watch type throws NotImplementedException.
        /// </summary>
        public static float SquadHUE(bool isAttacker)
        {
            BattleViewNew view = BattleViewNew.Instance;
            if (view.WatchType == WatchType.OFFLINE)
            {
                return isAttacker ? BattleConfig.HUE_RED : BattleConfig.HUE_BLUE;
            }

            if (view.WatchType == WatchType.PVE_WILD)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.HUE_BLUE : BattleConfig.HUE_GERRN;
                }
                return isAttacker ? BattleConfig.HUE_ORANGE : BattleConfig.HUE_GERRN;
            }

            if (view.WatchType == WatchType.PVP_CITY)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.HUE_BLUE : BattleConfig.HUE_RED;
                }
                if (view.BattleData.defender.player_id == playerId && !IsNPCTeam(view.BattleData.defender_name))
                {
                    return isAttacker ? BattleConfig.HUE_RED : BattleConfig.HUE_BLUE;
                }
                return isAttacker ? BattleConfig.HUE_RED : BattleConfig.HUE_ORANGE;
            }

            if (view.WatchType == WatchType.PVP_WILD)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.HUE_BLUE : BattleConfig.HUE_RED;
                }
                if (view.BattleData.defender.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.HUE_RED : BattleConfig.HUE_BLUE;
                }
                return isAttacker ? BattleConfig.HUE_ORANGE : BattleConfig.HUE_RED;
            }

            if (view.WatchType == WatchType.PVP_ARENA)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.HUE_BLUE : BattleConfig.HUE_RED;
                }
                else if (view.BattleData.defender.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.HUE_RED : BattleConfig.HUE_BLUE;
                }
                else
                {
                    return isAttacker ? BattleConfig.HUE_ORANGE : BattleConfig.HUE_RED;
                }
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Applies the same case table as SquadHUE but returns the UI_COLOR constants, so the two
        /// stay matched only if they are edited together; other watch types also throw.
        /// </summary>
        public static Color SquadUIColor(bool isAttacker)
        {
            BattleViewNew view = BattleViewNew.Instance;
            if (view.WatchType == WatchType.OFFLINE)
            {
                return isAttacker ? BattleConfig.UI_COLOR_RED : BattleConfig.UI_COLOR_BLUE;
            }

            if (view.WatchType == WatchType.PVE_WILD)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.UI_COLOR_BLUE : BattleConfig.UI_COLOR_GERRN;
                }
                else
                {
                    return isAttacker ? BattleConfig.UI_COLOR_ORANG : BattleConfig.UI_COLOR_GERRN;
                }
            }

            if (view.WatchType == WatchType.PVP_CITY)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.UI_COLOR_BLUE : BattleConfig.UI_COLOR_RED;
                }
                if (view.BattleData.defender.player_id == playerId && !IsNPCTeam(view.BattleData.defender_name))
                {
                    return isAttacker ? BattleConfig.UI_COLOR_RED : BattleConfig.UI_COLOR_BLUE;
                }
                return isAttacker ? BattleConfig.UI_COLOR_RED : BattleConfig.UI_COLOR_ORANG;
            }

            if (view.WatchType == WatchType.PVP_WILD)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.UI_COLOR_BLUE : BattleConfig.UI_COLOR_RED;
                }
                else if (view.BattleData.defender.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.UI_COLOR_RED : BattleConfig.UI_COLOR_BLUE;
                }
                else
                {
                    return isAttacker ? BattleConfig.UI_COLOR_ORANG : BattleConfig.UI_COLOR_RED;
                }
            }

            if (view.WatchType == WatchType.PVP_ARENA)
            {
                string playerId = App.ProxyMgr.PlayerProxy.player.id;
                if (view.BattleData.attacker.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.UI_COLOR_BLUE : BattleConfig.UI_COLOR_RED;
                }
                else if (view.BattleData.defender.player_id == playerId)
                {
                    return isAttacker ? BattleConfig.UI_COLOR_RED : BattleConfig.UI_COLOR_BLUE;
                }
                else
                {
                    return isAttacker ? BattleConfig.UI_COLOR_ORANG : BattleConfig.UI_COLOR_RED;
                }
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Red is fixed at 242/255 and blue at 0.8988235; only green varies, as hue/255, e.g.
        /// HUE_RED 10 gives green ≈ 0.039.
        /// </summary>
        public static Color GetTroopColorByHue(float hue)
        {
            return new Color(242 / 255f, hue / 255f, 0.8988235f);
        }

        /// <summary>
        /// HSV to RGB with h in degrees and s and v in 0–1: h/60 picks one of six sectors and f is
        /// the fraction within that sector. Example h 100, s 1, v 1: h becomes 1.667, sector 1, f
        /// 0.667, giving (0.333, 1, 0). Any s ≤ 0 returns black whatever v is, and h = 360 lands in
        /// sector 6, which also returns black.
        /// </summary>
        public static Color HUE2Color(float h, float s, float v)
        {
            if (s <= 0)
            {
                return Color.black;
            }

            h /= 60f;
            int i = (int)h;
            float f = h - i;
            float a = v * (1 - s);
            float b = v * (1 - s * f);
            float c = v * (1 - s * (1 - f));
            switch (i)
            {
                case 0:
                    return new Color(v, c, a);
                case 1:
                    return new Color(b, v, a);
                case 2:
                    return new Color(a, v, c);
                case 3:
                    return new Color(a, b, v);
                case 4:
                    return new Color(c, a, v);
                case 5:
                    return new Color(v, a, b);
                default:
                    // case =6, can't be reach;
                    return Color.black;
            }
        }

        /// <summary>
        /// Checks substrings in a fixed order and stops at the first match, so a name containing
        /// both infantry and archer yields 1. It returns -1 when none match, and a null name
        /// throws.
        /// </summary>
        public static int UnitNameToIndex(string name)
        {
            int index = -1;
            if (name.Contains("infantry"))
            {
                index = 1;
            }
            else if (name.Contains("pikeman"))
            {
                index = 2;
            }
            else if (name.Contains("cavalry"))
            {
                index = 3;
            }
            else if (name.Contains("archer"))
            {
                index = 4;
            }
            return index;
        }

        /// <summary>
        /// Both outputs are always assigned. Without a battle the names are fixed placeholders;
        /// otherwise the battle type picks the source. For BOSS_SUMMON and PVE_BOSS, defender_name
        /// is parsed as a monster or boss id; Convert.ToInt32 throws on non-numeric text, and
        /// unknown ids give an empty name. Arena battles with an empty defender use the localized
        /// robot name, and CITY_MASS appends a localized mass tag in brackets to the attacker.
        /// </summary>
        public static void FormatAttackerDefenderName(Battle battle, out string attackerName, out string defenderName)
        {
            if (battle == null)
            {
                attackerName = "ATTACKER";
                defenderName = "DEFENDER";
            }
            else if (battle.type == BattleType.BATTLE_TYPE_PRIVATE_RAID)
            {
                attackerName = battle.attacker_name;

                // The tile at the battle coordinates, truncated to int, chooses between the normal
                // PVE name and the large PVE name.
                MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(new Coord((int)battle.x, (int)battle.y));
                if (tile.type == MapTileType.PVE)
                {
                    defenderName = DI18n.T("pvetile.pvetile1.name");
                }
                else
                {
                    //超大型PVE
                    defenderName = DI18n.T("pvetile.super_pve.name");
                }
            }
            else if (battle.type == BattleType.BATTLE_TYPE_BOSS_SUMMON)
            {
                attackerName = battle.attacker_name;

                int monsterId = Convert.ToInt32(battle.defender_name);
                if (alliance_boss_configuration.HasInstance(monsterId))
                {
                    string monsterName = string.Empty;
                    string icon = string.Empty;
                    AllianceBossProxy.GetMonsterIconAndName(alliance_boss_configuration.GetInstance(monsterId), out icon, out monsterName);
                    defenderName = monsterName;
                }
                else
                {
                    defenderName = string.Empty;
                }
            }
            else if (battle.type == BattleType.BATTLE_TYPE_ARENA)
            {
                attackerName = battle.attacker_name;

                if (string.IsNullOrEmpty(battle.defender_name))
                {
                    defenderName = DI18n.T("dialog.arena.robot.name");
                }
                else
                {
                    defenderName = battle.defender_name;
                }
            }
            else if (battle.type == BattleType.BATTLE_TYPE_CITY_MASS)
            {
                attackerName = battle.attacker_name + "[" + DI18n.T("common.mass") + "]";
                defenderName = battle.defender_name;
            }
            else if (battle.type == BattleType.BATTLE_TYPE_PVE_BOSS)
            {
                attackerName = battle.attacker_name;

                int bossId = System.Convert.ToInt32(battle.defender_name);
                if (world_boss_configuration.HasInstance(bossId))
                {
                    world_boss_configuration gds = world_boss_configuration.GetInstance(bossId);
                    defenderName = DI18n.T("pvetile." + gds.world_boss_name + ".name");
                }
                else
                {
                    defenderName = string.Empty;
                }
            }
            else if (battle.type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
            {
                // A challenge attacker whose name parses as an integer is a zombie level, and that
                // name is passed as the game_level parameter of the localized name.
                if (BattleUtil.IsChallengeZombie(battle.attacker_name))
                {
                    Dictionary<string, object> para = new Dictionary<string, object>();
                    para.Add("game_level", battle.attacker_name);
                    attackerName = DI18n.T("game_level.battle_zombie.name", para);
                }
                else
                {
                    attackerName = battle.attacker_name;
                }

                if (BattleUtil.IsNPCTeam(battle.defender_name))
                {
                    defenderName = DI18n.T("report." + parameter.GetInstance("reinforcements_name").parameter_value);
                }
                else
                {
                    defenderName = battle.defender_name;
                }
            }
            else if (battle.type == BattleType.BATTLE_TYPE_CITY_WAR)
            {
                attackerName = battle.attacker_name;
                // A non-zero boss id names the defender after the general of the first squad in
                // that troop configuration. Otherwise an empty defender name is replaced by the
                // localized city war name plus " Lv" and the city level, found from the main
                // coordinate of the town on the battle tile.
                if (battle.cityWarBossId != 0)
                {
                    var boss = troops_configuration.GetInstance((int)battle.cityWarBossId).squad[0];
                    var md5Key = boss.general_name;
                    defenderName = DI18n.T("general." + md5Key + ".name");
                }
                else
                {
                    if (string.IsNullOrEmpty(battle.defender_name))
                    {
                        MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(new Coord((int)battle.x, (int)battle.y));
                        city_war gds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(CityWarProxy.GetTownMainCoord(tile));
                        defenderName = DI18n.T("city_war.name." + gds.city_war_id) + " Lv" + gds.city_level;
                    }
                    else
                    {
                        defenderName = battle.defender_name;
                    }
                }
            }
            else
            {
                attackerName = battle.attacker_name;
                defenderName = battle.defender_name;
            }
        }

        public static bool IsPVE(BattleType battleType)
        {
            return battleType == BattleType.BATTLE_TYPE_PRIVATE_RAID
                || battleType == BattleType.BATTLE_TYPE_PVE_BOSS
                || BattleType.BATTLE_TYPE_CHALLENGE_MISSION == battleType;
        }

        public static bool IsAllianceBoss(BattleType battleType)
        {
            return BattleType.BATTLE_TYPE_BOSS_SUMMON == battleType;
        }

        public static bool IsArenaRobot(BattleType battleType, string unitName)
        {
            // Arena units whose name starts with pve or boss are robots; StartsWith throws on a
            // null name.
            return battleType == BattleType.BATTLE_TYPE_ARENA && (unitName.StartsWith("pve") || unitName.StartsWith("boss"));
        }

        /// <summary>
        /// The inverse prefix test: any type not starting with pve or boss counts as human.
        /// </summary>
        public static bool IsHumanUnit(string type)
        {
            return !(type.StartsWith("pve") || type.StartsWith("boss"));
        }

        /// <summary>
        /// Any text Int32.TryParse accepts, such as "12" or "-3", counts as a zombie; names with
        /// letters or values beyond the int range do not.
        /// </summary>
        public static bool IsChallengeZombie(string playerName)
        {
            int i;
            return Int32.TryParse(playerName, out i);
        }

        /// <summary>
        /// Compares against the reinforcements_name parameter value, the same value
        /// FormatAttackerDefenderName localizes for NPC defenders.
        /// </summary>
        public static bool IsNPCTeam(string playerName)
        {
            return playerName == parameter.GetInstance("reinforcements_name").parameter_value;
        }

        // 过滤关心的战报
        public static bool ReleventToBattle(Battle battle)
        {
            string selfId = App.ProxyMgr.PlayerProxy.playerId;
            if (selfId == battle.attacker.player_id)
            {
                return true;
            }
            if (selfId == battle.defender.player_id)
            {
                return true;
            }

            // 有联盟则要判断联盟id
            if (App.ProxyMgr.AllianceProxy.HasAlliance())
            {
                string allianceId = App.ProxyMgr.PlayerProxy.player.allianceId;
                if (allianceId == battle.attackerAllianceId)
                {
                    return true;
                }
                if (allianceId == battle.defenderAllianceId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// During FTE, mission levels 1 and 2 each send their own event log id first. The result
        /// dialog is opened from the CloseAllDialogs callback, so it comes after the other dialogs
        /// close, and afterClosing is handed to it; BattleUIProxy.Dispose is called right after
        /// CloseAllDialogs is requested.
        /// </summary>
        public static void ShowResultDialog(Battle battle, bool isWin, bool exitAll, IEnumerator afterClosing)
        {
            if (AppEnv.IsFTE)
            {
                if (App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() == 1)
                {
                    FTEModule.SendFteEventLog(28, 2, true);
                }
                else if (App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() == 2)
                {
                    FTEModule.SendFteEventLog(52, 2, true);
                }
            }
            // 播放战斗胜利失败声音
            App.SoundMgr.Play(isWin ? "se_battle_win" : "se_battle_lose");

            App.GUIMgr.CloseAllDialogs(() =>
            {
                App.GUIMgr.OpenDialog(GUIDialogId.BattleResult, new Tupple<Battle, bool>(battle, isWin), null, afterClosing);
            });

            App.ProxyMgr.BattleUIProxy.Dispose();
        }

        /// <summary>
        /// Per-degree cache for LogicAspect2ActorAspectOptimized, 360 entries, null until the first
        /// call fills it.
        /// </summary>
        private static float[] aspectTransformerLookupTable;
    }
}
