// Stand-in for the game server: the rankings, made from the players and alliances it keeps, by
// the value the ranking names (a player's level, power or feats; an alliance's power). A value
// it keeps nothing for ranks everyone at 0.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The rows a ranking gives, as RankListProxy.MaxRankCount shows.
        /// </summary>
        private const int RANK_ROWS = 100;

        [Answers(RequestId.H_GET_RANK_LIST)]
        private void OnRankList(RqRankList rq)
        {
            if (rq.typ == RankListProxy.RankAllianceType)
            {
                List<AllianceState> alliances = new List<AllianceState>(AllianceState.Of(mServer.State));
                alliances.Sort((a, b) => AllianceRankValue(b, rq.subtyp).CompareTo(AllianceRankValue(a, rq.subtyp)));
                RpAllianceRankList alliancesRp = new RpAllianceRankList();
                for (int i = 0; i < alliances.Count && i < RANK_ROWS; i++)
                {
                    AllianceInfo info = alliances[i].info;
                    alliancesRp.rankList.Add(new AllianceRankInfo { id = info.id, name = info.name, tag = info.tag, flag = info.flag, camp = (int)info.camp,
                        rank = i + 1, info = AllianceRankValue(alliances[i], rq.subtyp).ToString() });
                }
                alliancesRp.rank = alliances.FindIndex(a => a == mPlayer.alliance) + 1;
                Send(ResponseId.ALLIANCE_RANK_LIST, alliancesRp);
                return;
            }
            List<PlayerState> players = mServer.State.Players();
            players.Sort((a, b) => PlayerRankValue(b, rq.subtyp).CompareTo(PlayerRankValue(a, rq.subtyp)));
            RpPlayerRankList rp = new RpPlayerRankList();
            for (int i = 0; i < players.Count && i < RANK_ROWS; i++)
            {
                RpPlayer player = players[i].player;
                AllianceInfo alliance = players[i].alliance != null ? players[i].alliance.info : null;
                rp.rankList.Add(new RpPlayerRankInfo { playerId = player.id, name = player.name, camp = (int)player.campType, rank = i + 1,
                    info = PlayerRankValue(players[i], rq.subtyp), allianceId = player.allianceId, allianceName = alliance != null ? alliance.name : null,
                    allianceTag = alliance != null ? alliance.tag : null, allianceFlag = alliance != null ? alliance.flag : null });
            }
            rp.rank = players.IndexOf(mPlayer) + 1;
            rp.info = PlayerRankValue(mPlayer, rq.subtyp);
            Send(ResponseId.RANK_LIST, rp);
        }

        private static uint PlayerRankValue(PlayerState player, string subtype)
        {
            switch (subtype)
            {
                case "level":
                    return player.player.level;
                case "power":
                    return (uint)player.player.power;
                case "feats":
                    return player.player.feats;
                default:
                    return 0;
            }
        }

        private static ulong AllianceRankValue(AllianceState alliance, string subtype)
        {
            return subtype == "alliancepower" ? Describe(alliance).power : 0;
        }
    }
}
