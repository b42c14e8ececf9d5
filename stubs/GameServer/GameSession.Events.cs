// Stand-in for the game server: the event areas' answers. The tournament's summary and ranking from
// the player's score, which each gathering march home raises by tournament_rule_gather; a horn's
// message on every player's marquee; the arena: the ladder of arena_robot's robots the player
// climbs, his opponents spaced as arena_rank says, his team, and his fights, each a closed battle
// of his team against the robot's squads that the side with more troops wins, a win taking the
// robot's rank; the camp's offices (appointed by its leader among its players without one) and its
// players' border fortress war scores, whose reward boxes open at their scores; the border
// fortresses, the strongholds of the map file, in the realm's fortress war.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const string ROBOT = "robot_";

        [Answers(RequestId.H_GET_TOURNAMENT_SUMMARY)]
        private void OnTournamentSummary(RqTournamentSummary rq)
        {
            int rank = mPlayer.tournamentScore > 0 ? 1 : 0;
            Send(ResponseId.TOURNAMENT_SUMMARY, new RpTournamentSummary { score = mPlayer.tournamentScore, tier = 0, tierRank = rank, totalRank = rank });
        }

        /// <summary>
        /// The players with a score in the tournament, best first: the player, once he has one.
        /// </summary>
        [Answers(RequestId.H_GET_TOURNAMENT_PLAYER_RANK_LIST)]
        private void OnTournamentPlayerRanks(RqTournamentPlayerRankList rq)
        {
            RpTournamentPlayerRankList rp = new RpTournamentPlayerRankList();
            if (mPlayer.tournamentScore > 0)
            {
                rp.rankList.Add(new TournamentPlayerRankInfo { playerId = mPlayer.player.id, name = mPlayer.player.name, campType = mPlayer.player.campType,
                    level = mPlayer.player.level, rank = 1, score = mPlayer.tournamentScore });
            }
            Send(ResponseId.TOURNAMENT_PLAYER_RANK_LIST, rp);
        }

        /// <summary>
        /// A gathering march home: each running tournament that scores gathering gives the player,
        /// by its rule of tournament_rule_gather, its score for each resource the march brought.
        /// </summary>
        private void ScoreGathering(PlayerState player, MarchInfo march, MarchCargo cargo)
        {
            if (march.marchType != MarchType.MINING_MARCH)
            {
                return;
            }
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (TournamentInfo tournament in player.tournaments.tournamentList)
            {
                if (now < tournament.openAt || now >= tournament.closeAt)
                {
                    continue;
                }
                foreach (TournamentRules rule in tournament.scroeRules)
                {
                    Dictionary<string, string> row = mServer.Table("tournament_rule_gather").Find(r => r["rule_id"] == rule.id);
                    if (rule.type == TournamentRuleType.TOURNAMENT_RULE_TYPE_GATHERING && row != null)
                    {
                        player.tournamentScore += (int)(cargo.food * ulong.Parse(row["score_food"]) + cargo.wood * ulong.Parse(row["score_wood"]) + cargo.silver * ulong.Parse(row["score_silver"]));
                    }
                }
            }
        }

        /// <summary>
        /// A horn's message runs on the marquee (the Lua layer's horse race lamp) of every player
        /// on line; the horn is used up.
        /// </summary>
        [Answers(RequestId.H_PUT_PAOMADENG)]
        private void OnPaomadeng(RqPaomadeng rq)
        {
            PlayerItem horn = mPlayer.items.itemList.Find(i => i.name == rq.name);
            if (horn == null || horn.quantity < 1)
            {
                throw new Refusal(null, "no " + rq.name + " to send a message with");
            }
            if (--horn.quantity == 0)
            {
                mPlayer.items.itemList.Remove(horn);
            }
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            mServer.Push(p => true, ResponseId.PAOMADENG, new RqPaomadeng { msg = rq.msg, name = rq.name });
        }

        private List<string> ArenaLadder()
        {
            if (mPlayer.arenaLadder == null)
            {
                mPlayer.arenaLadder = new List<string>();
                foreach (var row in mServer.Table("arena_robot"))
                {
                    for (int rank = int.Parse(row["rank_up"]); rank <= int.Parse(row["rank_low"]); rank++)
                    {
                        mPlayer.arenaLadder.Add(ROBOT + rank);
                    }
                }
                mPlayer.arenaLadder.Add(mPlayer.player.id);
            }
            return mPlayer.arenaLadder;
        }

        private int ArenaRank(string id)
        {
            return ArenaLadder().IndexOf(id) + 1;
        }

        /// <summary>
        /// A robot's squads: the first squads of the arena_robot row whose rank range holds the
        /// rank it had on the ladder at first, at their positions.
        /// </summary>
        private TroopInfo RobotTroops(string robotId)
        {
            int rank = int.Parse(robotId.Substring(ROBOT.Length));
            TroopInfo troops = new TroopInfo();
            foreach (var row in mServer.Table("arena_robot"))
            {
                if (rank < int.Parse(row["rank_up"]) || rank > int.Parse(row["rank_low"]))
                {
                    continue;
                }
                string[] squads = row["squad_a"].Split(';');
                string[] positions = row["squad_a_positions"].Split(':');
                for (int i = 0; i < squads.Length; i++)
                {
                    string[] squad = squads[i].Split(':');
                    troops.groups.Add(new UnitGroupInfo { pos = int.Parse(positions[i]), hero_name = squad[0], hero_level = int.Parse(squad[1]),
                        unit_name = squad[2], unit_level = 1, unit_qty = ulong.Parse(squad[3]) });
                }
            }
            return troops;
        }

        private TroopInfo ArenaTeamTroops()
        {
            TroopInfo troops = new TroopInfo { player_id = mPlayer.player.id };
            foreach (MarchTeam team in mPlayer.arenaTeam.marchTeamList)
            {
                foreach (General general in team.generalList)
                {
                    troops.groups.Add(new UnitGroupInfo { pos = general.teamPosition, hero_name = general.name, hero_level = general.level,
                        hero_evolve = general.evolveTimes, unit_name = general.unitType, unit_level = general.unitLevel, unit_qty = general.unitQty });
                }
            }
            return troops;
        }

        private static ulong TroopCount(TroopInfo troops)
        {
            ulong count = 0;
            foreach (UnitGroupInfo group in troops.groups)
            {
                count += group.unit_qty;
            }
            return count;
        }

        /// <summary>
        /// The opponents: the ranks above the player's, as far apart as the arena_rank row of his
        /// rank says (one by default), three of them at most.
        /// </summary>
        private void SendArenaInfo()
        {
            int rank = ArenaRank(mPlayer.player.id);
            int spacing = 1;
            foreach (var row in mServer.Table("arena_rank"))
            {
                if (rank >= int.Parse(row["rank_up"]) && rank <= int.Parse(row["rank_low"]))
                {
                    spacing = int.Parse(row["area_spacing"]);
                }
            }
            RpArenaInfo info = new RpArenaInfo { rank = (uint)rank, remainTimes = mPlayer.arenaTimes.remainTimes, purchaseTimes = mPlayer.arenaTimes.purchaseTimes,
                updatedAt = mPlayer.arenaUpdatedAt, lastFightAt = mPlayer.arenaLastFightAt };
            for (int above = rank - spacing; above >= 1 && info.opponents.Count < 3; above -= spacing)
            {
                string id = ArenaLadder()[above - 1];
                TroopInfo troops = RobotTroops(id);
                info.opponents.Add(new ArenaPlayerInfo { playerId = id, playerName = id, playerIcon = troops.groups.Count > 0 ? troops.groups[0].hero_name : string.Empty,
                    level = 1, rank = (uint)above, power = TroopCount(troops) });
            }
            Send(ResponseId.ARENA_SIMPLE_INFO, mPlayer.arenaTimes);
            Send(ResponseId.ARENA_INFO, info);
        }

        [Answers(RequestId.H_GET_ARENA_INFO, RequestId.H_PUT_CHANGE_ARENA_OPPONENTS)]
        private void OnArenaInfo(RqData rq)
        {
            SendArenaInfo();
        }

        /// <summary>
        /// The arena team is the generals the request names, each with the troops it gives him.
        /// </summary>
        [Answers(RequestId.H_PUT_SAVE_ARENA_SQUAD)]
        private void OnSaveArenaSquad(RqUpdateMarchTeam rq)
        {
            MarchTeam team = new MarchTeam { marchTeamId = mPlayer.player.id + "_arena" };
            foreach (GeneralInMarchTeam member in rq.generalInMarchTeam)
            {
                General general = mPlayer.generals.generalList.Find(g => g.id == member.generalId);
                if (general == null)
                {
                    throw new Refusal(null, "no general " + member.generalId);
                }
                team.generalList.Add(new General { id = general.id, name = general.name, level = general.level, evolveTimes = general.evolveTimes,
                    enhanseTimes = general.enhanseTimes, teamPosition = member.teamPosition, unitType = member.unitType, unitLevel = (int)member.unitLevel, unitQty = member.unitQty });
            }
            mPlayer.arenaTeam.marchTeamList.Clear();
            if (team.generalList.Count > 0)
            {
                mPlayer.arenaTeam.marchTeamList.Add(team);
            }
            Send(ResponseId.ARENA_SQUAD_INFO, mPlayer.arenaTeam);
        }

        [Answers(RequestId.H_POST_ARENA_FIGHT)]
        private void OnArenaFight(RqArenaFight rq)
        {
            int rank = ArenaRank(mPlayer.player.id);
            if (mPlayer.arenaTeam.marchTeamList.Count == 0)
            {
                throw new Refusal(null, "no arena team");
            }
            if (mPlayer.arenaTimes.remainTimes == 0)
            {
                throw new Refusal(null, "no challenges left");
            }
            if (rq.rank < 1 || rq.rank >= rank || ArenaLadder()[(int)rq.rank - 1] != rq.opponentId)
            {
                throw new Refusal(null, "no such opponent above");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Battle battle = new Battle { id = mPlayer.player.id + "_arena_" + mPlayer.arenaFights.Count, type = BattleType.BATTLE_TYPE_ARENA,
                status = BattleStatus.BATTLE_STATUS_CLOSED, lastTurn = true, createdAt = (ulong)now,
                attacker = ArenaTeamTroops(), attacker_name = mPlayer.player.name, defender = RobotTroops(rq.opponentId), defender_name = rq.opponentId };
            bool won = TroopCount(battle.attacker) > TroopCount(battle.defender);
            battle.result = new BattleResultInfo { winner_faction_id = won ? 0 : 1 };
            if (won)
            {
                List<string> ladder = ArenaLadder();
                ladder[rank - 1] = rq.opponentId;
                ladder[(int)rq.rank - 1] = mPlayer.player.id;
            }
            mPlayer.arenaTimes.remainTimes--;
            mPlayer.arenaLastFightAt = now;
            mPlayer.arenaUpdatedAt = now;

            RpArenaFightInfo fight = new RpArenaFightInfo { beforeRank = (uint)rank, lastRank = (uint)ArenaRank(mPlayer.player.id), winner = (uint)battle.result.winner_faction_id,
                attUnitCount = (uint)battle.attacker.groups.Count, defUnitCount = (uint)battle.defender.groups.Count };
            fight.battleList.Add(battle);
            mPlayer.arenaFights[battle.id] = fight;
            mPlayer.arenaHistory.Insert(0, new ArenaHistory { id = battle.id, isAttack = true, attName = mPlayer.player.name, attRank = rank, defName = rq.opponentId,
                defRank = (int)rq.rank, winner = battle.result.winner_faction_id, createdAt = (ulong)now });
            Send(ResponseId.ARENA_FIGHT_INFO, fight);
            SendArenaInfo();
        }

        [Answers(RequestId.H_GET_ARENA_BATTLE_INFO)]
        private void OnArenaBattleInfo(RqArenaBattleInfo rq)
        {
            RpArenaFightInfo fight;
            if (!mPlayer.arenaFights.TryGetValue(rq.id ?? string.Empty, out fight))
            {
                throw new Refusal(null, "no arena battle " + rq.id);
            }
            Send(ResponseId.ARENA_FIGHT_INFO, fight);
        }

        [Answers(RequestId.H_GET_ARENA_HISTORY_LIST)]
        private void OnArenaHistory(RqData rq)
        {
            RpArenaHistoryList rp = new RpArenaHistoryList();
            rp.historyList.AddRange(mPlayer.arenaHistory);
            Send(ResponseId.ARENA_HISTORY_LIST, rp);
        }

        /// <summary>
        /// The first ten of the ladder, and the player's rank with his team's troops.
        /// </summary>
        [Answers(RequestId.H_GET_ARENA_RANK_LIST)]
        private void OnArenaRankList(RqData rq)
        {
            List<string> ladder = ArenaLadder();
            RpArenaRankList rp = new RpArenaRankList { rank = ArenaRank(mPlayer.player.id), info = TroopCount(ArenaTeamTroops()).ToString() };
            for (int i = 0; i < ladder.Count && i < 10; i++)
            {
                bool player = ladder[i] == mPlayer.player.id;
                rp.rankList.Add(new RpPlayerRankInfo { rank = i + 1, playerId = ladder[i], name = player ? mPlayer.player.name : ladder[i],
                    info = (uint)TroopCount(player ? ArenaTeamTroops() : RobotTroops(ladder[i])) });
            }
            Send(ResponseId.ARENA_RANK_LIST, rp);
        }
    
        /// <summary>
        /// The player's camp; where taking him in made him its leader, his player message says so.
        /// </summary>
        private Camp MyCamp()
        {
            CampPosition before = mPlayer.player.campPosition;
            Camp camp = Camp.Of(mServer.State, mPlayer);
            if (mPlayer.player.campPosition != before)
            {
                SendOffice(mPlayer);
            }
            return camp;
        }

        /// <summary>
        /// The player's office changed: his player message goes to him where he is online.
        /// </summary>
        private void SendOffice(PlayerState player)
        {
            if (player == mPlayer)
            {
                Send(ResponseId.PLAYER, player.player);
            }
            else
            {
                mServer.Push(other => other == player, ResponseId.PLAYER, player.player);
            }
        }

        [Answers(RequestId.H_GET_CAMP_LEADER_SHIP_INFO)]
        private void OnCampLeadershipInfo(RqData rq)
        {
            Send(ResponseId.CAMP_LEADER_SHIP_INFO, MyCamp().offices);
        }

        /// <summary>
        /// No election runs here: the camp's sign-up waits for the capital war, which the player's
        /// realm has not yet fought.
        /// </summary>
        [Answers(RequestId.H_GET_CAMP_LEADER_SHIP_CAMPAIGN_INFO)]
        private void OnCampLeadershipCampaignInfo(RqData rq)
        {
            Send(ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, new RpCampLeaderShipCampaignInfo { status = CampLeaderShipStatus.WAITING });
        }

        [Answers(RequestId.H_GET_CAMP_POSITION_SUITABLE_ROLES)]
        private void OnCampSuitableRoles(RqData rq)
        {
            RpCampPositionSuitableRoles rp = new RpCampPositionSuitableRoles();
            foreach (PlayerState member in MyCamp().members)
            {
                if (!CampLeadershipOffice(member))
                {
                    rp.roles.Add(new CampPositionSuitableRole { playerId = member.player.id, name = member.player.name, level = member.player.level });
                }
            }
            Send(ResponseId.CAMP_LEADER_SHIP_SUITABLE_ROLES, rp);
        }

        private static bool CampLeadershipOffice(PlayerState player)
        {
            return player.player.campPosition != CampPosition.POSITION_MASSES;
        }

        [Answers(RequestId.H_CAMP_LEADER_SET_UP_POSITION)]
        private void OnCampAppoint(RqCampLeaderSetUpPosition rq)
        {
            Camp camp = MyCamp();
            PlayerState member = camp.Member(rq.pid);
            if (mPlayer.player.campPosition != CampPosition.POSITION_LEADER)
            {
                throw new Refusal(null, "only the leader appoints");
            }
            if (member == null || CampLeadershipOffice(member) || camp.offices.positions.Exists(office => office.position == rq.position))
            {
                throw new Refusal(null, "no such player without office, or the office is held");
            }
            camp.Appoint(member, rq.position);
            SendOffice(member);
            Send(ResponseId.CAMP_LEADER_SHIP_INFO, camp.offices);
        }

        [Answers(RequestId.H_CAMP_LEADER_SET_DOWN_POSITION)]
        private void OnCampDepose(RqCampLeaderSetDownPosition rq)
        {
            Camp camp = MyCamp();
            CampPositions office = camp.offices.positions.Find(held => held.position == rq.position);
            if (mPlayer.player.campPosition != CampPosition.POSITION_LEADER || office == null || rq.position == CampPosition.POSITION_LEADER)
            {
                throw new Refusal(null, "only the leader deposes, from a held office below his");
            }
            camp.offices.positions.Remove(office);
            PlayerState member = camp.Member(office.playerId);
            member.player.campPosition = CampPosition.POSITION_MASSES;
            SendOffice(member);
            Send(ResponseId.CAMP_LEADER_SHIP_INFO, camp.offices);
        }

        [Answers(RequestId.H_CAMP_LEADER_SET_ANNOUNCEMENT)]
        private void OnCampAnnouncement(RqCampLeaderSetAnnouncement rq)
        {
            Camp camp = MyCamp();
            if (mPlayer.player.campPosition != CampPosition.POSITION_LEADER)
            {
                throw new Refusal(null, "only the leader sets the notice");
            }
            camp.offices.Announcement = rq.announcement;
            Send(ResponseId.CAMP_LEADER_SHIP_INFO, camp.offices);
        }

        /// <summary>
        /// The player's score and claimed boxes, and the camp's players by score.
        /// </summary>
        [Answers(RequestId.H_GET_FRONTIER_FORTRESS_SCORE_INFO)]
        private void OnFortressScoreInfo(RqData rq)
        {
            RpFrontierFortressScoreInfo rp = new RpFrontierFortressScoreInfo { score = mPlayer.fortressScore };
            rp.claimedReward.AddRange(mPlayer.fortressRewardsClaimed);
            List<PlayerState> members = new List<PlayerState>(MyCamp().members);
            members.Sort((a, b) => b.fortressScore.CompareTo(a.fortressScore));
            foreach (PlayerState member in members)
            {
                rp.frontierPlayerRank.Add(new FrontierPlayerRank { name = member.player.name, score = member.fortressScore });
            }
            Send(ResponseId.FFORTRESS_SCORE_INFO, rp);
        }

        /// <summary>
        /// The border fortresses of the blocks asked for: each stronghold the map file puts there,
        /// in its round and held by its camp (GameSession.BorderFortress.cs).
        /// </summary>
        [Answers(RequestId.H_GET_FRONTIER_FORTRESS_WARFARE_INFO)]
        private void OnFortressWarfareInfo(RqFrontierFortressWarfareInfo rq)
        {
            RpFrontierFortressWarfareInfo rp = new RpFrontierFortressWarfareInfo();
            int side = MapBlockData.TILES_PER_BLOCK_SIDE;
            foreach (uint blockId in rq.blockid)
            {
                int left = (int)(blockId % MapBlockData.BLOCKS_PER_ROW) * side, top = (int)(blockId / MapBlockData.BLOCKS_PER_ROW) * side;
                for (int y = top; y < top + side; y++)
                {
                    for (int x = left; x < left + side; x++)
                    {
                        if (MapTileVO.TileDecodeLocal(MapTile(x, y), new Coord(x, y)).type == MapTileType.Stronghold)
                        {
                            rp.frontierFortress.Add(FortressAt(x, y));
                        }
                    }
                }
            }
            Send(ResponseId.FFORTRESS_WARFARE_INFO, rp);
        }

        [Answers(RequestId.H_POST_CLAIM_FRONTIER_FORTRESS_SCORE_REWARD)]
        private void OnFortressClaimReward(RqClaimFrontierFortressReward rq)
        {
            var row = mServer.Table("border_fortress_reward").Find(reward => reward["reward_id"] == rq.rewardId && reward["is_rank_reward"] == "0");
            if (row == null || mPlayer.fortressScore < int.Parse(row["score_needed"]) || mPlayer.fortressRewardsClaimed.Contains(rq.rewardId))
            {
                throw new Refusal(null, "the box is not open or is claimed");
            }
            mPlayer.fortressRewardsClaimed.Add(rq.rewardId);
            RpClaimFrontierFortressReward rp = new RpClaimFrontierFortressReward();
            rp.rewardIds.AddRange(mPlayer.fortressRewardsClaimed);
            Send(ResponseId.FFORTRESS_SCORE_REWARD_INFO, rp);
        }
    }
}
