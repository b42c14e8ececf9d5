// Stand-in for the game server: the capital war (PlayerState.CapitalWar.cs keeps it). Its hall
// shows each building's holder, each camp's time holding the capital and the player's figures,
// score and rank (his place among the players who took part, by score), and the ranking; a
// building shows its garrison (the teams there, a fortress's first its gunner) and its log. While
// the war runs, a player of capital_war_level_limit marches a team (faster by
// capital_building_march_speedup) to a building: where no other camp holds it, or once the team has
// beaten its garrison one by one (the side with more troops winning, as GameSession.WorldMap.cs
// fights), it garrisons there for its camp, which holds a fortress after its
// country_war_occupy_times seconds and wins the war once it has held the capital for
// capital_occupy_cumulative_time in all. The winning camp's leader leads the capital: he appoints
// its offices (the positive ones from his camp, the others from the other camps), deposes, and
// bans a player from the realm's chat until the next leader. A fortress's gunner, his camp holding
// it, fires on a tile within turret_range once in turret_cooldown seconds; the leader or prime
// minister of the camp holding the capital uses its skill once in its cooldown. A player's score is
// each capital_war_score row's complete_score for each count of the figure its quest_type names.
using System;
using System.Collections.Generic;
using System.Threading;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private static Dictionary<int, proto_structs.Coord> sCapitalTiles;

        /// <summary>
        /// The realm's capital war, brought up to now.
        /// </summary>
        private CapitalWar War()
        {
            CapitalWar war = CapitalWar.Of(mServer.State);
            if (war.clock == null)
            {
                GameServer server = mServer;
                war.clock = new Timer(state => { lock (server.State) { AdvanceWar(war); } }, null, 1000, 1000);
            }
            AdvanceWar(war);
            return war;
        }

        /// <summary>
        /// The garrisons gone count their time; a war won or out of time ends, its garrisons going
        /// home, the next opening on the second full hour after; a war whose time has come opens.
        /// </summary>
        private void AdvanceWar(CapitalWar war)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (Garrison gone in war.garrisons.FindAll(g => !g.Stands))
            {
                gone.owner.capitalWarFigures.defenceLen += (ulong)(now - gone.since);
                war.garrisons.Remove(gone);
            }
            CapitalBuilding capital = war.Capital;
            bool won = capital.info.defCamp != CampType.CAMP_TYPE_NEUTRAL && now >= capital.info.takenAt;
            if (war.info.isOpen && (won || now >= war.info.openAt + long.Parse(Parameter("capital_war_last_time_limit"))))
            {
                if (won)
                {
                    List<Garrison> holders = GarrisonOf(war, capital);
                    LeadCapital(war, holders.Count > 0 ? holders[0].owner : mServer.State.Players().Find(p => p.player.campType == capital.info.defCamp));
                }
                foreach (Garrison garrison in war.garrisons.ToArray())
                {
                    SendHome(garrison.owner, garrison.march, now);
                }
                war.info.isOpen = false;
                war.info.openAt = now - now % 3600 + 7200;
            }
            else if (!war.info.isOpen && now >= war.info.openAt)
            {
                war.Open(war.info.openAt);
                foreach (PlayerState player in mServer.State.Players())
                {
                    player.capitalWarFigures = new RpCapitalWarPlayerInfo();
                }
            }
            else
            {
                return;
            }
            mServer.Push(player => true, ResponseId.CAPITAL_WAR_EVENT_INFO, war.info);
        }

        /// <summary>
        /// The leader of the winning camp (of the player holding the capital) leads the capital,
        /// whose offices and bans end.
        /// </summary>
        private void LeadCapital(CapitalWar war, PlayerState holder)
        {
            Camp winner = Camp.Of(mServer.State, holder);
            PlayerState leader = winner.Member(winner.offices.positions.Find(office => office.position == CampPosition.POSITION_LEADER).playerId);
            war.banned.Clear();
            foreach (PlayerState player in mServer.State.Players())
            {
                player.player.capitalPosition = player == leader ? CapitalPosition.CAPITAL_POSITION_LEADER : CapitalPosition.CAPITAL_POSITION_MASSES;
                mServer.Push(p => p == player, ResponseId.PLAYER, player.player);
            }
        }

        [AtLogin]
        private void SendCapitalWar()
        {
            mPlayer.capitalWar = War().info;
        }

        /// <summary>
        /// The tile of each building of the capital (0 the capital, 1-6 its fortresses), from the
        /// world map file.
        /// </summary>
        private proto_structs.Coord CapitalTile(int id)
        {
            lock (typeof(GameSession))
            {
                if (sCapitalTiles == null)
                {
                    sCapitalTiles = new Dictionary<int, proto_structs.Coord>();
                    for (int y = 0; y < MAP_SIDE; y++)
                    {
                        for (int x = 0; x < MAP_SIDE; x++)
                        {
                            MapTileVO vo = MapTileVO.TileDecodeLocal(MapTile(x, y), new Coord(x, y));
                            if (vo.type == MapTileType.Capital)
                            {
                                sCapitalTiles[vo.index] = new proto_structs.Coord { x = (uint)x, y = (uint)y };
                            }
                        }
                    }
                }
            }
            return sCapitalTiles[id];
        }

        private CapitalBuilding Building(CapitalWar war, CapitalBuildingId bid)
        {
            CapitalBuilding building;
            if (bid == null || !war.buildings.TryGetValue(bid.typ == CapitalBuildingType.MAIN ? 0 : bid.id, out building))
            {
                throw new Refusal(null, "no capital building " + (bid == null ? null : bid.typ + " " + bid.id));
            }
            return building;
        }

        private List<Garrison> GarrisonOf(CapitalWar war, CapitalBuilding building)
        {
            proto_structs.Coord tile = CapitalTile(building.info.bid.id);
            return war.garrisons.FindAll(g => g.Stands && g.march.to.x == tile.x && g.march.to.y == tile.y);
        }

        [Answers(RequestId.H_GET_CAPITAL_BUILDING_SIMPLE_INFO)]
        private void OnCapitalBuildingSimpleInfo(RqCapitalBuilding rq)
        {
            Send(ResponseId.CAPITAL_BUILDING_SIMPLE_INFO, Building(War(), rq.bid).info);
        }

        /// <summary>
        /// Every building, and each camp's time holding the capital, the holder's until now.
        /// </summary>
        [Answers(RequestId.H_GET_CAPITAL_WAR_BUILDINGS_INFO)]
        private void OnCapitalWarBuildings(RqData rq)
        {
            CapitalWar war = War();
            RpCapitalBuildings rp = new RpCapitalBuildings();
            RpCapitalCampTakenTime held = new RpCapitalCampTakenTime();
            foreach (CapitalBuilding building in war.buildings.Values)
            {
                rp.buildings.Add(building.info);
            }
            for (int camp = 0; camp < war.heldCapital.Length; camp++)
            {
                held.AccTime.Add(war.heldCapital[camp] + ((int)war.Capital.info.defCamp == camp ? DateTimeOffset.UtcNow.ToUnixTimeSeconds() - war.Capital.heldSince : 0));
            }
            Send(ResponseId.CAPITAL_WAR_BUILDINGS_INFO, rp);
            Send(ResponseId.CAPITAL_CAMP_TAKEN_TIME, held);
        }

        /// <summary>
        /// A player's figures with his garrisons' time until now, and his score.
        /// </summary>
        private RpCapitalWarPlayerInfo Figures(CapitalWar war, PlayerState player)
        {
            RpCapitalWarPlayerInfo figures = ProtoBuf.Serializer.DeepClone(player.capitalWarFigures);
            foreach (Garrison garrison in war.garrisons.FindAll(g => g.owner == player && g.Stands))
            {
                figures.defenceLen += (ulong)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - garrison.since);
            }
            foreach (Dictionary<string, string> row in mServer.Table("capital_war_score"))
            {
                ulong count = (ulong)typeof(RpCapitalWarPlayerInfo).GetProperty(row["quest_type"]).GetValue(figures);
                figures.score += count / ulong.Parse(row["count"]) * ulong.Parse(row["complete_score"]);
            }
            return figures;
        }

        /// <summary>
        /// The players who took part in the war (have figures or a garrison), highest score first.
        /// </summary>
        private List<KeyValuePair<PlayerState, RpCapitalWarPlayerInfo>> CapitalWarRanking(CapitalWar war)
        {
            var ranking = new List<KeyValuePair<PlayerState, RpCapitalWarPlayerInfo>>();
            foreach (PlayerState player in mServer.State.Players())
            {
                RpCapitalWarPlayerInfo figures = Figures(war, player);
                if (figures.killNum + figures.defenceLen + figures.winNum + figures.loseNum + figures.useBuildNum > 0 || war.garrisons.Exists(g => g.owner == player && g.Stands))
                {
                    ranking.Add(new KeyValuePair<PlayerState, RpCapitalWarPlayerInfo>(player, figures));
                }
            }
            ranking.Sort((a, b) => b.Value.score.CompareTo(a.Value.score));
            return ranking;
        }

        [Answers(RequestId.H_GET_CAPITAL_WAR_MY_INFO)]
        private void OnCapitalWarMyInfo(RqData rq)
        {
            CapitalWar war = War();
            var ranking = CapitalWarRanking(war);
            RpCapitalWarPlayerInfo rp = Figures(war, mPlayer);
            rp.rank = ranking.FindIndex(entry => entry.Key == mPlayer) + 1;
            Send(ResponseId.CAPITAL_WAR_MY_INFO, rp);
        }

        [Answers(RequestId.H_GET_CAPITAL_WAR_PLAYR_RANK)]
        private void OnCapitalWarRank(RqData rq)
        {
            RpCapitalWarPlayerRank rp = new RpCapitalWarPlayerRank();
            foreach (var entry in CapitalWarRanking(War()))
            {
                RpPlayerInfo info = entry.Key.Info();
                rp.players.Add(new CapitalWarPlayer { playerId = info.playerId, name = info.playerName, score = entry.Value.score, allianceId = info.allianceId ?? string.Empty,
                    allianceName = info.allianceName ?? string.Empty, allianceTag = info.allianceTag ?? string.Empty, allianceFlag = info.allianceFlag ?? string.Empty });
            }
            Send(ResponseId.CAPITAL_WAR_PLAYER_RANK, rp);
        }

        /// <summary>
        /// The building's garrison, waiting in it, the fortress's first its gunner; no team attacks
        /// in wait, each fight being fought as it comes.
        /// </summary>
        [Answers(RequestId.H_GET_CAPITAL_BUILDING_DETAILS_INFO)]
        private void OnCapitalBuildingDetails(RqCapitalBuilding rq)
        {
            CapitalWar war = War();
            CapitalBuilding building = Building(war, rq.bid);
            RpCapitalWarBuildingDetails rp = new RpCapitalWarBuildingDetails { attacker = new CapitalWarCamp(), defender = new CapitalWarCamp(), bid = building.info.bid,
                defCamp = building.info.defCamp, takenAt = building.info.takenAt, lastMatchAt = building.logs.Count > 0 ? building.logs[0].createdAt : 0 };
            List<Garrison> garrison = GarrisonOf(war, building);
            foreach (Garrison unit in garrison)
            {
                MarchTeam team = unit.owner.marchCargo[unit.march.id].team;
                long power = (long)TroopCount(TeamTroops(unit.owner, team));
                rp.defender.units.Add(new FFortressUnit { name = unit.owner.player.name, camp = unit.owner.player.campType, power = power, endPower = power, position = (int)team.position,
                    isWait = true, isGunner = unit == garrison[0] && building.info.bid.typ == CapitalBuildingType.FORTRESS });
                rp.defender.power += power;
            }
            Send(ResponseId.CAPITAL_BUILDING_DETAILS_INFO, rp);
        }

        /// <summary>
        /// The log after the one the client has, else all of it.
        /// </summary>
        [Answers(RequestId.H_GET_CAPITAL_BUILDING_BATTLE_LOGS)]
        private void OnCapitalBuildingLogs(RqCapitalWarLogList rq)
        {
            CapitalBuilding building = Building(War(), rq.bid);
            int known = string.IsNullOrEmpty(rq.lastId) ? -1 : building.logs.FindIndex(log => log.id == rq.lastId);
            RpCapitalWarBuildingLogList rp = new RpCapitalWarBuildingLogList { bid = building.info.bid, isFull = known < 0 };
            rp.list.AddRange(known < 0 ? building.logs : building.logs.GetRange(0, known));
            Send(ResponseId.CAPITAL_WAR_BUILDING_BATTLE_LOG, rp);
        }

        private void Log(CapitalBuilding building, CapitalWarBuildingLog log)
        {
            log.id = mServer.State.NextId("capital_log");
            log.createdAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            building.logs.Insert(0, log);
        }

        [Answers(RequestId.H_POST_CREATE_CAPITAL_MARCH)]
        private void OnCapitalMarch(RqCapitalBuildingMarch rq)
        {
            CapitalWar war = War();
            if (!war.info.isOpen || mPlayer.player.level < uint.Parse(Parameter("capital_war_level_limit")))
            {
                throw new Refusal(null, "the capital war is closed, or the player is below its level");
            }
            proto_structs.Coord tile = CapitalTile(Building(war, rq.bid).info.bid.id);
            StartMarch(rq.marchTeamId, MarchType.CAPITAL_MARCH, MarchSubType.PVP_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING, rq.fromX, rq.fromY, tile.x, tile.y);
        }

        /// <summary>
        /// A capital or city war march arrives: it garrisons the building (true), else it goes home.
        /// </summary>
        private bool Garrison(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            if (march.marchType == MarchType.CITY_WAR_MARCH)
            {
                return GarrisonTown(player, march, cargo, now);
            }
            CapitalWar war = War();
            CapitalBuilding building = null;
            foreach (CapitalBuilding candidate in war.buildings.Values)
            {
                proto_structs.Coord tile = CapitalTile(candidate.info.bid.id);
                building = tile.x == march.to.x && tile.y == march.to.y ? candidate : building;
            }
            if (!war.info.isOpen || building == null)
            {
                return false;
            }
            CampType camp = player.player.campType;
            if (building.info.defCamp != camp)
            {
                foreach (Garrison defender in GarrisonOf(war, building))
                {
                    MarchCargo defence = defender.owner.marchCargo[defender.march.id];
                    if (!FightForCapital(war, building, player, cargo.team, defender.owner, defence.team))
                    {
                        return false;
                    }
                    SendHome(defender.owner, defender.march, now);
                }
                Hold(war, building, camp, now);
                Log(building, new CapitalWarBuildingLog { type = CapitalWarLogType.CAPITAL_WAR_LOG_CHANGE_SIDE, defenderCamp = camp });
            }
            march.marchStatus = MarchStatus.MARCH_STATUS_ENCAMP;
            cargo.team.status = MarchTeamStatus.TEAM_REINFORCE;
            war.garrisons.Add(new Garrison { owner = player, march = march, since = now });
            return true;
        }

        /// <summary>
        /// One fight at a building, logged, counted in both players' figures and win streaks; true
        /// where the attacker won.
        /// </summary>
        private bool FightForCapital(CapitalWar war, CapitalBuilding building, PlayerState attacker, MarchTeam attackers, PlayerState defender, MarchTeam defenders)
        {
            Battle battle = new Battle { attacker = TeamTroops(attacker, attackers), defender = TeamTroops(defender, defenders) };
            battle.result = Outcome(battle);
            bool won = battle.result.winner_faction_id == 0;
            int attackerStreak, defenderStreak;
            war.streaks.TryGetValue(attacker.player.id, out attackerStreak);
            war.streaks.TryGetValue(defender.player.id, out defenderStreak);
            Log(building, new CapitalWarBuildingLog { type = CapitalWarLogType.CAPITAL_WAR_LOG_BATTLE, attacker = attacker.player.name, attackerCamp = attacker.player.campType,
                attackerWinTimes = attackerStreak, defender = defender.player.name, defenderCamp = defender.player.campType, defenderWinTimes = defenderStreak, winner = won ? 0 : 1 });
            war.streaks[attacker.player.id] = won ? attackerStreak + 1 : 0;
            war.streaks[defender.player.id] = won ? 0 : defenderStreak + 1;
            attacker.capitalWarFigures.killNum += Lost(battle.defender, battle.result.defender_remains);
            defender.capitalWarFigures.killNum += Lost(battle.attacker, battle.result.attacker_remains);
            (won ? attacker : defender).capitalWarFigures.winNum++;
            (won ? defender : attacker).capitalWarFigures.loseNum++;
            return won;
        }

        private static ulong Lost(TroopInfo troops, List<SimpleUnit> remains)
        {
            ulong left = 0;
            foreach (SimpleUnit unit in remains)
            {
                left += unit.quantity;
            }
            return TroopCount(troops) - left;
        }

        /// <summary>
        /// The camp holds the building from now, the capital's time counted for the camp that held
        /// it: a fortress is taken after its occupy time, the capital once the camp has held it for
        /// the war's cumulative time.
        /// </summary>
        private void Hold(CapitalWar war, CapitalBuilding building, CampType camp, long now)
        {
            bool capital = building == war.Capital;
            if (capital && building.info.defCamp != CampType.CAMP_TYPE_NEUTRAL)
            {
                war.heldCapital[(int)building.info.defCamp] += now - building.heldSince;
            }
            building.info.defCamp = camp;
            building.heldSince = now;
            building.info.takenAt = now + (capital ? long.Parse(Parameter("capital_occupy_cumulative_time")) - war.heldCapital[(int)camp]
                : long.Parse(TableRow("capital_war_fortress", "country_war_building", building.info.bid.id.ToString())["country_war_occupy_times"]));
        }

        /// <summary>
        /// The player's gunner team among the fortresses asked for (the first garrisoned at each),
        /// firing where his camp has taken the fortress.
        /// </summary>
        private RpPlayerArtilleryInfo Artillery(CapitalWar war, IEnumerable<CapitalBuildingId> fortresses)
        {
            RpPlayerArtilleryInfo rp = new RpPlayerArtilleryInfo { bid = new CapitalBuildingId(), matchTeamId = string.Empty, nextUseTime = mPlayer.artilleryNextUse };
            foreach (CapitalBuildingId bid in fortresses)
            {
                CapitalBuilding building;
                if (bid.typ != CapitalBuildingType.FORTRESS || !war.buildings.TryGetValue(bid.id, out building))
                {
                    continue;
                }
                List<Garrison> garrison = GarrisonOf(war, building);
                if (garrison.Count > 0 && garrison[0].owner == mPlayer)
                {
                    rp.bid = bid;
                    rp.matchTeamId = garrison[0].march.marchTeamId;
                    rp.taken = war.info.isOpen && building.info.defCamp == mPlayer.player.campType && building.info.takenAt <= DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
            }
            return rp;
        }

        [Answers(RequestId.H_GET_PLAYER_ARTILLERY_INFO)]
        private void OnPlayerArtilleryInfo(RqGetPlayerArtilleryInfo rq)
        {
            Send(ResponseId.PLAYER_ARTILLERY_INFO, Artillery(War(), rq.bid));
        }

        /// <summary>
        /// The gunner fires on a tile within range: the shot is logged at his fortress (and at a
        /// building of the capital fired on) and counted, and his artillery cools down.
        /// </summary>
        [Answers(RequestId.H_POST_BOMB_TARGET)]
        private void OnBombTarget(RqBombTarget rq)
        {
            CapitalWar war = War();
            RpPlayerArtilleryInfo artillery = Artillery(war, new[] { rq.bid });
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            proto_structs.Coord target = new proto_structs.Coord { x = rq.TargetX, y = rq.TargetY };
            if (!artillery.taken || (long)mPlayer.artilleryNextUse > now || TileDistance(CapitalTile(rq.bid.id), target) > int.Parse(Parameter("turret_range")))
            {
                throw new Refusal(null, "no artillery of the player's fires now, or the tile is out of its range");
            }
            mPlayer.artilleryNextUse = (ulong)(now + long.Parse(Parameter("turret_cooldown")));
            mPlayer.capitalWarFigures.useBuildNum++;
            PlayerState city = mServer.State.Players().Find(p => p.city.x == target.x && p.city.y == target.y);
            string fortress = "capital_war.fortress_" + rq.bid.id + ".name";
            foreach (CapitalBuilding building in war.buildings.Values)
            {
                proto_structs.Coord tile = CapitalTile(building.info.bid.id);
                List<Garrison> garrison = GarrisonOf(war, building);
                if (building.info.bid.id == rq.bid.id || tile.x == target.x && tile.y == target.y)
                {
                    Log(building, new CapitalWarBuildingLog { type = CapitalWarLogType.CAPITAL_WAR_LOG_BOMB, bombBuilding = fortress,
                        defender = city != null ? city.player.name : tile.x == target.x && tile.y == target.y && garrison.Count > 0 ? garrison[0].owner.player.name : string.Empty });
                }
            }
            Send(ResponseId.PLAYER_ARTILLERY_INFO, Artillery(war, new[] { rq.bid }));
        }

        /// <summary>
        /// The capital's skill, used by the leader or prime minister of the camp holding it.
        /// </summary>
        [Answers(RequestId.H_PUT_USE_CAPITAL_WAR_BUILDING_SKILL)]
        private void OnCapitalSkill(RqData rq)
        {
            CapitalWar war = War();
            RpCapitalBuildingInfo capital = war.Capital.info;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            CampPosition office = mPlayer.player.campPosition;
            if (!war.info.isOpen || capital.defCamp != mPlayer.player.campType || office != CampPosition.POSITION_LEADER && office != CampPosition.POSITION_PRIMEMINISTER
                || capital.skill.lastUseAt + long.Parse(Parameter("capital_war_capital_skill_cooldown")) > now && capital.skill.camp != CampType.CAMP_TYPE_NEUTRAL)
            {
                throw new Refusal(null, "the capital's skill is its holding camp's leader's or prime minister's, once in its cooldown");
            }
            capital.skill = new CapitalwarSkill { camp = mPlayer.player.campType, lastUseAt = now };
            Send(ResponseId.CAPITAL_BUILDING_SIMPLE_INFO, capital);
        }

        /// <summary>
        /// The capital's office, whose row says what its holder may do.
        /// </summary>
        private Dictionary<string, string> CapitalOffice(CapitalPosition position)
        {
            return mServer.Table("kingdom_leadership").Find(row => row["leader_name"] == ((int)position).ToString());
        }

        private void RequireCapitalRight(string right)
        {
            Dictionary<string, string> office = CapitalOffice(mPlayer.player.capitalPosition);
            if (office == null || office[right] != "1")
            {
                throw new Refusal(null, "the player's capital office gives no " + right);
            }
        }

        /// <summary>
        /// The leader appoints a player without office: to a positive office one of his camp, to
        /// the others one of another camp.
        /// </summary>
        [Answers(RequestId.H_CAPITAL_LEADER_SET_UP_POSITION)]
        private void OnCapitalAppoint(RqCapitalLeaderSetUpPosition rq)
        {
            RequireCapitalRight("kingdom_appoint");
            PlayerState member = FindPlayer(rq.pid);
            Dictionary<string, string> office = CapitalOffice(rq.position);
            bool positive = office != null && office["positive_negative"] == "1";
            if (office == null || rq.position == CapitalPosition.CAPITAL_POSITION_LEADER || member.player.capitalPosition != CapitalPosition.CAPITAL_POSITION_MASSES
                || mServer.State.Players().Exists(p => p.player.capitalPosition == rq.position) || positive != (member.player.campType == mPlayer.player.campType))
            {
                throw new Refusal(null, "no such office free, or the player may not hold it");
            }
            member.player.capitalPosition = rq.position;
            SendOffice(member);
            OnCapitalLeaderInfo(rq.rqData);
        }

        [Answers(RequestId.H_CAPITAL_LEADER_SET_DOWN_POSITION)]
        private void OnCapitalDepose(RqCapitalLeaderSetDownPosition rq)
        {
            RequireCapitalRight("kingdom_appoint");
            PlayerState holder = mServer.State.Players().Find(p => p.player.capitalPosition == rq.position);
            if (holder == null || rq.position == CapitalPosition.CAPITAL_POSITION_LEADER)
            {
                throw new Refusal(null, "no one holds " + rq.position + " below the leader");
            }
            holder.player.capitalPosition = CapitalPosition.CAPITAL_POSITION_MASSES;
            SendOffice(holder);
            OnCapitalLeaderInfo(rq.rqData);
        }

        [Answers(RequestId.H_CAPITAL_LEADER_BAN_TALK)]
        private void OnCapitalBanTalk(RqCampLeaderBanTalk rq)
        {
            RequireCapitalRight("kingdom_banchat");
            PlayerState banned = FindPlayer(rq.pid);
            if (banned == mPlayer)
            {
                throw new Refusal(null, "the leader bans another");
            }
            War().banned.Add(banned.player.id);
            OnCapitalLeaderInfo(rq.rqData);
        }

        /// <summary>
        /// The players of the other camps without office, for the capital's negative offices.
        /// </summary>
        [Answers(RequestId.H_CAPITAL_DEBUFF_SUIT_ROLES)]
        private void OnCapitalDebuffRoles(RqData rq)
        {
            RequireCapitalRight("kingdom_appoint");
            RpCampPositionSuitableRoles rp = new RpCampPositionSuitableRoles();
            foreach (PlayerState player in mServer.State.Players())
            {
                if (player.player.campType != mPlayer.player.campType && player.player.capitalPosition == CapitalPosition.CAPITAL_POSITION_MASSES)
                {
                    rp.roles.Add(new CampPositionSuitableRole { playerId = player.player.id, name = player.player.name, icon = player.player.icon, level = player.player.level });
                }
            }
            Send(ResponseId.CAPITAL_DEBUFF_SUITABLE_ROLES, rp);
        }

        /// <summary>
        /// Whether the capital's leader has banned the player from the realm's chat.
        /// </summary>
        private bool BannedFromRealmChat(PlayerState player)
        {
            return War().banned.Contains(player.player.id);
        }
    }
}
