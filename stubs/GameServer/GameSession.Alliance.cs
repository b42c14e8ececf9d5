// Stand-in for the game server: the alliance's answers. A player founds an alliance, finds it by
// its tag or name, joins it (enrolment is open, so no one waits in its applications), and its
// members see one another, give titles within their rank, change its banner, leave it, write to it
// and help with one another's building and research jobs, each member told how many he may help
// with as that changes; they see their contribution points, the attacks on the way by or on them
// and the city battles they fought; a player's first alliance gives its reward by mail. No game
// rules beyond who may do what.
using System;
using System.Collections.Generic;
using System.Threading;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// Rows a page of the alliance and member lists, the raids and the camp diary.
        /// </summary>
        private const int ALLIANCE_PAGE_SIZE = 10;

        /// <summary>
        /// The least a help takes off a job, in seconds, and how often the members' help counts are
        /// looked at, in milliseconds.
        /// </summary>
        private const ulong HELP_LEAST_SECONDS = 60;
        private const int HELP_CLOCK_MS = 1000;

        [Answers(RequestId.H_CREATE_ALLIANCE)]
        private void OnCreateAlliance(RqCreateAlliance rq)
        {
            if (mPlayer.alliance != null)
            {
                throw new Refusal(null, "already in an alliance");
            }
            string name = (rq.name ?? string.Empty).Trim();
            string tag = (rq.tag ?? string.Empty).Trim();
            if (name.Length == 0 || tag.Length == 0)
            {
                throw new Refusal(null, "an alliance needs a name and a tag");
            }
            List<AllianceState> alliances = AllianceState.Of(mServer.State);
            foreach (AllianceState other in alliances)
            {
                if (string.Equals(other.info.name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(other.info.tag, tag, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Refusal(null, "the name or tag is taken");
                }
            }
            AllianceState alliance = new AllianceState();
            alliance.info = new AllianceInfo { id = "a" + (alliances.Count + 1), name = name, tag = tag, flag = rq.flag, level = 1, camp = mPlayer.player.campType, openEnrollment = true };
            alliances.Add(alliance);
            JoinAlliance(alliance, AllianceTitle.ALLIANCE_TITLE_LEADER);
        }

        [Answers(RequestId.H_ALLIANCE_LIST)]
        private void OnAllianceList(RqAllianceList rq)
        {
            List<AllianceState> found = new List<AllianceState>();
            foreach (AllianceState alliance in AllianceState.Of(mServer.State))
            {
                string tag = rq.tag ?? string.Empty;
                if (rq.type != AllianceListType.ALLIANCE_LIST_SEARCHED || alliance.info.tag.IndexOf(tag, StringComparison.OrdinalIgnoreCase) >= 0
                    || alliance.info.name.IndexOf(tag, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    found.Add(alliance);
                }
            }
            if (rq.type == AllianceListType.ALLIANCE_LIST_BOARD)
            {
                found.Sort((a, b) => Describe(b).power.CompareTo(Describe(a).power));
            }
            RpAllianceList rp = new RpAllianceList { type = rq.type, page = rq.page };
            foreach (AllianceState alliance in Page(found, rq.page))
            {
                rp.allianceList.Add(Describe(alliance));
            }
            Send(ResponseId.ALLIANCE_LIST, rp);
        }

        [Answers(RequestId.H_APPLY_ALLIANCE)]
        private void OnApplyAlliance(RqApplyAlliance rq)
        {
            AllianceState alliance = AllianceState.Of(mServer.State).Find(a => a.info.id == rq.allianceId);
            if (alliance == null)
            {
                throw new Refusal(null, "no such alliance");
            }
            if (mPlayer.alliance != null)
            {
                throw new Refusal(null, "already in an alliance");
            }
            Send(ResponseId.APPLY_ALLIANCE, new RpApplyAlliance { allianceId = alliance.info.id, isDirectlyJoin = true });
            JoinAlliance(alliance, AllianceTitle.ALLIANCE_TITLE_MEMBER);
        }

        [Answers(RequestId.H_ALLIANCE_INFO)]
        private void OnAllianceInfo(RqData rq)
        {
            if (mPlayer.alliance != null)
            {
                Send(ResponseId.ALLIANCE_INFO, new RpAllianceInfo { allianceInfo = Describe(mPlayer.alliance) });
            }
        }

        [Answers(RequestId.H_GET_ALLIANCE_SUMMARY_INFO)]
        private void OnAllianceSummaryInfo(RqAllianceSummaryInfo rq)
        {
            AllianceState alliance = AllianceState.Of(mServer.State).Find(a => a.info.id == rq.allianceId);
            if (alliance == null)
            {
                throw new Refusal(null, "no such alliance");
            }
            Send(ResponseId.ALLIANCE_SUMMARY_INFO, new RpAllianceSummaryInfo { info = Describe(alliance) });
        }

        [Answers(RequestId.H_ALLIANCE_MEMBER_LIST)]
        private void OnAllianceMemberList(RqAllianceMemberList rq)
        {
            AllianceState alliance = MyAlliance();
            RpAllianceMemberList rp = new RpAllianceMemberList { page = rq.page };
            foreach (PlayerState member in Page(alliance.members, rq.page))
            {
                rp.memberList.Add(new AllianceMember { playerId = member.player.id, playerName = member.player.name, playerIcon = member.player.icon, playerLevel = member.player.level,
                    power = (uint)member.player.power, title = member.player.allianceTitle, x = (int)member.city.x, y = (int)member.city.y });
            }
            Send(ResponseId.ALLIANCE_MEMBER_LIST, rp);
        }

        [Answers(RequestId.H_GET_ALLIANCE_MEMBERS_SHORTCUT)]
        private void OnAllianceMembersShortcut(RqData rq)
        {
            RpAllianceMembersShortcut rp = new RpAllianceMembersShortcut();
            foreach (PlayerState member in mPlayer.alliance != null ? mPlayer.alliance.members : new List<PlayerState>())
            {
                rp.members.Add(new AllianceMemberShortcut { playerId = member.player.id, x = (int)member.city.x, y = (int)member.city.y });
            }
            Send(ResponseId.ALLIANCE_MEMBERS_SHORTCUTS, rp);
        }

        /// <summary>
        /// A member gives a title below their own to a member below them, or puts them out.
        /// </summary>
        [Answers(RequestId.H_ALLIANCE_MEMBER_MANAGEMENT)]
        private void OnAllianceMemberManagement(RqAllianceMemberManagement rq)
        {
            AllianceState alliance = MyAlliance();
            PlayerState member = alliance.members.Find(m => m.player.id == rq.playerId);
            if (member == null)
            {
                throw new Refusal(null, "no such member");
            }
            AllianceTitle mine = mPlayer.player.allianceTitle;
            if (!IsTitleHigher(mine, member.player.allianceTitle))
            {
                throw new Refusal(null, "the member's rank is not below yours");
            }
            switch (rq.type)
            {
                case MemberManagementType.MEMBER_MANAGEMENT_CHANGE_TITLE:
                    if (!IsTitleHigher(mine, rq.title) || rq.title == AllianceTitle.ALLIANCE_TITLE_NONE)
                    {
                        throw new Refusal(null, "the title is not below yours");
                    }
                    member.player.allianceTitle = rq.title;
                    break;
                case MemberManagementType.MEMBER_MANAGEMENT_KICK_OUT:
                    LeaveAlliance(member);
                    break;
                default:
                    throw new Refusal(null, "not a change the server makes");
            }
            mServer.Push(p => p == member, ResponseId.PLAYER, member.player);
        }

        [Answers(RequestId.H_LEAVE_ALLIANCE)]
        private void OnLeaveAlliance(RqData rq)
        {
            MyAlliance();
            if (mPlayer.player.allianceTitle == AllianceTitle.ALLIANCE_TITLE_LEADER)
            {
                throw new Refusal(null, "the leader cannot leave the alliance");
            }
            LeaveAlliance(mPlayer);
            Send(ResponseId.PLAYER, mPlayer.player);
        }

        [Answers(RequestId.H_ALLIANCE_MANAGEMENT)]
        private void OnAllianceManagement(RqAllianceManagement rq)
        {
            AllianceState alliance = MyAlliance();
            if (rq.type != AllianceManagementType.MANAGEMENT_CHANGE_FLAG)
            {
                throw new Refusal(null, "not a change the server makes");
            }
            if (!IsTitleHigher(mPlayer.player.allianceTitle, AllianceTitle.ALLIANCE_TITLE_OFFICER) || string.IsNullOrEmpty(rq.flag))
            {
                throw new Refusal(null, "only the leader and vice leaders change the banner");
            }
            alliance.info.flag = rq.flag;
            RpAllianceInfo rp = new RpAllianceInfo { allianceInfo = Describe(alliance) };
            mServer.Push(p => p.alliance == alliance, ResponseId.ALLIANCE_INFO, rp);
        }

        /// <summary>
        /// A mail to every member of the player's alliance, the writer too.
        /// </summary>
        [Answers(RequestId.H_SEND_ALLIANCE_MESSAGE)]
        private void OnSendAllianceMessage(RqAllianceMessage rq)
        {
            AllianceState alliance = MyAlliance();
            foreach (PlayerState member in alliance.members)
            {
                Deliver(member, new MailSummary { mailType = MailType.ALLIANCE_MAIL, senderId = mPlayer.player.id, senderName = mPlayer.player.name, senderInfo = mPlayer.Info(),
                    subject = rq.subject, summary = rq.content }, new MailContent());
            }
        }

        /// <summary>
        /// The players asking to join the alliance, to an officer or above (who deals with them).
        /// </summary>
        [Answers(RequestId.H_ALLIANCE_APPLICATION_LIST)]
        private void OnAllianceApplicationList(RqData rq)
        {
            AllianceState alliance = MyAlliance();
            if (!IsTitleHigher(mPlayer.player.allianceTitle, AllianceTitle.ALLIANCE_TITLE_ELITE))
            {
                throw new Refusal(null, "only officers and above deal with the applications");
            }
            RpAllianceApplicationList rp = new RpAllianceApplicationList();
            foreach (PlayerState applicant in alliance.applications.Keys)
            {
                rp.applicationList.Add(new AllianceApplication { playerId = applicant.player.id, playerName = applicant.player.name, playerIcon = applicant.player.icon, playerLevel = applicant.player.level });
            }
            Send(ResponseId.ALLIANCE_APPLICATION_LIST, rp);
        }

        [Answers(RequestId.H_GET_ALLIANCE_PLAYER_DONATE_POINTS)]
        private void OnAlliancePlayerDonatePoints(RqData rq)
        {
            MyAlliance();
            Send(ResponseId.ALLIANCE_PLAYER_DONATE_POINTS, new RpAlliancePlayerDonatePoints { points = mPlayer.player.playerContributePoints });
        }

        /// <summary>
        /// The attacks on the way by or on the alliance's members, the soonest first.
        /// </summary>
        [Answers(RequestId.H_GET_ALLIANCE_RAID_LIST)]
        private void OnAllianceRaidList(RqAllianceRaidList rq)
        {
            AllianceState alliance = MyAlliance();
            List<AllianceRaid> raids = new List<AllianceRaid>();
            foreach (PlayerState attacker in mServer.State.Players())
            {
                foreach (MarchInfo march in attacker.marches.marches)
                {
                    PlayerState target = mServer.State.Players().Find(p => p.city.x == march.to.x && p.city.y == march.to.y);
                    if (march.marchType == MarchType.ATTACK_MARCH && march.marchStatus == MarchStatus.MARCH_STATUS_MARCHING && target != null
                        && (attacker.alliance == alliance || target.alliance == alliance))
                    {
                        raids.Add(new AllianceRaid { attacker = RaidSide(attacker, march.from.x, march.from.y), defender = RaidSide(target, march.to.x, march.to.y), type = RaidType.RAID_TYPE_ATTACK,
                            raidAt = march.jobParams.endAt, location = new BattleLocation { locationType = BattleLocationType.LOCATION_CITY } });
                    }
                }
            }
            raids.Sort((a, b) => a.raidAt.CompareTo(b.raidAt));
            RpAllianceRaidList rp = new RpAllianceRaidList { page = Math.Max(rq.page, 1), totalPage = PageCount(raids.Count) };
            rp.raidList.AddRange(Page(raids, rq.page));
            Send(ResponseId.ALLIANCE_RAID_LIST, rp);
        }

        /// <summary>
        /// The city battles the alliance's members fought, as their reports tell them, the latest
        /// first.
        /// </summary>
        [Answers(RequestId.H_GET_ALLIANCE_RAID_HISTORY_LIST)]
        private void OnAllianceRaidHistoryList(RqAllianceRaidHistoryList rq)
        {
            AllianceState alliance = MyAlliance();
            List<AllianceRaidHistory> history = new List<AllianceRaidHistory>();
            HashSet<string> told = new HashSet<string>();
            foreach (PlayerState member in alliance.members)
            {
                foreach (ReportContent report in member.reports.Values)
                {
                    BattleReportContent content = report.battleReportContent;
                    foreach (Battle battle in content == null ? new List<Battle>() : content.battleList)
                    {
                        if (battle.type == BattleType.BATTLE_TYPE_CITY && told.Add(battle.id))
                        {
                            history.Add(new AllianceRaidHistory { attacker = RaidSide(FindPlayer(battle.attacker.player_id), content.attacker_x, content.attacker_y),
                                defender = RaidSide(FindPlayer(battle.defender.player_id), content.defender_x, content.defender_y), createdAt = battle.createdAt,
                                result = battle.result.winner_faction_id == 0 ? BattleResult.BATTLE_RESULT_ATTACKER_WIN : BattleResult.BATTLE_RESULT_ATTACKER_LOSE,
                                location = new BattleLocation { locationType = BattleLocationType.LOCATION_CITY } });
                        }
                    }
                }
            }
            history.Sort((a, b) => b.createdAt.CompareTo(a.createdAt));
            RpAllianceRaidHistoryList rp = new RpAllianceRaidHistoryList { page = Math.Max(rq.page, 1), totalPage = PageCount(history.Count) };
            rp.historyList.AddRange(Page(history, rq.page));
            Send(ResponseId.ALLIANCE_RAID_HISTORY, rp);
        }

        /// <summary>
        /// A side of a raid: the player at that place.
        /// </summary>
        private static RaidPlayerInfo RaidSide(PlayerState player, uint x, uint y)
        {
            return new RaidPlayerInfo { playerId = player.player.id, playerName = player.player.name, playerIcon = player.player.icon, playerLevel = player.player.level,
                camp = player.player.campType, allianceId = player.player.allianceId, allianceTag = player.alliance != null ? player.alliance.info.tag : string.Empty,
                x = (int)x, y = (int)y };
        }

        /// <summary>
        /// The player helps with every job of the other members that needs help and has not had
        /// his: each takes a hundredth of its time off its end, a minute at least, and goes to its
        /// owner anew.
        /// </summary>
        [Answers(RequestId.H_PUT_DO_ALLIANCE_HELP)]
        private void OnDoAllianceHelp(RqData rq)
        {
            AllianceState alliance = MyAlliance();
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (PlayerState member in alliance.members)
            {
                foreach (Job job in HelpWanted(mServer, member, mPlayer, now))
                {
                    AllianceState.sHelpers.GetOrCreateValue(job).Add(mPlayer);
                    job.info.runAt = Math.Max(now, job.info.runAt - Math.Max(HELP_LEAST_SECONDS, job.info.duration / 100));
                    mServer.Push(p => p == member, ResponseId.JOB_INFO, job.info);
                }
            }
            TellHelpCounts(mServer, alliance);
        }

        /// <summary>
        /// The jobs of the owner the helper may help with: the owner's running building and research
        /// jobs (the helper's own aside) that have had fewer helps than the owner's fortress level
        /// takes (building_fortress' receive_help_time) and none from the helper.
        /// </summary>
        private static List<Job> HelpWanted(GameServer server, PlayerState owner, PlayerState helper, ulong now)
        {
            List<Job> wanted = new List<Job>();
            if (owner == helper)
            {
                return wanted;
            }
            Building fortress = owner.buildings.buildingList.Find(b => b.name == "fortress");
            Dictionary<string, string> row = fortress == null ? null : server.Table("building_fortress").Find(r => r["fortress_lv"] == fortress.level.ToString());
            int limit = row == null ? 0 : int.Parse(row["receive_help_time"]);
            foreach (Job job in owner.jobs.Values)
            {
                JobVO.JobType type = (JobVO.JobType)job.info.type;
                List<PlayerState> helpers = AllianceState.sHelpers.GetOrCreateValue(job);
                if ((type == JobVO.JobType.Building || type == JobVO.JobType.Research) && job.info.runAt > now && helpers.Count < limit && !helpers.Contains(helper))
                {
                    wanted.Add(job);
                }
            }
            return wanted;
        }

        /// <summary>
        /// Tells each member of the alliance his help count where it is not what he was last told.
        /// </summary>
        private static void TellHelpCounts(GameServer server, AllianceState alliance)
        {
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (PlayerState helper in alliance.members)
            {
                uint count = 0;
                foreach (PlayerState owner in alliance.members)
                {
                    count += (uint)HelpWanted(server, owner, helper, now).Count;
                }
                if (helper.allianceHelp != null && helper.allianceHelp.helpCount != count)
                {
                    helper.allianceHelp = new RpAllianceHelp { helpCount = count };
                    server.Push(p => p == helper, ResponseId.ALLIANCE_HELP, helper.allianceHelp);
                }
            }
        }

        private AllianceState MyAlliance()
        {
            if (mPlayer.alliance == null)
            {
                throw new Refusal(null, "not in an alliance");
            }
            return mPlayer.alliance;
        }

        /// <summary>
        /// The player enters the alliance with that title; the player and the alliance go to the
        /// player, the alliance to its other members.
        /// </summary>
        private void JoinAlliance(AllianceState alliance, AllianceTitle title)
        {
            alliance.members.Add(mPlayer);
            mPlayer.alliance = alliance;
            mPlayer.allianceInfo = new RpAllianceInfo { allianceInfo = alliance.info };
            mPlayer.player.allianceId = alliance.info.id;
            mPlayer.player.allianceTitle = title;
            if (!mPlayer.player.alreadyJoinedAlliance)
            {
                FirstJoinRewardMail();
            }
            mPlayer.player.alreadyJoinedAlliance = true;
            mPlayer.allianceHelp = new RpAllianceHelp();
            if (alliance.helpClock == null)
            {
                GameServer server = mServer;
                alliance.helpClock = new Timer(state =>
                {
                    lock (server.State)
                    {
                        TellHelpCounts(server, alliance);
                    }
                }, null, HELP_CLOCK_MS, HELP_CLOCK_MS);
            }
            Send(ResponseId.PLAYER, mPlayer.player);
            RpAllianceInfo rp = new RpAllianceInfo { allianceInfo = Describe(alliance) };
            mServer.Push(p => p.alliance == alliance, ResponseId.ALLIANCE_INFO, rp);
        }

        /// <summary>
        /// The reward of a player's first alliance, first_join_alliance's first row (each entry a
        /// reward type, 0 a general and 1 a material, a name and a quantity), comes as a system
        /// mail whose attachments the player collects.
        /// </summary>
        private void FirstJoinRewardMail()
        {
            List<Dictionary<string, string>> rows = mServer.Table("first_join_alliance");
            if (rows.Count == 0)
            {
                return;
            }
            MailContent content = new MailContent();
            foreach (string entry in rows[0]["col1"].Split(';'))
            {
                string[] reward = entry.Split(':');
                content.attachments.Add(new MailAttachment { type = reward[0] == "0" ? ItemType.ITEM_GENERAL : ItemType.ITEM_NORMAL, name = reward[1], quantity = ulong.Parse(reward[2]) });
            }
            Deliver(mPlayer, new MailSummary { mailType = MailType.SYSTEM_MAIL, senderId = "system", senderName = "system", senderInfo = new RpPlayerInfo { playerId = "system", playerName = "system" },
                subject = "First alliance", summary = "The reward of your first alliance." }, content);
        }

        /// <summary>
        /// The member is out of the alliance, with nothing left to help with.
        /// </summary>
        private void LeaveAlliance(PlayerState member)
        {
            member.alliance.members.Remove(member);
            member.alliance = null;
            member.allianceInfo = null;
            member.allianceHelp = null;
            mServer.Push(p => p == member, ResponseId.ALLIANCE_HELP, new RpAllianceHelp());
            member.player.allianceId = null;
            member.player.allianceTitle = AllianceTitle.ALLIANCE_TITLE_NONE;
        }

        /// <summary>
        /// The alliance as the client gets it: its kept info with its members' count and power and
        /// its leader's name.
        /// </summary>
        private static AllianceInfo Describe(AllianceState alliance)
        {
            AllianceInfo info = alliance.info;
            info.memberCount = (uint)alliance.members.Count;
            info.applicationCount = (uint)alliance.applications.Count;
            info.power = 0;
            foreach (PlayerState member in alliance.members)
            {
                info.power += (uint)member.player.power;
                if (member.player.allianceTitle == AllianceTitle.ALLIANCE_TITLE_LEADER)
                {
                    info.leaderName = member.player.name;
                }
            }
            return info;
        }

        /// <summary>
        /// The leader is title 1: a lower number is a higher rank, and any rank is higher than none.
        /// </summary>
        private static bool IsTitleHigher(AllianceTitle title, AllianceTitle other)
        {
            return title != AllianceTitle.ALLIANCE_TITLE_NONE && (other == AllianceTitle.ALLIANCE_TITLE_NONE || title < other);
        }

        private static uint PageCount(int rows)
        {
            return (uint)((rows + ALLIANCE_PAGE_SIZE - 1) / ALLIANCE_PAGE_SIZE);
        }

        /// <summary>
        /// The rows of a page, counted from 1.
        /// </summary>
        private static List<T> Page<T>(List<T> rows, uint page)
        {
            int from = (int)Math.Max(page, 1) - 1;
            from *= ALLIANCE_PAGE_SIZE;
            return from >= rows.Count ? new List<T>() : rows.GetRange(from, Math.Min(ALLIANCE_PAGE_SIZE, rows.Count - from));
        }
    }
}
