// Stand-in for the game server: the border fortress war. Its fortresses are the strongholds of the
// map file, each between the two camps of the border_fortress_rule row its tile's index names. Its
// rounds and pauses take turns, an hour each, from the realm's first look at it (FortressWar). In a
// round a team of either camp marches to the fortress, fortress_march_cd seconds more than the march
// takes: where its camp holds the fortress, or none does, it is stationed among the defenders (its
// camp then holding it); where the other camp holds it, it fights the defenders one by one, the side
// with more troops winning and the loser going home, and is stationed once none is left. Each fight
// and each change of holder is in the fortress's log.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// Each stronghold of the map file: x, y and its tile's index.
        /// </summary>
        private static List<int[]> sStrongholds;

        private List<int[]> Strongholds()
        {
            lock (typeof(GameSession))
            {
                if (sStrongholds == null)
                {
                    sStrongholds = new List<int[]>();
                    for (int y = 0; y < MAP_SIDE; y++)
                    {
                        for (int x = 0; x < MAP_SIDE; x++)
                        {
                            MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile(x, y), new Coord(x, y));
                            if (tile.type == MapTileType.Stronghold)
                            {
                                sStrongholds.Add(new[] { x, y, tile.index });
                            }
                        }
                    }
                }
                return sStrongholds;
            }
        }

        /// <summary>
        /// The war as the player sees it at the login: each fortress, its round and its holder.
        /// </summary>
        [AtLogin]
        private void FortressesAtLogin()
        {
            mPlayer.fortresses.simpleInfo.Clear();
            foreach (int[] fortress in Strongholds())
            {
                FrontierFortress info = FortressAt(fortress[0], fortress[1]);
                mPlayer.fortresses.simpleInfo.Add(new FrontierFortressSimple { ffPos = info.ffPos, roundBegin = info.roundBegin, roundTime = info.roundTime, takenBy = info.takenBy });
            }
        }

        /// <summary>
        /// The fortress on the tile: its round (or the pause to the next) and its holder.
        /// </summary>
        private FrontierFortress FortressAt(int x, int y)
        {
            long until;
            bool round = FortressWar.Of(mServer.State).InRound(DateTimeOffset.UtcNow.ToUnixTimeSeconds(), out until);
            FortressHold hold = FortressWar.Of(mServer.State).Hold(MapTileVO.TileDecodeLocal(MapTile(x, y), new Coord(x, y)).index.ToString());
            return new FrontierFortress { ffPos = new FFortressPos { blockid = MapBlockData.TileCoord2BlockId(x, y), x = x, y = y },
                roundBegin = round, roundTime = (ulong)until, takenBy = hold.holder, ffTakenAt = hold.takenAt };
        }

        private int[] Stronghold(string tileId)
        {
            int[] fortress = Strongholds().Find(s => s[2].ToString() == tileId);
            if (fortress == null)
            {
                throw new Refusal(null, "no fortress " + tileId);
            }
            return fortress;
        }

        [Answers(RequestId.H_CREATE_FRONTIER_FORTRESS_MARCH)]
        private void OnFortressMarch(RqFrontierFortressMarch rq)
        {
            int[] fortress = Stronghold(rq.fortressId);
            Dictionary<string, string> rule = mServer.Table("border_fortress_rule").Find(r => r["tile_id"] == rq.fortressId);
            long until;
            if (rule == null || !Array.Exists(rule["array2"].Split(':'), camp => MapTileVO.String2Camp(camp) == mPlayer.player.campType))
            {
                throw new Refusal(null, "the fortress is not the player's camp's");
            }
            if (!FortressWar.Of(mServer.State).InRound(DateTimeOffset.UtcNow.ToUnixTimeSeconds(), out until) || mPlayer.player.level < uint.Parse(Parameter("fortress_level_limit", "1")))
            {
                throw new Refusal(null, "no march to the fortress now");
            }
            CampType holder = FortressWar.Of(mServer.State).Hold(rq.fortressId).holder;
            MarchInfo march = StartMarch(rq.marchTeamId, MarchType.FRONTIER_FORTRESS_MARCH, MarchSubType.PVP_MARCH,
                holder == CampType.CAMP_TYPE_NEUTRAL || holder == mPlayer.player.campType ? MarchLineModel.MARCH_LINE_REINFORCE : MarchLineModel.MARCH_LINE_ATTACK_MARCHING,
                rq.fromX, rq.fromY, (uint)fortress[0], (uint)fortress[1]);
            ulong cd = ulong.Parse(Parameter("fortress_march_cd"));
            march.jobParams.duration += cd;
            march.jobParams.endAt += cd;
            mPlayer.marchCargo[march.id].travel += (long)cd;
            SendMarches(mPlayer);
        }

        /// <summary>
        /// The teams stationed at the fortress's tile, each with its player.
        /// </summary>
        private List<Tuple<PlayerState, MarchInfo>> Defenders(uint x, uint y)
        {
            var defenders = new List<Tuple<PlayerState, MarchInfo>>();
            foreach (PlayerState player in mServer.State.Players())
            {
                foreach (MarchInfo march in player.marches.marches.FindAll(m => m.marchType == MarchType.FRONTIER_FORTRESS_MARCH && m.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP && m.to.x == x && m.to.y == y))
                {
                    defenders.Add(Tuple.Create(player, march));
                }
            }
            return defenders;
        }

        /// <summary>
        /// The march at its fortress in a round: stationed, after beating the other camp's
        /// defenders where that camp holds it; false where it goes home (out of a round, or beaten).
        /// </summary>
        private bool StationAtFortress(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            int[] fortress = Strongholds().Find(s => s[0] == march.to.x && s[1] == march.to.y);
            long until;
            if (fortress == null || !FortressWar.Of(mServer.State).InRound(now, out until))
            {
                return false;
            }
            FortressHold hold = FortressWar.Of(mServer.State).Hold(fortress[2].ToString());
            CampType camp = player.player.campType;
            if (hold.holder != camp)
            {
                foreach (Tuple<PlayerState, MarchInfo> defender in Defenders(march.to.x, march.to.y))
                {
                    MarchCargo defence = defender.Item1.marchCargo[defender.Item2.id];
                    bool won = TroopCount(TeamTroops(player, cargo.team)) > TroopCount(TeamTroops(defender.Item1, defence.team));
                    int attackerWins, defenderWins;
                    hold.wins.TryGetValue(march.id, out attackerWins);
                    hold.wins.TryGetValue(defender.Item2.id, out defenderWins);
                    hold.logs.Insert(0, new FFortressLog { id = mServer.State.NextId("fortress_log"), type = FFortressLogType.BATTLE, winner = won ? 1 : 0,
                        attacker = player.player.name, attackerCamp = camp, attackerWinTimes = attackerWins, defender = defender.Item1.player.name, defenderCamp = hold.holder, defenderWinTimes = defenderWins });
                    hold.lastMatchAt = now;
                    hold.wins[won ? march.id : defender.Item2.id] = (won ? attackerWins : defenderWins) + 1;
                    hold.wins.Remove(won ? defender.Item2.id : march.id);
                    if (!won)
                    {
                        return false;
                    }
                    SendHome(defender.Item1, defender.Item2, now);
                }
                hold.holder = camp;
                hold.takenAt = now;
                hold.logs.Insert(0, new FFortressLog { id = mServer.State.NextId("fortress_log"), type = FFortressLogType.CHANGE_SIDE, defenderCamp = camp });
            }
            march.marchStatus = MarchStatus.MARCH_STATUS_ENCAMP;
            cargo.team.status = MarchTeamStatus.TEAM_REINFORCE;
            return true;
        }

        /// <summary>
        /// The fortress's defenders, its holder's stationed teams (each its player's name and
        /// troops), against the other camp of its rule, none of whose teams waits to fight.
        /// </summary>
        [Answers(RequestId.H_GET_FFORTRESS_DETAILS)]
        private void OnFortressDetails(RqFFortressDetails rq)
        {
            int[] fortress = Stronghold(rq.tileId);
            FortressHold hold = FortressWar.Of(mServer.State).Hold(rq.tileId);
            string[] camps = TableRow("border_fortress_rule", "tile_id", rq.tileId)["array2"].Split(':');
            CampType other = Array.ConvertAll(camps, MapTileVO.String2Camp)[MapTileVO.String2Camp(camps[0]) == hold.holder ? 1 : 0];
            RpFrontierFortressDetails rp = new RpFrontierFortressDetails { tileId = rq.tileId, takenAt = hold.takenAt, lastMatchAt = hold.lastMatchAt,
                defender = new FFortressCamp { campType = hold.holder }, attacker = new FFortressCamp { campType = other } };
            foreach (Tuple<PlayerState, MarchInfo> defender in Defenders((uint)fortress[0], (uint)fortress[1]))
            {
                long power = (long)TroopCount(TeamTroops(defender.Item1, defender.Item1.marchCargo[defender.Item2.id].team));
                rp.defender.units.Add(new FFortressUnit { camp = hold.holder, name = defender.Item1.player.name, power = power, endPower = power, position = rp.defender.units.Count, isWait = true });
            }
            Send(ResponseId.FFORTRESS_DETAILS, rp);
        }

        /// <summary>
        /// The fortress's log newer than the last one the client has, the whole log (isFull) where
        /// it has none of it.
        /// </summary>
        [Answers(RequestId.H_GET_FFORTRESS_LOG_LIST)]
        private void OnFortressLogs(RqFFortressLogList rq)
        {
            Stronghold(rq.tileId);
            List<FFortressLog> logs = FortressWar.Of(mServer.State).Hold(rq.tileId).logs;
            int known = logs.FindIndex(log => log.id == rq.lastId);
            RpFrontierFortressLogList rp = new RpFrontierFortressLogList { tileId = rq.tileId, isFull = known < 0 };
            rp.list.AddRange(known < 0 ? logs : logs.GetRange(0, known));
            Send(ResponseId.FFORTRESS_LOG_LIST, rp);
        }
    }
}
