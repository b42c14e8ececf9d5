// Stand-in for the game server: the event areas' answers. A horn's message on every player's
// marquee; the arena: the ladder of arena_robot's robots the player
// climbs, his opponents spaced as arena_rank says (robots, sent with an empty id and name, as the
// client knows one), his team, and his fights, each a closed battle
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
            var rankRow = ArenaRankRow(rank);
            int spacing = rankRow != null ? int.Parse(rankRow["area_spacing"]) : 1;
            RpArenaInfo info = new RpArenaInfo { rank = (uint)rank, remainTimes = mPlayer.arenaTimes.remainTimes, purchaseTimes = mPlayer.arenaTimes.purchaseTimes,
                updatedAt = mPlayer.arenaUpdatedAt, lastFightAt = mPlayer.arenaLastFightAt, score = mPlayer.arenaScore };
            // Each change of opponents offers the three above those offered before, back to the
            // nearest past the top; each is a robot, which the client knows by its empty id.
            if (rank - spacing * (1 + 3 * mPlayer.arenaOpponentChanges) < 1)
            {
                mPlayer.arenaOpponentChanges = 0;
            }
            for (int above = rank - spacing * (1 + 3 * mPlayer.arenaOpponentChanges); above >= 1 && info.opponents.Count < 3; above -= spacing)
            {
                TroopInfo troops = RobotTroops(ArenaLadder()[above - 1]);
                info.opponents.Add(new ArenaPlayerInfo { playerId = string.Empty, playerName = string.Empty, playerIcon = troops.groups.Count > 0 ? troops.groups[0].hero_name : string.Empty,
                    level = 1, rank = (uint)above, power = TroopCount(troops) });
            }
            Send(ResponseId.ARENA_SIMPLE_INFO, mPlayer.arenaTimes);
            Send(ResponseId.ARENA_INFO, info);
        }

        [Answers(RequestId.H_GET_ARENA_INFO)]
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
            // A robot, sent with an empty id and shown by its empty name, is named by its rank.
            if (rq.rank < 1 || rq.rank >= rank || !string.IsNullOrEmpty(rq.opponentId) && ArenaLadder()[(int)rq.rank - 1] != rq.opponentId)
            {
                throw new Refusal(null, "no such opponent above");
            }
            string opponent = ArenaLadder()[(int)rq.rank - 1];
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Battle battle = new Battle { id = mPlayer.player.id + "_arena_" + mPlayer.arenaFights.Count, type = BattleType.BATTLE_TYPE_ARENA,
                status = BattleStatus.BATTLE_STATUS_CLOSED, lastTurn = true, createdAt = (ulong)now,
                attacker = ArenaTeamTroops(), attacker_name = mPlayer.player.name, defender = RobotTroops(opponent), defender_name = string.Empty };
            bool won = TroopCount(battle.attacker) > TroopCount(battle.defender);
            battle.result = new BattleResultInfo { winner_faction_id = won ? 0 : 1 };
            if (won)
            {
                List<string> ladder = ArenaLadder();
                ladder[rank - 1] = opponent;
                ladder[(int)rq.rank - 1] = mPlayer.player.id;
            }
            mPlayer.arenaTimes.remainTimes--;
            mPlayer.arenaLastFightAt = now;
            mPlayer.arenaUpdatedAt = now;

            RpArenaFightInfo fight = new RpArenaFightInfo { beforeRank = (uint)rank, lastRank = (uint)ArenaRank(mPlayer.player.id), winner = (uint)battle.result.winner_faction_id,
                attUnitCount = (uint)battle.attacker.groups.Count, defUnitCount = (uint)battle.defender.groups.Count, rewardGold = won ? ArenaRankRewards((int)rq.rank) : 0 };
            fight.battleList.Add(battle);
            mPlayer.arenaFights[battle.id] = fight;
            mPlayer.arenaHistory.Insert(0, new ArenaHistory { id = battle.id, isAttack = true, attName = mPlayer.player.name, attRank = rank, defName = string.Empty,
                defRank = (int)rq.rank, winner = battle.result.winner_faction_id, createdAt = (ulong)now });
            Send(ResponseId.PLAYER, mPlayer.player);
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
            AddDiary(camp, CampDiaryType.CAMP_DIARY_TYPE_LEADER_SET_UP, member, rq.position);
            SendOffice(member);
            TellOffices(camp);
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
            AddDiary(camp, CampDiaryType.CAMP_DIARY_TYPE_LEADER_SET_DOWN, member, rq.position);
            SendOffice(member);
            TellOffices(camp);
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
            TellOffices(camp);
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
