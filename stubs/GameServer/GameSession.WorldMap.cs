// Stand-in for the game server: the world map areas' answers: the bookmarks the player keeps, each
// given an id of its own when made; the march teams the player makes of his generals; and marches.
// A march goes from its tile to its target in the time the march speed rule of the tables gives
// (the slowest troop's move speed in tiles an hour, times common_march_speed_coefficient_a, plus
// common_march_speed_coefficient_c seconds; a march without troops moves at the 50 tiles an hour
// MarchTeamProxy gives transports), does there what its kind does, and comes back as long: a
// gathering march gathers what its troops carry (each troop_stats txt_load) at the field's
// collect_speed an hour and brings it home; an attack on a city is fought at once, the attacking
// team against the city's defence team, the side with more troops winning (a win lowers the city's
// defence, GameSession.CityDefence.cs); an attack on a PvE space (a tile of the world map file) or
// a world boss fights its monsters for as long as the battle view plays a battle, which the player
// may watch, and reports it when it ends (a space won counts as raided, a boss keeps the troops it
// has left until it falls); a spy's report comes at once; a reinforcement stays at the city it
// reaches; a treasure march digs for its treasure's digging_time; a transport unloads
// (GameSession.Transport.cs); a march to a border fortress stays or fights there
// (GameSession.BorderFortress.cs). A mass waits at its leader's city for the time he picked, the
// members of his alliance who join it with it, then sets out on its target as one march. Recalled,
// a march turns back from where it is. Each arrival sends the player his marches and teams again;
// a gathering, a dig, a fight and a spy each leave a report in the mailbox. A city's, a PvE or
// super PvE space's or a world boss's battle leaves each team the troops its report says it kept
// (TakeLosses), and counts in the players' battle records.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The troops each world boss of a server has left, by its tile.
        /// </summary>
        private static readonly ConditionalWeakTable<ServerState, Dictionary<string, uint[]>> sBossTroops = new ConditionalWeakTable<ServerState, Dictionary<string, uint[]>>();

        [Answers(RequestId.H_CREATE_BOOKMARK)]
        private void OnCreateBookmark(RqCreateBookmark rq)
        {
            Bookmark bookmark = rq.bookmark;
            bookmark.id = mServer.State.NextId("bookmark");
            mPlayer.bookmarks.bookmarks.Add(bookmark);
            Send(ResponseId.BOOKMARK, new RpBookmark { bookmark = bookmark });
        }

        [Answers(RequestId.H_DELETE_BOOKMARK)]
        private void OnDeleteBookmark(RqDeleteBookmark rq)
        {
            if (mPlayer.bookmarks.bookmarks.RemoveAll(bookmark => bookmark.id == rq.id) == 0)
            {
                throw new Refusal(null, "no bookmark " + rq.id);
            }
        }

        // ---- march teams ----

        [Answers(RequestId.H_CREATE_MARCH_TEAM)]
        private void OnCreateMarchTeam(RqCreateMarchTeam rq)
        {
            if (mPlayer.marchTeams.marchTeam.Exists(t => t.position == rq.position))
            {
                throw new Refusal(null, "a team stands at " + rq.position);
            }
            MarchTeam team = new MarchTeam { marchTeamId = mServer.State.NextId("team"), position = rq.position, status = MarchTeamStatus.TEAM_IDLE };
            SetTeamGenerals(team, rq.generalInMarchTeam);
            mPlayer.marchTeams.marchTeam.Add(team);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
            Send(ResponseId.MARCH_TEAM_LIST, mPlayer.marchTeams);
        }

        [Answers(RequestId.H_UPDATE_MARCH_TEAM)]
        private void OnUpdateMarchTeam(RqUpdateMarchTeam rq)
        {
            MarchTeam team = Team(rq.marchTeamId);
            if (team.status != MarchTeamStatus.TEAM_IDLE)
            {
                throw new Refusal(null, "the team is out");
            }
            SetTeamGenerals(team, rq.generalInMarchTeam);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
            Send(ResponseId.MARCH_TEAM_LIST, mPlayer.marchTeams);
        }

        /// <summary>
        /// The team's generals are those the request names, each standing at his place in it with
        /// troops taken from the city's (the unit list holds those in no team, as the military
        /// overview reads it): those the request gives him, as many as the city has, or where it
        /// names none, as many of his recommended troop as he leads, of its highest level the city
        /// has. A general it leaves is in no team (place -1) and his troops go back to the city.
        /// </summary>
        private void SetTeamGenerals(MarchTeam team, List<GeneralInMarchTeam> members)
        {
            foreach (General member in team.generalList)
            {
                mPlayer.generals.generalList.Find(g => g.id == member.id).teamPosition = -1;
                if (member.unitQty > 0)
                {
                    Troops(new RqTraining { type = member.unitType, level = member.unitLevel }).count += member.unitQty;
                }
            }
            team.generalList.Clear();
            foreach (GeneralInMarchTeam member in members)
            {
                General general = mPlayer.generals.generalList.Find(g => g.id == member.generalId);
                if (general == null)
                {
                    throw new Refusal(null, "no general " + member.generalId);
                }
                general.teamPosition = member.teamPosition;
                General joined = new General { id = general.id, name = general.name, level = general.level, evolveTimes = general.evolveTimes,
                    enhanseTimes = general.enhanseTimes, teamPosition = member.teamPosition, unitType = member.unitType, unitLevel = (int)member.unitLevel, unitQty = member.unitQty };
                if (member.unitQty == 0)
                {
                    Dictionary<string, string> stats = mServer.Table("general_stats").Find(row => row["general_name"] == general.name);
                    LevelInfo best = null;
                    if (stats != null)
                    {
                        joined.unitType = stats["recommend_troop"];
                        joined.unitQty = (ulong)new HardcodeGameFormula().CalculateGeneralBaseLeadership(int.Parse(stats["initial_leadership"]),
                            double.Parse(stats["coefficient_leadership"], System.Globalization.CultureInfo.InvariantCulture), int.Parse(stats["general_quality"]), general.level);
                        foreach (Dictionary<string, string> row in mServer.Table("troop_stats").FindAll(r => r["troop_name"] == joined.unitType))
                        {
                            LevelInfo level = Troops(new RqTraining { type = joined.unitType, level = int.Parse(row["troop_level"]) });
                            best = level.count > 0 && (best == null || level.Level > best.Level) ? level : best;
                        }
                    }
                    joined.unitLevel = best == null ? 0 : best.Level;
                    joined.unitQty = best == null ? 0 : Math.Min(joined.unitQty, best.count);
                }
                if (joined.unitQty > 0)
                {
                    LevelInfo troops = Troops(new RqTraining { type = joined.unitType, level = joined.unitLevel });
                    joined.unitQty = Math.Min(joined.unitQty, troops.count);
                    troops.count -= joined.unitQty;
                }
                team.generalList.Add(joined);
            }
            Send(ResponseId.UNIT_LIST, mPlayer.units);
        }

        private MarchTeam Team(string marchTeamId)
        {
            MarchTeam team = mPlayer.marchTeams.marchTeam.Find(t => t.marchTeamId == marchTeamId);
            if (team == null)
            {
                throw new Refusal(null, "no march team " + marchTeamId);
            }
            return team;
        }

        // ---- marches ----

        [Answers(RequestId.H_POST_MINING_MARCH)]
        private void OnMiningMarch(RqMiningMarch rq)
        {
            StartMarch(rq.marchTeamId, MarchType.MINING_MARCH, MarchSubType.RES_GATHER_MARCH, MarchLineModel.MARCH_LINE_GATHER_MARCHING, rq.fromX, rq.fromY, rq.toX, rq.toY);
        }

        [Answers(RequestId.H_POST_TREASURE_MARCH)]
        private void OnTreasureMarch(RqMiningMarch rq)
        {
            StartMarch(rq.marchTeamId, MarchType.TREASURE_MARCH, MarchSubType.RES_GATHER_MARCH, MarchLineModel.MARCH_LINE_GATHER_MARCHING, rq.fromX, rq.fromY, rq.toX, rq.toY);
        }

        [Answers(RequestId.H_POST_ATTACK_MARCH)]
        private void OnAttackMarch(RqAttackMarch rq)
        {
            uint energy = AttackEnergy(rq.toX, rq.toY);
            StartMarch(rq.marchTeamId, MarchType.ATTACK_MARCH, MarchSubType.PVP_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING, rq.fromX, rq.fromY, rq.toX, rq.toY);
            SpendEnergy(energy);
        }

        [Answers(RequestId.H_POST_PVE_BOSS_ATTACK_MARCH)]
        private void OnBossAttackMarch(RqAttackMarch rq)
        {
            StartMarch(rq.marchTeamId, MarchType.ATTACK_MARCH, MarchSubType.PVE_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING, rq.fromX, rq.fromY, rq.toX, rq.toY);
        }

        [Answers(RequestId.H_PUT_REINFORCE_MARCH)]
        private void OnReinforceMarch(RqReinforceMarch rq)
        {
            StartMarch(rq.marchTeamId, MarchType.REINFORCE_MARCH, MarchSubType.PVP_MARCH, MarchLineModel.MARCH_LINE_REINFORCE, rq.fromX, rq.fromY, rq.toX, rq.toY);
        }

        /// <summary>
        /// The teams of other players that reinforce the player's city, encamped there, one entry
        /// each, as the reinforce hall counts them.
        /// </summary>
        [Answers(RequestId.H_GET_REINFORCE_TEAMS)]
        private void OnReinforceTeams(RqData rq)
        {
            RpReinforceTeams rp = new RpReinforceTeams();
            foreach (PlayerState player in mServer.State.Players())
            {
                foreach (MarchInfo march in player.marches.marches.FindAll(m => m.marchType == MarchType.REINFORCE_MARCH && m.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP
                    && m.to.x == mPlayer.city.x && m.to.y == mPlayer.city.y))
                {
                    rp.teams.Add(new RpReinforceTeam());
                }
            }
            Send(ResponseId.REINFORCE_TEAMS, rp);
        }

        /// <summary>
        /// A spy's report of the city comes at once: the client waits for no march of it, and
        /// names none of its own spy marches in the march list (MarchVO, ConsoleMenuMediator).
        /// </summary>
        [Answers(RequestId.H_GET_SPY_INFO)]
        private void OnSpy(RqSpy rq)
        {
            PlayerState target = mServer.State.Players().Find(p => p.city.x == rq.x && p.city.y == rq.y);
            if (target == null)
            {
                throw new Refusal(null, "no city at " + rq.x + "," + rq.y);
            }
            Spy(mPlayer, new MarchInfo { to = new proto_structs.Coord { x = rq.x, y = rq.y } }, target, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        /// <summary>
        /// A mass the player leads waits at his city for the time he picked, then sets out on its
        /// target (a boss, else a city) as one march.
        /// </summary>
        [Answers(RequestId.H_CREATE_MASS_MARCH)]
        private void OnCreateMassMarch(RqCreateMassMarch rq)
        {
            if (mPlayer.alliance == null)
            {
                throw new Refusal(null, "a mass is led in an alliance");
            }
            bool boss = MapBlock(MapBlockData.TileCoord2BlockId((int)rq.toX, (int)rq.toY)).mapBossPve.Exists(b => b.x == rq.toX && b.y == rq.toY);
            StartMarch(rq.marchTeamId, boss ? MarchType.PVE_BOSS : MarchType.ATTACK_MARCH, MarchSubType.MASTER_MASS_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING,
                rq.fromX, rq.fromY, rq.toX, rq.toY, rq.duration);
            SendMassCounts();
        }

        /// <summary>
        /// The masses of the player's alliance (attack), or those on its members' cities (defence).
        /// </summary>
        [Answers(RequestId.H_GET_MASS_MARCH_LIST)]
        private void OnMassMarchList(RqGetMassMarchList rq)
        {
            RpMassMarchList rp = new RpMassMarchList { type = rq.type };
            rp.massMarchList.AddRange(Masses(mPlayer, rq.type));
            Send(ResponseId.MASS_MARCH_LIST, rp);
        }

        private List<MarchInfo> Masses(PlayerState viewer, MassMarchType type)
        {
            var masses = new List<MarchInfo>();
            foreach (PlayerState player in mServer.State.Players())
            {
                foreach (MarchInfo march in player.marches.marches)
                {
                    PlayerState target = mServer.State.Players().Find(p => p.city.x == march.to.x && p.city.y == march.to.y);
                    bool ours = viewer.alliance != null && player.alliance == viewer.alliance;
                    if (march.massType == MassType.MASS_MASTER && march.marchStatus != MarchStatus.MARCH_STATUS_RETREAT && (type == MassMarchType.MASS_MARCH_TYPE_ATTACK ? ours
                        : !ours && target != null && (target == viewer || viewer.alliance != null && target.alliance == viewer.alliance)))
                    {
                        masses.Add(march);
                    }
                }
            }
            return masses;
        }

        /// <summary>
        /// Each player's count of his alliance's masses and of those on its cities, as it changes
        /// and at his login.
        /// </summary>
        private void SendMassCounts()
        {
            foreach (PlayerState player in mServer.State.Players())
            {
                mServer.Push(p => p == player, ResponseId.MASS_MARCH_COUNT, MassCounts(player));
            }
        }

        [AtLogin]
        private void MassCountsAtLogin()
        {
            Send(ResponseId.MASS_MARCH_COUNT, MassCounts(mPlayer));
        }

        private RpMassMarchCount MassCounts(PlayerState player)
        {
            return new RpMassMarchCount { activeMassMarchCount = (uint)Masses(player, MassMarchType.MASS_MARCH_TYPE_ATTACK).Count,
                passiveMassMarchCount = (uint)Masses(player, MassMarchType.MASS_MARCH_TYPE_DEFENSE).Count };
        }

        /// <summary>
        /// A mass by its march id, as the mass list shows it, and its leader.
        /// </summary>
        [Answers(RequestId.H_GET_MASS_MARCH_INFO)]
        private void OnMassMarchInfo(RqGetMassMarchInfo rq)
        {
            PlayerState leader;
            Send(ResponseId.MASS_MARCH_INFO, new RpMassMarchInfo { massMarchInfo = Mass(rq.marchId, out leader) });
        }

        private MarchInfo Mass(string marchId, out PlayerState leader)
        {
            MarchInfo mass = FindMass(m => m.id == marchId, out leader);
            if (mass == null)
            {
                throw new Refusal(null, "no mass " + marchId);
            }
            return mass;
        }

        /// <summary>
        /// A member of the leader's alliance joins his waiting mass: the team marches to the
        /// leader's city (JOIN_MASS), waits there with the mass, a member of it, and sets out with it
        /// on its target.
        /// </summary>
        [Answers(RequestId.H_JOIN_MASS_MARCH)]
        private void OnJoinMassMarch(RqJoinMassMarch rq)
        {
            PlayerState leader;
            MarchInfo mass = Mass(rq.marchId, out leader);
            if (mass.marchStatus != MarchStatus.MARCH_STATUS_WAIT_MASS || leader == mPlayer || mPlayer.alliance == null || leader.alliance != mPlayer.alliance)
            {
                throw new Refusal(null, "the mass " + rq.marchId + " takes no member of yours");
            }
            MarchInfo march = StartMarch(rq.marchTeamId, mass.marchType, MarchSubType.SLAVE_MASS_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING, rq.fromX, rq.fromY, mass.from.x, mass.from.y);
            MarchCargo cargo = mPlayer.marchCargo[march.id];
            march.massType = MassType.MASS_SLAVE;
            march.marchStatus = MarchStatus.MARCH_STATUS_JOIN_MASS;
            march.targetInfo = mass.targetInfo;
            cargo.team.status = MarchTeamStatus.TEAM_JOIN_MASS;
            mass.massMarchInfo.memberList.Add(new MassMarchMember { playerInfo = march.playerInfo, marchId = march.id, marchStatus = march.marchStatus, marchTeam = cargo.team, jobParams = march.jobParams });
            mass.massMarchInfo.totalPower += (long)TroopCount(TeamTroops(mPlayer, cargo.team));
            SendMarches(mPlayer);
            SendMass(mass);
        }

        /// <summary>
        /// The member is at the leader's city: he waits with the mass, and sets out when it does,
        /// from there on its target, as long as it; where the mass is gone, he turns home.
        /// </summary>
        private void ReachMass(PlayerState player, MarchInfo march, long now)
        {
            PlayerState leader;
            MarchInfo mass = FindMass(m => m.massMarchInfo.memberList.Exists(member => member.marchId == march.id), out leader);
            if (mass == null)
            {
                Retreat(player, march, now, player.marchCargo[march.id].travel);
                return;
            }
            march.from = mass.from;
            march.to = mass.to;
            march.marchStatus = MarchStatus.MARCH_STATUS_WAIT_MASS;
            long endAt = Math.Max(now, (long)mass.jobParams.endAt);
            march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)(endAt - now), endAt = (ulong)endAt };
            player.marchCargo[march.id].team.status = MarchTeamStatus.TEAM_WAIT_MASS;
            player.marchCargo[march.id].travel = leader.marchCargo[mass.id].travel;
            MassMarchMember member = mass.massMarchInfo.memberList.Find(m => m.marchId == march.id);
            member.marchStatus = march.marchStatus;
            member.jobParams = march.jobParams;
            SendMass(mass);
        }

        /// <summary>
        /// The mass the match finds, and its leader; null where none.
        /// </summary>
        private MarchInfo FindMass(Predicate<MarchInfo> match, out PlayerState leader)
        {
            foreach (PlayerState player in mServer.State.Players())
            {
                MarchInfo mass = player.marches.marches.Find(m => m.massType == MassType.MASS_MASTER && match(m));
                if (mass != null)
                {
                    leader = player;
                    return mass;
                }
            }
            leader = null;
            return null;
        }

        /// <summary>
        /// The mass as it stands now, to each member of its alliance on line.
        /// </summary>
        private void SendMass(MarchInfo mass)
        {
            PlayerState leader = mServer.State.Players().Find(p => p.player.id == mass.playerInfo.rpPlayerInfo.playerId);
            mServer.Push(p => p.alliance != null && p.alliance == leader.alliance, ResponseId.MASS_MARCH_INFO, new RpMassMarchInfo { massMarchInfo = mass });
        }

        /// <summary>
        /// The leader calls off his mass while it waits: the team is home at once.
        /// </summary>
        [Answers(RequestId.H_DISMISS_MASS_MARCH)]
        private void OnDismissMassMarch(RqDismissMassMarch rq)
        {
            MarchInfo march = mPlayer.marches.marches.Find(m => m.id == rq.marchId && m.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS);
            if (march == null)
            {
                throw new Refusal(null, "no mass of yours waits: " + rq.marchId);
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Retreat(mPlayer, march, now, 0);
            SendMarches(mPlayer);
            // Its members turn home from where they are.
            foreach (MassMarchMember member in march.massMarchInfo.memberList.FindAll(m => m.marchId != march.id))
            {
                PlayerState joined = FindPlayer(member.playerInfo.rpPlayerInfo.playerId);
                MarchInfo joining = joined.marches.marches.Find(m => m.id == member.marchId);
                if (joining != null)
                {
                    Retreat(joined, joining, now, joining.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS ? now - (long)joining.jobParams.startAt : joined.marchCargo[joining.id].travel);
                    SendMarches(joined);
                }
            }
            OnMassMarchList(new RqGetMassMarchList { type = MassMarchType.MASS_MARCH_TYPE_ATTACK });
        }

        [Answers(RequestId.H_RECALL_MARCH_TEAM)]
        private void OnRecallMarchTeam(RqRecallMarchTeam rq)
        {
            MarchInfo march = mPlayer.marches.marches.Find(m => m.marchTeamId == rq.marchTeamId);
            if (march == null || march.marchStatus == MarchStatus.MARCH_STATUS_RETREAT)
            {
                throw new Refusal(null, "the team is on no march it can turn back from");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            long back = march.marchStatus == MarchStatus.MARCH_STATUS_MARCHING || march.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS ? now - (long)march.jobParams.startAt
                : march.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS && march.massType == MassType.MASS_MASTER ? 0 : mPlayer.marchCargo[march.id].travel;
            Retreat(mPlayer, march, now, back);
            SendMarches(mPlayer);
        }

        /// <summary>
        /// A march of the team (none for a spy) from its tile to its target; a mass (wait seconds
        /// given) first waits that long as its leader's mass of one member.
        /// </summary>
        private MarchInfo StartMarch(string marchTeamId, MarchType type, MarchSubType subType, MarchLineModel line, uint fromX, uint fromY, uint toX, uint toY, uint wait = 0)
        {
            MarchTeam team = marchTeamId == null ? null : Team(marchTeamId);
            if (team != null && (team.status != MarchTeamStatus.TEAM_IDLE || team.generalList.Count == 0))
            {
                throw new Refusal(null, "the team cannot march");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            MarchInfo march = new MarchInfo();
            march.id = mServer.State.NextId("march");
            march.marchType = type;
            march.subMarchType = subType;
            march.marchLineModel = line;
            march.marchTeamId = marchTeamId ?? string.Empty;
            march.from = new proto_structs.Coord { x = fromX, y = fromY };
            march.to = new proto_structs.Coord { x = toX, y = toY };
            march.playerInfo = new MarchPlayerInfo { rpPlayerInfo = mPlayer.Info(), marchTeamId = march.marchTeamId };
            march.marchStatus = MarchStatus.MARCH_STATUS_MARCHING;
            int seconds = MarchSeconds(team, march);
            march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)seconds, endAt = (ulong)(now + seconds) };
            mPlayer.marches.marches.Add(march);
            mPlayer.marchCargo[march.id] = new MarchCargo { team = team, travel = seconds };
            if (team != null)
            {
                team.status = MarchTeamStatus.TEAM_MARCHING;
            }
            if (wait > 0)
            {
                march.massType = MassType.MASS_MASTER;
                march.marchStatus = MarchStatus.MARCH_STATUS_WAIT_MASS;
                march.jobParams = new JobParams { startAt = (ulong)now, duration = wait, endAt = (ulong)now + wait };
                march.massMarchInfo = new MassMarchInfo { endAt = (long)march.jobParams.endAt, totalPower = (long)TroopCount(TeamTroops(mPlayer, team)) };
                march.massMarchInfo.memberList.Add(new MassMarchMember { playerInfo = march.playerInfo, marchId = march.id, marchStatus = march.marchStatus, marchTeam = team, jobParams = march.jobParams });
                MapBossPve boss = MapBlock(MapBlockData.TileCoord2BlockId((int)toX, (int)toY)).mapBossPve.Find(b => b.x == toX && b.y == toY);
                march.targetInfo = boss == null ? null : new MarchTargetInfo { pveBossInfo = new MarchTargetPveBossInfo { bossid = boss.bossId } };
                team.status = MarchTeamStatus.TEAM_WAIT_MASS;
            }
            SendMarches(mPlayer);
            StartMarchClock(mPlayer);
            return march;
        }

        /// <summary>
        /// The seconds a march takes from its tile to its target.
        /// </summary>
        private int MarchSeconds(MarchTeam team, MarchInfo march)
        {
            int speed = 50;
            // A march to a building of the capital is faster by capital_building_march_speedup
            // (ten-thousandths) and waits its lowest cd more, as MarchTeamProxy times it.
            bool capital = march.marchType == MarchType.CAPITAL_MARCH;
            double boost = capital ? int.Parse(Parameter("capital_building_march_speedup")) / 10000.0 : 0;
            if (team != null)
            {
                speed = int.MaxValue;
                foreach (General general in team.generalList)
                {
                    Dictionary<string, string> stats = mServer.Table("troop_stats").Find(row => row["troop_name"] == general.unitType && row["troop_level"] == general.unitLevel.ToString());
                    speed = Math.Min(speed, stats == null ? 1 : (int)Math.Ceiling(Math.Max(1, int.Parse(stats["txt_movespeed"])) * (1 + boost)));
                }
            }
            speed *= int.Parse(Parameter("common_march_speed_coefficient_a"));
            return (int)Math.Ceiling(3600.0 * TileDistance(march.from, march.to) / speed) + int.Parse(Parameter("common_march_speed_coefficient_c")) + (capital ? int.Parse(Parameter("capital_building_march_lowest_cd")) : 0);
        }

        private string Parameter(string name)
        {
            return mServer.Table("parameter").Find(row => row["parameter_name"] == name)["parameter_value"];
        }

        /// <summary>
        /// The steps between two tiles of the map, whose odd rows stand half a tile to the left.
        /// </summary>
        private static int TileDistance(proto_structs.Coord a, proto_structs.Coord b)
        {
            int qa = (int)a.x - ((int)a.y + ((int)a.y & 1)) / 2, qb = (int)b.x - ((int)b.y + ((int)b.y & 1)) / 2;
            int dq = qa - qb, dr = (int)a.y - (int)b.y;
            return (Math.Abs(dq) + Math.Abs(dr) + Math.Abs(dq + dr)) / 2;
        }

        private void SendMarches(PlayerState player)
        {
            mServer.Push(p => p == player, ResponseId.MARCHES, player.marches);
            mServer.Push(p => p == player, ResponseId.MARCH_TEAM_LIST, player.marchTeams);
        }

        private void StartMarchClock(PlayerState player)
        {
            if (player.marchClock == null)
            {
                player.marchClock = new Timer(state => OnMarchClock(player), null, 500, 500);
            }
        }

        /// <summary>
        /// The marches whose time has come move on: an arrival does what its march is for, a march
        /// back home ends.
        /// </summary>
        private void OnMarchClock(PlayerState player)
        {
            lock (mServer.State)
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                bool changed = false;
                foreach (MarchInfo march in player.marches.marches.ToArray())
                {
                    if (march.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP || (long)march.jobParams.endAt > now)
                    {
                        continue;
                    }
                    changed = true;
                    if (march.marchStatus == MarchStatus.MARCH_STATUS_RETREAT)
                    {
                        ComeHome(player, march);
                    }
                    else if (march.marchStatus == MarchStatus.MARCH_STATUS_MINING)
                    {
                        if (march.marchType == MarchType.TREASURE_MARCH)
                        {
                            Dug(player, march, now);
                        }
                        Retreat(player, march, now, player.marchCargo[march.id].travel);
                    }
                    else if (march.marchStatus == MarchStatus.MARCH_STATUS_BATTLE)
                    {
                        EndBattle(player, march, now);
                    }
                    else if (march.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS)
                    {
                        ReachMass(player, march, now);
                    }
                    else if (march.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
                    {
                        // The mass sets out.
                        long travel = player.marchCargo[march.id].travel;
                        march.marchStatus = MarchStatus.MARCH_STATUS_MARCHING;
                        march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)travel, endAt = (ulong)(now + travel) };
                        player.marchCargo[march.id].team.status = MarchTeamStatus.TEAM_MARCHING;
                    }
                    else
                    {
                        Arrive(player, march, now);
                    }
                }
                if (changed)
                {
                    SendMarches(player);
                }
            }
        }

        private void Arrive(PlayerState player, MarchInfo march, long now)
        {
            MarchCargo cargo = player.marchCargo[march.id];
            PlayerState target = mServer.State.Players().Find(p => p.city.x == march.to.x && p.city.y == march.to.y);
            switch (march.marchType)
            {
                case MarchType.MINING_MARCH:
                    Gather(player, march, cargo, now);
                    return;
                case MarchType.TREASURE_MARCH:
                    Dig(player, march, now);
                    return;
                case MarchType.REINFORCE_MARCH:
                    march.marchStatus = MarchStatus.MARCH_STATUS_ENCAMP;
                    cargo.team.status = MarchTeamStatus.TEAM_REINFORCE;
                    return;
                case MarchType.TRANSPORT_MARCH:
                    if (target != null)
                    {
                        Unload(player, march, cargo, target);
                    }
                    break;
                case MarchType.ALLIANCE_TERRITORY_MARCH:
                    if (Station(player, march, cargo, now))
                    {
                        return;
                    }
                    break;
                case MarchType.CAPITAL_MARCH:
                case MarchType.CITY_WAR_MARCH:
                    if (Garrison(player, march, cargo, now))
                    {
                        return;
                    }
                    break;
                case MarchType.BOSS_SUMMON_MARCH:
                    FightAllianceBoss(player, march, cargo, now);
                    break;
                case MarchType.FRONTIER_FORTRESS_MARCH:
                    if (StationAtFortress(player, march, cargo, now))
                    {
                        return;
                    }
                    break;
                case MarchType.ATTACK_MARCH:
                case MarchType.PVE_BOSS:
                    if (target != null)
                    {
                        Fight(player, march, cargo, target, now);
                    }
                    else if (FightMonsters(player, march, cargo, now))
                    {
                        return;
                    }
                    break;
            }
            Retreat(player, march, now, cargo.travel);
        }

        /// <summary>
        /// The march turns back home, taking as long as it came, and its player is told.
        /// </summary>
        private void SendHome(PlayerState player, MarchInfo march, long now)
        {
            Retreat(player, march, now, player.marchCargo[march.id].travel);
            SendMarches(player);
        }

        /// <summary>
        /// The march turns back home, taking that long; a gathering one brings what it has gathered
        /// so far, the share of its gathering time gone, which the field holds no more.
        /// </summary>
        private void Retreat(PlayerState player, MarchInfo march, long now, long seconds)
        {
            MarchCargo cargo = player.marchCargo[march.id];
            if (march.marchType == MarchType.MINING_MARCH && march.marchStatus == MarchStatus.MARCH_STATUS_MINING)
            {
                ulong gone = (ulong)Math.Min(now - (long)march.jobParams.startAt, (long)march.jobParams.duration);
                ulong gathered = march.jobParams.duration == 0 ? cargo.gathering : cargo.gathering * gone / march.jobParams.duration;
                MapResource field = FieldAt(march.to.x, march.to.y);
                gathered = Math.Min(gathered, field.resourceRemain);
                field.resourceRemain -= (uint)gathered;
                SendBlock(march.to.x, march.to.y);
                switch (cargo.resource)
                {
                    case ResourceType.RES_FOOD: cargo.food = gathered; break;
                    case ResourceType.RES_WOOD: cargo.wood = gathered; break;
                    default: cargo.silver = gathered; break;
                }
            }
            march.marchStatus = MarchStatus.MARCH_STATUS_RETREAT;
            march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)seconds, endAt = (ulong)(now + seconds) };
            if (cargo.team != null)
            {
                cargo.team.status = MarchTeamStatus.TEAM_RETREAT;
            }
            if (march.marchType == MarchType.MINING_MARCH)
            {
                march.marchLineModel = cargo.food + cargo.wood + cargo.silver > 0 ? MarchLineModel.MARCH_LINE_GATHER_FULL : MarchLineModel.MARCH_LINE_GATHER_EMPTY;
            }
            else if (march.marchType == MarchType.REINFORCE_MARCH)
            {
                march.marchLineModel = MarchLineModel.MARCH_LINE_REINFORCE_RETREAT;
            }
        }

        /// <summary>
        /// Home: the team is idle again and what the march brought is the city's.
        /// </summary>
        private void ComeHome(PlayerState player, MarchInfo march)
        {
            MarchCargo cargo = player.marchCargo[march.id];
            player.marches.marches.Remove(march);
            player.marchCargo.Remove(march.id);
            if (cargo.team != null)
            {
                cargo.team.status = MarchTeamStatus.TEAM_IDLE;
            }
            player.city.food += cargo.food;
            player.city.wood += cargo.wood;
            player.city.silver += cargo.silver;
            ScoreGathering(player, march, cargo);
            if (march.massType == MassType.MASS_MASTER)
            {
                SendMassCounts();
            }
            foreach (Reward reward in cargo.items)
            {
                PlayerItem item = player.items.itemList.Find(i => i.name == reward.name);
                if (item == null)
                {
                    player.items.itemList.Add(item = new PlayerItem { name = reward.name });
                }
                item.quantity += (int)reward.num;
            }
            mServer.Push(p => p == player, ResponseId.CITY, player.city);
            if (cargo.items.Count > 0)
            {
                mServer.Push(p => p == player, ResponseId.PLAYER_ITEM_LIST, player.items);
            }
        }

        /// <summary>
        /// The troops gather what they carry, as fast as the field gives.
        /// </summary>
        private void Gather(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            MapResource field = FieldAt(march.to.x, march.to.y);
            if (field == null)
            {
                Retreat(player, march, now, cargo.travel);
                return;
            }
            Dictionary<string, string> row = mServer.Table("resource_tile").Find(r => r["resource_tile_name"] == MapProxy.getMapResourceKey(field.resourceType)
                && r["resource_field_level"] == field.resourceLevel.ToString());
            ulong load = 0;
            foreach (General general in cargo.team.generalList)
            {
                Dictionary<string, string> stats = mServer.Table("troop_stats").Find(r => r["troop_name"] == general.unitType && r["troop_level"] == general.unitLevel.ToString());
                load += general.unitQty * (stats == null ? 0 : ulong.Parse(stats["txt_load"]));
            }
            ulong amount = Math.Min(load, field.resourceRemain);
            long seconds = (long)Math.Ceiling(3600.0 * amount / Math.Max(1, int.Parse(row["collect_speed"])));
            cargo.resource = field.resourceType;
            cargo.gathering = amount;
            march.marchStatus = MarchStatus.MARCH_STATUS_MINING;
            march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)seconds, endAt = (ulong)(now + seconds) };
            cargo.team.status = MarchTeamStatus.TEAM_MINING;
            GatherReportContent report = new GatherReportContent { marchTeamId = march.marchTeamId, startAt = now, endAt = now + seconds, duration = (uint)seconds,
                resourceType = field.resourceType, resourceLevel = field.resourceLevel, X = march.to.x, Y = march.to.y, fromX = march.from.x, fromY = march.from.y };
            Report(player, MailType.GATHER_REPORT, "gather", new ReportContent { gatherReportContent = report });
        }

        /// <summary>
        /// The treasure's digging_time, then home with what it drops; meanwhile the map shows it dug
        /// by the player.
        /// </summary>
        private void Dig(PlayerState player, MarchInfo march, long now)
        {
            MapTreasure treasure = TreasureAt(march.to.x, march.to.y);
            Dictionary<string, string> row = treasure == null ? null : mServer.Table("treasure").Find(r => r["treasure_id"] == treasure.tid.ToString());
            if (row == null)
            {
                Retreat(player, march, now, player.marchCargo[march.id].travel);
                return;
            }
            long seconds = long.Parse(row["digging_time"]);
            march.marchStatus = MarchStatus.MARCH_STATUS_MINING;
            march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)seconds, endAt = (ulong)(now + seconds) };
            player.marchCargo[march.id].team.status = MarchTeamStatus.TEAM_MINING;
            treasure.pid = player.player.id;
            treasure.playerName = player.player.name;
            treasure.playerCamp = player.player.campType;
            treasure.takenAt = now;
            treasure.status = TreasureStatus.TREASURE_MINING;
            SendBlock(march.to.x, march.to.y);
        }

        /// <summary>
        /// The digging is done: the treasure leaves the map, its drop (droplist_round draws by
        /// weight from each of its item_droplist rows) goes home with the march, and its report
        /// comes.
        /// </summary>
        private void Dug(PlayerState player, MarchInfo march, long now)
        {
            uint blockId = MapBlockData.TileCoord2BlockId((int)march.to.x, (int)march.to.y);
            MapTreasure treasure = TreasureAt(march.to.x, march.to.y);
            if (treasure == null)
            {
                return;
            }
            sPlaced.GetOrCreateValue(mServer.State)[blockId].mapTreasures.Remove(treasure);
            Dictionary<string, string> row = TableRow("treasure", "treasure_id", treasure.tid.ToString());
            MarchCargo cargo = player.marchCargo[march.id];
            for (int round = 0; round < int.Parse(row["droplist_round"]); round++)
            {
                foreach (string dropId in row["col8"].Split(';'))
                {
                    cargo.items.Add(Drop(dropId));
                }
            }
            HijackInfo gain = new HijackInfo();
            gain.itemList.AddRange(cargo.items);
            TreasureReportContent report = new TreasureReportContent { marchTeamId = march.marchTeamId, startAt = (long)march.jobParams.startAt, endAt = now,
                duration = (uint)march.jobParams.duration, tid = treasure.tid, X = march.to.x, Y = march.to.y, hijackInfo = gain, playerInfo = player.Info(), fromX = march.from.x, fromY = march.from.y };
            Report(player, MailType.TREASURE_REPORT, "treasure", new ReportContent { treasureContent = report });
            mServer.Push(p => true, ResponseId.MAP, MapBlock(blockId));
        }

        /// <summary>
        /// The attack is fought at once, the attacking team against the city's defence team, won it
        /// lowers the city's defence, and both sides get its report.
        /// </summary>
        private void Fight(PlayerState player, MarchInfo march, MarchCargo cargo, PlayerState target, long now)
        {
            MarchTeam defence = target.marchTeams.marchTeam.Find(t => t.marchTeamId == target.city.defenseTeamId);
            Battle battle = new Battle { id = mServer.State.NextId("battle"), type = BattleType.BATTLE_TYPE_CITY, status = BattleStatus.BATTLE_STATUS_CLOSED, lastTurn = true,
                createdAt = (ulong)now, x = march.to.x, y = march.to.y, attacker = TeamTroops(player, cargo.team), attacker_name = player.player.name,
                defender = TeamTroops(target, defence), defender_name = target.player.name, defender_camp = (uint)target.player.campType };
            bool won = TroopCount(battle.attacker) > TroopCount(battle.defender);
            battle.result = Outcome(battle);
            TakeLosses(battle, player, cargo.team, target, defence);
            march.marchLineModel = won ? MarchLineModel.MARCH_LINE_ATTACK_WIN : MarchLineModel.MARCH_LINE_ATTACK_LOSS;
            BattleReportContent content = new BattleReportContent { attacker_x = march.from.x, attacker_y = march.from.y, defender_x = march.to.x, defender_y = march.to.y };
            content.battleList.Add(battle);
            Besiege(target, battle, content, now);
            foreach (PlayerState side in new[] { player, target })
            {
                Report(side, MailType.PVP_BATTLE_REPORT, won == (side == player) ? "battle_win" : "battle_lose", new ReportContent { battleReportContent = content });
            }
        }

        /// <summary>
        /// At a PvE or super PvE space its monsters (GameSession.SuperPve.cs), at a boss the troops
        /// it has left, fight the march: the side with more troops wins, and the march stays in the
        /// battle as long as the battle view plays one (its turns and the view's 320 more, at 30 a
        /// second), while the player may watch it. False where no monsters stand.
        /// </summary>
        private bool FightMonsters(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile((int)march.to.x, (int)march.to.y), new Coord((int)march.to.x, (int)march.to.y));
            MapBossPve boss = MapBlock(MapBlockData.TileCoord2BlockId((int)march.to.x, (int)march.to.y)).mapBossPve.Find(b => b.x == march.to.x && b.y == march.to.y);
            TroopInfo monsters = new TroopInfo();
            if (boss != null)
            {
                Dictionary<string, string> row = mServer.Table("world_boss_configuration").Find(r => r["world_boss_id"] == boss.bossId.ToString());
                uint[] left = BossTroops(boss);
                foreach (UnitGroupInfo group in Monsters(row["squad"], row["positions"]))
                {
                    group.unit_qty = left[group.pos - 1];
                    monsters.groups.Add(group);
                }
            }
            else if (tile.type == MapTileType.PVE || tile.type == MapTileType.SuperPVE)
            {
                monsters = Raid(player, tile, march.to.x, march.to.y);
            }
            else
            {
                return false;
            }
            Battle battle = new Battle { id = mServer.State.NextId("battle"), type = boss != null ? BattleType.BATTLE_TYPE_PVE_BOSS : BattleType.BATTLE_TYPE_PRIVATE_RAID,
                status = BattleStatus.BATTLE_STATUS_FIGHTING, lastTurn = true, createdAt = (ulong)now, startedAt = (ulong)now, x = march.to.x, y = march.to.y,
                attacker = TeamTroops(player, cargo.team), attacker_name = player.player.name, defender = monsters, defender_camp = (uint)CampType.CAMP_TYPE_NEUTRAL,
                defender_name = boss != null ? boss.bossId.ToString() : string.Empty };
            battle.result = Outcome(battle);
            long seconds = ((long)battle.result.total_turns + 320 + 29) / 30;
            march.marchStatus = MarchStatus.MARCH_STATUS_BATTLE;
            march.jobParams = new JobParams { startAt = (ulong)now, duration = (ulong)seconds, endAt = (ulong)(now + seconds) };
            cargo.team.status = MarchTeamStatus.TEAM_BATTLE;
            cargo.battle = battle;
            player.battles.battleList.Add(battle);
            mServer.Push(p => p == player, ResponseId.BATTLE_LIST, player.battles);
            return true;
        }

        /// <summary>
        /// The side with more troops wins (0 the attacker), keeping of each group its share of what
        /// the loser lacked, the loser keeping none; each group did its share of the other side's
        /// losses in damage. The battle lasts a turn for each troop that falls, the battle view's
        /// longest battle at most.
        /// </summary>
        private static BattleResultInfo Outcome(Battle battle)
        {
            ulong attackers = TroopCount(battle.attacker), defenders = TroopCount(battle.defender);
            BattleResultInfo result = new BattleResultInfo { winner_faction_id = attackers > defenders ? 0 : 1, battleStatics = new BattleStatics() };
            foreach (bool attacking in new[] { true, false })
            {
                TroopInfo side = attacking ? battle.attacker : battle.defender;
                ulong own = attacking ? attackers : defenders, other = attacking ? defenders : attackers;
                bool won = attacking == (result.winner_faction_id == 0);
                foreach (UnitGroupInfo group in side.groups)
                {
                    SimpleUnit remains = new SimpleUnit { pos = group.pos, quantity = won ? group.unit_qty - group.unit_qty * other / own : 0 };
                    (attacking ? result.attacker_remains : result.defender_remains).Add(remains);
                    result.total_turns = Math.Min(result.total_turns + group.unit_qty - remains.quantity, (ulong)(BattleV3.BattleConfig.BATTLE_MAX_DURATION * BattleV3.BattleConfig.FRAME_RATE));
                    (attacking ? result.battleStatics.attacker : result.battleStatics.defender).Add(new UnitStatics { pos = group.pos, damage = (uint)(group.unit_qty * (won ? other : own) / Math.Max(own, 1)) });
                }
            }
            return result;
        }

        /// <summary>
        /// The losses the battle's report states are taken: each general of a side's team keeps what
        /// the report leaves his group, and the defender is sent his teams (the attacker gets his
        /// with his marches). Each player's record counts the battle, won or lost, attacking or
        /// defending, and the troops he killed and lost; monsters have neither team nor record.
        /// </summary>
        private void TakeLosses(Battle battle, PlayerState attacker, MarchTeam attackers, PlayerState defender, MarchTeam defenders)
        {
            ulong[] lost = { Lose(attackers, battle.attacker, battle.result.attacker_remains), Lose(defenders, battle.defender, battle.result.defender_remains) };
            PlayerState[] players = { attacker, defender };
            for (int side = 0; side < 2; side++)
            {
                if (players[side] == null)
                {
                    continue;
                }
                RpPlayerDetailInfo record = players[side].battleRecord;
                bool won = battle.result.winner_faction_id == side;
                record.attackWinTimes += side == 0 && won ? 1u : 0;
                record.attackLoseTimes += side == 0 && !won ? 1u : 0;
                record.defenseWinTimes += side == 1 && won ? 1u : 0;
                record.defenseLoseTimes += side == 1 && !won ? 1u : 0;
                record.killTroopCount += (uint)lost[1 - side];
                record.loseTroopCount += (uint)lost[side];
            }
            if (defender != null)
            {
                mServer.Push(p => p == defender, ResponseId.MARCH_TEAM_LIST, defender.marchTeams);
            }
        }

        /// <summary>
        /// The troops a side lost, the team's generals keeping what the report leaves them.
        /// </summary>
        private static ulong Lose(MarchTeam team, TroopInfo side, List<SimpleUnit> remains)
        {
            ulong lost = 0;
            foreach (UnitGroupInfo group in side.groups)
            {
                ulong left = remains.Find(r => r.pos == group.pos).quantity;
                lost += group.unit_qty - left;
                General general = team == null ? null : team.generalList.Find(g => g.teamPosition + 1 == group.pos);
                if (general != null)
                {
                    general.unitQty = left;
                }
            }
            return lost;
        }

        /// <summary>
        /// The monsters a squad cell names (general:level:troop:quantity entries), each at the place
        /// the positions cell gives it (a team position, from 0), as a battle numbers its groups
        /// (from 1); a monster (npc_infantry1) is the troop and level it names (infantry, 1), as the
        /// client reads a formation (MarchTeamProxy) and a PvE report's defenders.
        /// </summary>
        private static List<UnitGroupInfo> Monsters(string squad, string positions)
        {
            var groups = new List<UnitGroupInfo>();
            string[] entries = squad.Split(';'), places = positions.Split(':');
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split(':');
                groups.Add(new UnitGroupInfo { pos = int.Parse(places[i]) + 1, hero_name = parts[0], hero_level = int.Parse(parts[1]), unit_name = parts[2].Substring(4, parts[2].Length - 5),
                    unit_level = int.Parse(parts[2].Substring(parts[2].Length - 1)), unit_qty = ulong.Parse(parts[3]) });
            }
            return groups;
        }

        /// <summary>
        /// The battle is over: it leaves the player's battles, its report comes, a space won counts
        /// as raided once more, a boss loses the troops the march had (and, falling, stands again
        /// whole), and the march turns home.
        /// </summary>
        private void EndBattle(PlayerState player, MarchInfo march, long now)
        {
            MarchCargo cargo = player.marchCargo[march.id];
            Battle battle = cargo.battle;
            bool won = battle.result.winner_faction_id == 0;
            battle.status = BattleStatus.BATTLE_STATUS_CLOSED;
            TakeLosses(battle, player, cargo.team, null, null);
            player.battles.battleList.Remove(battle);
            mServer.Push(p => p == player, ResponseId.BATTLE_LIST, player.battles);
            march.marchLineModel = won ? MarchLineModel.MARCH_LINE_ATTACK_WIN : MarchLineModel.MARCH_LINE_ATTACK_LOSS;
            if (battle.type == BattleType.BATTLE_TYPE_PVE_BOSS)
            {
                MapBossPve boss = MapBlock(MapBlockData.TileCoord2BlockId((int)battle.x, (int)battle.y)).mapBossPve.Find(b => b.x == battle.x && b.y == battle.y);
                uint[] left = BossTroops(boss);
                ulong damage = TroopCount(battle.attacker);
                for (int i = 0; i < left.Length; i++)
                {
                    uint lost = (uint)Math.Min(damage, left[i]);
                    left[i] -= lost;
                    damage -= lost;
                }
                if (won)
                {
                    sBossTroops.GetOrCreateValue(mServer.State).Remove(BossKey(boss));
                }
            }
            else if (won)
            {
                MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile((int)battle.x, (int)battle.y), new Coord((int)battle.x, (int)battle.y));
                RaidRecord raid = player.raids.recList.Find(r => r.x == battle.x && r.y == battle.y);
                if (raid == null)
                {
                    player.raids.recList.Add(raid = new RaidRecord { x = battle.x, y = battle.y, level = tile.pveLevel, type = tile.type == MapTileType.SuperPVE ? PveType.SUPER_PVE : PveType.COMMON_PVE });
                }
                raid.raidTimes++;
                raid.createdAt = (ulong)now;
                mServer.Push(p => p == player, ResponseId.RAID_RECORD_LIST, player.raids);
            }
            BattleReportContent content = new BattleReportContent { attacker_x = march.from.x, attacker_y = march.from.y, defender_x = battle.x, defender_y = battle.y };
            content.battleList.Add(battle);
            Report(player, MailType.PVE_BATTLE_REPORT, won ? "battle_win" : "battle_lose", new ReportContent { battleReportContent = content });
            Retreat(player, march, now, cargo.travel);
        }

        /// <summary>
        /// The troops a boss has left at each of its places (0 to 9), whole until it is fought.
        /// </summary>
        private uint[] BossTroops(MapBossPve boss)
        {
            Dictionary<string, uint[]> bosses = sBossTroops.GetOrCreateValue(mServer.State);
            uint[] left;
            if (!bosses.TryGetValue(BossKey(boss), out left))
            {
                Dictionary<string, string> row = mServer.Table("world_boss_configuration").Find(r => r["world_boss_id"] == boss.bossId.ToString());
                left = new uint[10];
                foreach (UnitGroupInfo group in Monsters(row["squad"], row["positions"]))
                {
                    left[group.pos - 1] = (uint)group.unit_qty;
                }
                bosses[BossKey(boss)] = left;
            }
            return left;
        }

        private static string BossKey(MapBossPve boss)
        {
            return boss.x + "," + boss.y;
        }

        /// <summary>
        /// The troops the boss on the tile has left, by place.
        /// </summary>
        [Answers(RequestId.H_GET_PVE_BOSS_TEAM_LIST)]
        private void OnPveBossTeam(RqTile rq)
        {
            MapBossPve boss = MapBlock(MapBlockData.TileCoord2BlockId((int)rq.x, (int)rq.y)).mapBossPve.Find(b => b.x == rq.x && b.y == rq.y);
            if (boss == null)
            {
                throw new Refusal(null, "no boss at " + rq.x + "," + rq.y);
            }
            RpPveBossTeam rp = new RpPveBossTeam();
            rp.unitQty.AddRange(BossTroops(boss));
            Send(ResponseId.PVE_BOSS_TEAM_LIST, rp);
        }

        /// <summary>
        /// A battle running, by its id, a team fighting in it, or its tile: the player's own, else
        /// any player's; none where nothing fights.
        /// </summary>
        [Answers(RequestId.H_GET_BATTLE_INFO)]
        private void OnBattleInfo(RqBattle rq)
        {
            Battle found = null;
            foreach (PlayerState player in mServer.State.Players())
            {
                foreach (MarchInfo march in player.marches.marches)
                {
                    Battle battle = player.marchCargo[march.id].battle;
                    if (battle != null && battle.status == BattleStatus.BATTLE_STATUS_FIGHTING && (found == null || player == mPlayer)
                        && (battle.id == rq.battleId || (!string.IsNullOrEmpty(rq.teamId) && march.marchTeamId == rq.teamId) || (battle.x == rq.x && battle.y == rq.y && string.IsNullOrEmpty(rq.battleId + rq.teamId))))
                    {
                        found = battle;
                    }
                }
            }
            Send(ResponseId.BATTLE_INFO, new RpBattleInfo { info = found });
        }

        /// <summary>
        /// A team's generals with their troops, each group at his team position (from 0) as a
        /// battle numbers them (from 1).
        /// </summary>
        private static TroopInfo TeamTroops(PlayerState player, MarchTeam team)
        {
            TroopInfo troops = new TroopInfo { player_id = player.player.id };
            foreach (General general in team == null ? new List<General>() : team.generalList)
            {
                troops.groups.Add(new UnitGroupInfo { pos = general.teamPosition + 1, hero_name = general.name, hero_level = general.level,
                    hero_evolve = general.evolveTimes, unit_name = general.unitType, unit_level = general.unitLevel, unit_qty = general.unitQty });
            }
            return troops;
        }

        /// <summary>
        /// What the spy saw of the city: its resources and its defence.
        /// </summary>
        private void Spy(PlayerState player, MarchInfo march, PlayerState target, long now)
        {
            MarchTeam defence = target.marchTeams.marchTeam.Find(t => t.marchTeamId == target.city.defenseTeamId);
            SpyReportContent spy = new SpyReportContent { food = target.city.food, silver = target.city.silver, wood = target.city.wood, X = march.to.x, Y = march.to.y,
                target_name = target.player.name, player_info = target.Info(), def_team = defence, max_city_defence = (int)target.city.maxCityDefenceVal, cur_city_defence = (int)target.city.curCityDefenceVal };
            Report(player, MailType.SPY_MAIL, "spy", new ReportContent { spyContent = spy });
        }

        /// <summary>
        /// A report in the player's mailbox, sent to him where he is on line.
        /// </summary>
        private void Report(PlayerState player, MailType type, string subject, ReportContent content)
        {
            MailSummary mail = new MailSummary { id = mServer.State.NextId("report"), mailType = type, senderId = "system", senderName = "system", recipientId = player.player.id,
                senderInfo = new RpPlayerInfo { playerId = "system", playerName = "system" },
                subject = subject, summary = subject, createdAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            mail.reportContentId = mail.id;
            player.mails.mailList.Add(mail);
            player.reports[mail.id] = content;
            RpMailList pushed = new RpMailList { category = MailCategory.MAIL_CATEGORY_REPORTS };
            pushed.mailList.Add(mail);
            mServer.Push(p => p == player, ResponseId.MAIL_LIST, pushed);
        }
    }
}
