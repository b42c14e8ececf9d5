// Stand-in for the game server: the alliance boss's answers. An officer or higher summons a boss on
// an open tile beside the alliance's built stronghold, one at a time: the first of alliance_boss_configuration's bosses
// (in rising monster ids) above the last one beaten, else the last, its troops its squad. A member's
// march (from his city, or from the stronghold his team is stationed in) fights it at once, the side with more troops winning; the boss loses as many troops as the
// march has, which count as the member's damage in the alliance's ranking, and beaten it is gone and
// its drop waits in the alliance until a vice leader or higher shares the drops out: one piece at a
// time to each member in the ranking's order, each member's share by mail. The members are told the
// bosses open (BOSS_SUMMON_STRONGHOLD_LIST) as they change and at their login.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_POST_BOSS_SUMMON_OPEN)]
        private void OnBossSummonOpen(RqData rq)
        {
            AllianceState alliance = MyAlliance();
            NeedTitle(AllianceTitle.ALLIANCE_TITLE_OFFICER, "summon a boss");
            AllianceLands lands = AllianceLands.Of(alliance);
            AllianceTerritory stronghold = lands.territories.Find(t => t.stronghold != null && t.completed);
            if (stronghold == null)
            {
                throw new Refusal(null, "a boss is summoned at a built stronghold of the alliance");
            }
            if (lands.boss != null)
            {
                throw new Refusal(null, "the alliance's boss " + lands.boss.monsterId + " is still open");
            }
            int tile = -1;
            for (int dy = -1; dy <= 1 && tile < 0; dy++)
            {
                for (int dx = -1; dx <= 1 && tile < 0; dx++)
                {
                    tile = IsOpenTile((int)stronghold.x + dx, (int)stronghold.y + dy) ? ((int)stronghold.y + dy) * MAP_SIDE + (int)stronghold.x + dx : -1;
                }
            }
            if (tile < 0)
            {
                throw new Refusal(null, "no open tile beside the stronghold");
            }
            Dictionary<string, string> row = NextBoss(lands);
            lands.boss = new MapBossSummonStrongHold { allianceFlag = alliance.info.flag ?? string.Empty, allianceTag = alliance.info.tag, bossId = uint.Parse(row["monster_id"]),
                monsterId = int.Parse(row["monster_id"]), x = (uint)(tile % MAP_SIDE), y = (uint)(tile / MAP_SIDE) };
            lands.bossTroops = new uint[10];
            foreach (UnitGroupInfo group in Monsters(row["squad"], row["positions"]))
            {
                lands.bossTroops[group.pos - 1] = (uint)group.unit_qty;
            }
            SendBosses(alliance);
            SendBlock(lands.boss.x, lands.boss.y);
        }

        /// <summary>
        /// The bosses open and the one the next summon calls.
        /// </summary>
        [Answers(RequestId.H_GET_BOSS_SUMMON_INDEX_PAGE)]
        private void OnBossSummonIndexPage(RqData rq)
        {
            AllianceLands lands = AllianceLands.Of(MyAlliance());
            RpBossSummonIndexPage rp = new RpBossSummonIndexPage { nextMonsterId = int.Parse(NextBoss(lands)["monster_id"]) };
            rp.strongHoldList.AddRange(OpenBosses(lands).strongHoldList);
            Send(ResponseId.BOSS_SUMMON_INDEX_PAGE, rp);
        }

        /// <summary>
        /// The members who did the alliance's bosses damage, the most first.
        /// </summary>
        [Answers(RequestId.H_GET_BOSS_SUMMON_RANK)]
        private void OnBossSummonRank(RqData rq)
        {
            AllianceState alliance = MyAlliance();
            RpBossSummonRank rp = new RpBossSummonRank();
            foreach (PlayerState member in Ranked(alliance))
            {
                rp.rankList.Add(new RpPlayerRankInfo { rank = rp.rankList.Count + 1, playerId = member.player.id, name = member.player.name, camp = (int)member.player.campType,
                    info = (uint)AllianceLands.Of(alliance).damage[member.player.id], allianceId = alliance.info.id, allianceName = alliance.info.name, allianceTag = alliance.info.tag,
                    allianceFlag = alliance.info.flag ?? string.Empty });
            }
            Send(ResponseId.BOSS_SUMMON_RANK, rp);
        }

        /// <summary>
        /// A march of the team to the alliance's boss, from the city or, for a team stationed in the
        /// alliance's stronghold, from there (the team leaves the stronghold).
        /// </summary>
        [Answers(RequestId.H_POST_BOSS_SUMMON_ATTACK_MARCH)]
        private void OnBossSummonAttackMarch(RqAttackMarch rq)
        {
            AllianceState alliance = MyAlliance();
            MapBossSummonStrongHold boss = AllianceLands.Of(alliance).boss;
            if (boss == null || boss.x != rq.toX || boss.y != rq.toY)
            {
                throw new Refusal(null, "no boss of your alliance at " + rq.toX + "," + rq.toY);
            }
            MarchInfo station = mPlayer.marches.marches.Find(m => m.marchTeamId == rq.marchTeamId && m.marchType == MarchType.ALLIANCE_TERRITORY_MARCH
                && m.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP);
            if (station != null && rq.positionType == MarchStartPositionType.POSITION_ALLIANCE_STRONGHOLD)
            {
                mPlayer.marches.marches.Remove(station);
                mPlayer.marchCargo.Remove(station.id);
                Team(rq.marchTeamId).status = MarchTeamStatus.TEAM_IDLE;
                SendTerritories(alliance);
            }
            StartMarch(rq.marchTeamId, MarchType.BOSS_SUMMON_MARCH, MarchSubType.PVE_MARCH, MarchLineModel.MARCH_LINE_ATTACK_MARCHING, rq.fromX, rq.fromY, rq.toX, rq.toY);
        }

        /// <summary>
        /// The boss the march reaches fights it at once and the player gets the battle's report.
        /// </summary>
        private void FightAllianceBoss(PlayerState player, MarchInfo march, MarchCargo cargo, long now)
        {
            AllianceLands lands = player.alliance == null ? null : AllianceLands.Of(player.alliance);
            MapBossSummonStrongHold boss = lands == null ? null : lands.boss;
            if (boss == null || boss.x != march.to.x || boss.y != march.to.y)
            {
                return;
            }
            Dictionary<string, string> row = TableRow("alliance_boss_configuration", "monster_id", boss.monsterId.ToString());
            TroopInfo monsters = new TroopInfo { player_id = boss.monsterId.ToString() };
            foreach (UnitGroupInfo group in Monsters(row["squad"], row["positions"]))
            {
                group.unit_qty = lands.bossTroops[group.pos - 1];
                monsters.groups.Add(group);
            }
            monsters.power = (int)TroopCount(monsters);
            Battle battle = new Battle { id = mServer.State.NextId("battle"), type = BattleType.BATTLE_TYPE_BOSS_SUMMON, status = BattleStatus.BATTLE_STATUS_CLOSED, lastTurn = true,
                createdAt = (ulong)now, x = march.to.x, y = march.to.y, attacker = TeamTroops(player, cargo.team), attacker_name = player.player.name, defender = monsters,
                defender_name = boss.monsterId.ToString(), defender_camp = (uint)CampType.CAMP_TYPE_NEUTRAL };
            battle.result = Outcome(battle);
            ulong attack = TroopCount(battle.attacker), damage = 0;
            for (int i = 0; i < lands.bossTroops.Length; i++)
            {
                uint lost = (uint)Math.Min(attack - damage, lands.bossTroops[i]);
                lands.bossTroops[i] -= lost;
                damage += lost;
            }
            ulong done;
            lands.damage.TryGetValue(player.player.id, out done);
            lands.damage[player.player.id] = done + damage;
            bool beaten = Array.TrueForAll(lands.bossTroops, troops => troops == 0);
            march.marchLineModel = beaten ? MarchLineModel.MARCH_LINE_ATTACK_WIN : MarchLineModel.MARCH_LINE_ATTACK_LOSS;
            if (beaten)
            {
                lands.boss = null;
                lands.beaten = boss.monsterId;
                foreach (string entry in row["drop"].Split(';'))
                {
                    string[] drop = entry.Split(':');
                    Reward kept = lands.drops.Find(r => r.name == drop[0]);
                    if (kept == null)
                    {
                        lands.drops.Add(kept = new Reward { name = drop[0], type = ItemType.ITEM_NORMAL });
                    }
                    kept.num += uint.Parse(drop[1]);
                }
                SendBosses(player.alliance);
                SendBlock(boss.x, boss.y);
            }
            BattleReportContent content = new BattleReportContent { attacker_x = march.from.x, attacker_y = march.from.y, defender_x = march.to.x, defender_y = march.to.y };
            content.battleList.Add(battle);
            Report(player, MailType.PVE_BATTLE_REPORT, beaten ? "battle_win" : "battle_lose", new ReportContent { battleReportContent = content });
        }

        [Answers(RequestId.H_GET_BOSS_SUMMON_DROP_ITEMS)]
        private void OnBossSummonDropItems(RqData rq)
        {
            Send(ResponseId.BOSS_SUMMON_DROP_ITEMS, Drops(AllianceLands.Of(MyAlliance())));
        }

        [Answers(RequestId.H_POST_BOSS_SUMMON_DISTRIBUTE_ITEMS)]
        private void OnBossSummonDistributeItems(RqData rq)
        {
            AllianceState alliance = MyAlliance();
            NeedTitle(AllianceTitle.ALLIANCE_TITLE_VICE_LEADER, "share out the bosses' drops");
            AllianceLands lands = AllianceLands.Of(alliance);
            List<PlayerState> ranked = Ranked(alliance);
            if (lands.drops.Count == 0 || ranked.Count == 0)
            {
                throw new Refusal(null, "no drops to share out");
            }
            var shares = new Dictionary<PlayerState, MailContent>();
            int next = 0;
            foreach (Reward drop in lands.drops)
            {
                for (uint i = 0; i < drop.num; i++)
                {
                    PlayerState member = ranked[next++ % ranked.Count];
                    MailContent share;
                    if (!shares.TryGetValue(member, out share))
                    {
                        shares[member] = share = new MailContent();
                    }
                    MailAttachment piece = share.attachments.Find(a => a.name == drop.name);
                    if (piece == null)
                    {
                        share.attachments.Add(piece = new MailAttachment { type = ItemType.ITEM_NORMAL, name = drop.name });
                    }
                    piece.quantity++;
                }
            }
            foreach (KeyValuePair<PlayerState, MailContent> share in shares)
            {
                Deliver(share.Key, new MailSummary { mailType = MailType.SYSTEM_MAIL, senderId = "system", senderName = "system", senderInfo = new RpPlayerInfo { playerId = "system", playerName = "system" },
                    subject = "Alliance boss drops", summary = "Your share of the drops of the alliance's bosses." }, share.Value);
            }
            lands.drops.Clear();
            mServer.Push(p => p.alliance == alliance, ResponseId.BOSS_SUMMON_DROP_ITEMS, Drops(lands));
        }

        private Dictionary<string, string> NextBoss(AllianceLands lands)
        {
            List<Dictionary<string, string>> rows = mServer.Table("alliance_boss_configuration");
            return rows.Find(row => int.Parse(row["monster_id"]) > lands.beaten) ?? rows[rows.Count - 1];
        }

        private static RpBossSummonStrongHoldList OpenBosses(AllianceLands lands)
        {
            RpBossSummonStrongHoldList list = new RpBossSummonStrongHoldList();
            if (lands.boss != null)
            {
                list.strongHoldList.Add(new BossSummonStrongHold { monsterId = lands.boss.monsterId.ToString() });
            }
            return list;
        }

        private void SendBosses(AllianceState alliance)
        {
            mServer.Push(p => p.alliance == alliance, ResponseId.BOSS_SUMMON_STRONGHOLD_LIST, OpenBosses(AllianceLands.Of(alliance)));
        }

        private static RpBossDropItems Drops(AllianceLands lands)
        {
            RpBossDropItems rp = new RpBossDropItems();
            rp.items.AddRange(lands.drops);
            return rp;
        }

        private static List<PlayerState> Ranked(AllianceState alliance)
        {
            Dictionary<string, ulong> damage = AllianceLands.Of(alliance).damage;
            List<PlayerState> ranked = alliance.members.FindAll(m => damage.ContainsKey(m.player.id));
            ranked.Sort((a, b) => damage[b.player.id].CompareTo(damage[a.player.id]));
            return ranked;
        }
    }
}
