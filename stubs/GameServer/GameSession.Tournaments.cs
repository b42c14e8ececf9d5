// Stand-in for the game server: the realm's tournaments. Each gathering march home raises the
// player's score in each running tournament that scores gathering, by tournament_rule_gather; an
// alliance's score is its members' scores. A tournament's summary gives the player's (or his
// alliance's) score and rank, its rankings every player, alliance or member of the player's
// alliance with a score in it, best first (one tier: the tier's ranking is the whole one).
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [AtLogin]
        private void RealmTournaments()
        {
            mPlayer.tournaments = Tournaments.Of(mServer.State);
        }

        [Answers(RequestId.H_GET_TOURNAMENT_SUMMARY)]
        private void OnTournamentSummary(RqTournamentSummary rq)
        {
            TournamentInfo tournament = FindTournament(rq.tournamentId);
            List<TournamentPlayerRankInfo> ranks = tournament.category == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE
                ? AllianceRanks(tournament.id) : PlayerRanks(tournament.id, mServer.State.Players());
            string mine = tournament.category == TournamentCategory.TOURNAMENT_CATEGORY_ALLIANCE ? MyAlliance().info.id : mPlayer.player.id;
            TournamentPlayerRankInfo row = Own(ranks, mine);
            Send(ResponseId.TOURNAMENT_SUMMARY, new RpTournamentSummary { score = row.score, tier = 0, tierRank = row.rank, totalRank = row.rank });
        }

        [Answers(RequestId.H_GET_TOURNAMENT_PLAYER_RANK_LIST)]
        private void OnTournamentPlayerRanks(RqTournamentPlayerRankList rq)
        {
            RpTournamentPlayerRankList rp = new RpTournamentPlayerRankList();
            rp.rankList.AddRange(PlayerRanks(FindTournament(rq.tournamentId).id, mServer.State.Players()));
            TournamentPlayerRankInfo mine = Own(rp.rankList, rq.playerId);
            rp.myRank = mine.rank;
            rp.myScore = mine.score;
            Send(ResponseId.TOURNAMENT_PLAYER_RANK_LIST, rp);
        }

        /// <summary>
        /// The alliances, each as its leader's row with the alliance's score.
        /// </summary>
        [Answers(RequestId.H_GET_TOURNAMENT_ALLIANCE_RANK_LIST)]
        private void OnTournamentAllianceRanks(RqTournamentAllianceRankList rq)
        {
            RpTournamentAllianceRankList rp = new RpTournamentAllianceRankList();
            rp.rankList.AddRange(AllianceRanks(FindTournament(rq.tournamentId).id));
            TournamentPlayerRankInfo mine = Own(rp.rankList, rq.allianceId);
            rp.myRank = mine.rank;
            rp.myScore = mine.score;
            Send(ResponseId.TOURNAMENT_ALLIANCE_RANK_LIST, rp);
        }

        [Answers(RequestId.H_GET_TOURNAMENT_RANK_ALLIANCE_MEMBER)]
        private void OnTournamentMemberRanks(RqTournamentMemberRankList rq)
        {
            RpTournamentMemberRankList rp = new RpTournamentMemberRankList();
            rp.rankList.AddRange(PlayerRanks(FindTournament(rq.tournamentId).id, MyAlliance().members));
            TournamentPlayerRankInfo mine = Own(rp.rankList, rq.playerId);
            rp.myRank = mine.rank;
            rp.myScore = mine.score;
            Send(ResponseId.TOURNAMENT_MEMBER_RANK_LIST, rp);
        }

        /// <summary>
        /// The row of that id, or a blank one (no rank, no score) where it has none.
        /// </summary>
        private static TournamentPlayerRankInfo Own(List<TournamentPlayerRankInfo> ranks, string id)
        {
            return ranks.Find(r => r.playerId == id) ?? new TournamentPlayerRankInfo();
        }

        private TournamentInfo FindTournament(string tournamentId)
        {
            TournamentInfo tournament = Tournaments.Of(mServer.State).tournamentList.Find(t => t.id == tournamentId);
            if (tournament == null)
            {
                throw new Refusal(null, "no tournament " + tournamentId);
            }
            return tournament;
        }

        /// <summary>
        /// The players with a score in the tournament, best first, the earlier made first among
        /// equals.
        /// </summary>
        private static List<TournamentPlayerRankInfo> PlayerRanks(string tournamentId, List<PlayerState> players)
        {
            List<TournamentPlayerRankInfo> ranks = new List<TournamentPlayerRankInfo>();
            foreach (PlayerState p in players.Where(p => p.TournamentScore(tournamentId) > 0).OrderByDescending(p => p.TournamentScore(tournamentId)).ThenBy(p => p.player.createAt))
            {
                TournamentPlayerRankInfo row = new TournamentPlayerRankInfo { playerId = p.player.id, name = p.player.name, campType = p.player.campType, level = p.player.level,
                    rank = ranks.Count + 1, score = p.TournamentScore(tournamentId) };
                if (p.alliance != null)
                {
                    row.allianceName = p.alliance.info.name;
                    row.allianceTag = p.alliance.info.tag;
                    row.allianceFlag = p.alliance.info.flag;
                }
                ranks.Add(row);
            }
            return ranks;
        }

        /// <summary>
        /// The alliances whose members have a score in the tournament, best first, each as its
        /// leader's row carrying the alliance's id and score.
        /// </summary>
        private List<TournamentPlayerRankInfo> AllianceRanks(string tournamentId)
        {
            List<TournamentPlayerRankInfo> ranks = new List<TournamentPlayerRankInfo>();
            foreach (AllianceState alliance in AllianceState.Of(mServer.State).Where(a => AllianceScore(a, tournamentId) > 0).OrderByDescending(a => AllianceScore(a, tournamentId)))
            {
                PlayerState leader = alliance.members.Find(m => m.player.allianceTitle == AllianceTitle.ALLIANCE_TITLE_LEADER) ?? alliance.members[0];
                ranks.Add(new TournamentPlayerRankInfo { playerId = alliance.info.id, name = leader.player.name, campType = alliance.info.camp, level = leader.player.level,
                    allianceName = alliance.info.name, allianceTag = alliance.info.tag, allianceFlag = alliance.info.flag, rank = ranks.Count + 1, score = AllianceScore(alliance, tournamentId) });
            }
            return ranks;
        }

        private static int AllianceScore(AllianceState alliance, string tournamentId)
        {
            return alliance.members.Sum(m => m.TournamentScore(tournamentId));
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
            foreach (TournamentInfo tournament in Tournaments.Of(mServer.State).tournamentList)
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
                        player.tournamentScores[tournament.id] = player.TournamentScore(tournament.id)
                            + (int)(cargo.food * ulong.Parse(row["score_food"]) + cargo.wood * ulong.Parse(row["score_wood"]) + cargo.silver * ulong.Parse(row["score_silver"]));
                    }
                }
            }
        }
    }
}
