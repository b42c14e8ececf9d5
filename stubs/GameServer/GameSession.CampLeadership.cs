// Stand-in for the game server: a camp's leadership beyond its offices. Its election runs from the
// first look at it: the sign-up for camp_leadership_sign_up_duration seconds (a candidate pays
// camp_leadership_sign_up_cost_gold), the vote for camp_leadership_vote_duration (a player of
// camp_leadership_vote_need_level votes once), then the candidate with the most votes (the first
// signed up among equals) leads the camp, and the next round's sign-up opens
// camp_leadership_start_day days later at the hour camp_leadership_sign_up_start_time. The diary
// tells each election, appointment and deposal, newest first; an office whose camp_leadership row
// lists a skill uses it (camp_skill_times_limit a day for all, the later ones at
// camp_skill_buy_price's gold) for its camp_skill_duration, its buff going to the camp's players;
// one whose row allows bans the camp's chat to a player until the next leader, or mails the camp.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const long DAY = 24 * 3600;
        private const string SKILL_USES = "skill_uses";

        [Answers(RequestId.H_GET_CAMP_LEADER_SHIP_CAMPAIGN_INFO)]
        private void OnCampLeadershipCampaignInfo(RqData rq)
        {
            Send(ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, Campaign(ElectingCamp()));
        }

        [Answers(RequestId.H_CAMP_LEADER_SHIP_SIGN_UP)]
        private void OnCampLeadershipSignUp(RqCampLeaderShipSignUp rq)
        {
            Camp camp = ElectingCamp();
            ulong cost = ulong.Parse(Parameter("camp_leadership_sign_up_cost_gold", "0"));
            if (camp.phase != CampLeaderShipStatus.SIGN || camp.candidates.Exists(c => c.playerId == mPlayer.player.id))
            {
                throw new Refusal(null, "the sign-up is not open, or the player has signed up");
            }
            Pay(ItemType.ITEM_GOLD, cost);
            camp.candidates.Add(new CampCandidate { playerId = mPlayer.player.id, name = mPlayer.player.name, icon = mPlayer.player.icon, level = mPlayer.player.level,
                vipLevel = uint.Parse(VipRow()["vip_level"]), allianceTag = mPlayer.alliance != null ? mPlayer.alliance.info.tag : string.Empty, declaration = rq.declaration });
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, Campaign(camp));
        }

        [Answers(RequestId.H_CAMP_LEADER_SHIP_VOTE)]
        private void OnCampLeadershipVote(RqCampLeaderShipVote rq)
        {
            Camp camp = ElectingCamp();
            CampCandidate candidate = camp.candidates.Find(c => c.playerId == rq.pid);
            if (camp.phase != CampLeaderShipStatus.VOTE || candidate == null || camp.votes.ContainsKey(mPlayer.player.id))
            {
                throw new Refusal(null, "the vote is not open, no such candidate, or the player has voted");
            }
            if (mPlayer.player.level < uint.Parse(Parameter("camp_leadership_vote_need_level", "0")))
            {
                throw new Refusal(null, "below the level that votes");
            }
            candidate.voteNum++;
            camp.votes[mPlayer.player.id] = candidate.playerId;
            Send(ResponseId.CAMP_LEADER_SHIP_CAMPAIGN_INFO, Campaign(camp));
        }

        /// <summary>
        /// The last round's candidates, their votes and the player's vote in it.
        /// </summary>
        [Answers(RequestId.H_GET_CAMP_LEADER_VOTE_INFO)]
        private void OnCampLeaderVoteInfo(RqData rq)
        {
            Camp camp = ElectingCamp();
            string vote;
            camp.priorVotes.TryGetValue(mPlayer.player.id, out vote);
            RpGetCampVoteInfo rp = new RpGetCampVoteInfo { round = camp.priorRound, myVotePlayerId = vote ?? string.Empty,
                myVoteStatus = vote != null ? CampOpterateStatus.HAS_OPERATED : CampOpterateStatus.HAS_NOT_OPERATED };
            rp.candidateInfo.AddRange(camp.priorCandidates);
            Send(ResponseId.CAMP_LEADER_SHIP_VOTE_INFO, rp);
        }

        [Answers(RequestId.H_GET_CAMP_DIARY_LIST)]
        private void OnCampDiaryList(RqGetCampDiaryList rq)
        {
            List<CampDiary> newest = new List<CampDiary>(ElectingCamp().diary);
            newest.Reverse();
            RpCampDiaryList rp = new RpCampDiaryList { page = Math.Max(rq.page, 1), totalPage = PageCount(newest.Count) };
            rp.diaryList.AddRange(Page(newest, rq.page));
            Send(ResponseId.CAMP_DIARY_LIST, rp);
        }

        [Answers(RequestId.H_GET_CAMP_LEADER_SKILL_INFO)]
        private void OnCampLeaderSkillInfo(RqData rq)
        {
            Send(ResponseId.CAMP_LEADER_SHIP_SKILL_INFO, CampSkills(ElectingCamp()));
        }

        /// <summary>
        /// The skill goes on for the camp, its buff to each of its players on line.
        /// </summary>
        [Answers(RequestId.H_USE_CAMP_LEADER_SKILL)]
        private void OnUseCampLeaderSkill(RqCampLeaderUseSkill rq)
        {
            Camp camp = ElectingCamp();
            Dictionary<string, string> skill = TableRow("camp_skill", "camp_skill_name", rq.skillId.ToString());
            Dictionary<string, string> office = OfficeRow(mPlayer);
            if (office == null || Array.IndexOf(office["camp_skill_meta_array"].Split(':'), rq.skillId.ToString()) < 0)
            {
                throw new Refusal(null, "the player's office does not hold the skill");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            CampSkill used;
            RpCampLeaderSkills skills = CampSkills(camp);
            if (camp.skills.TryGetValue((int)rq.skillId, out used) && (long)used.startTime + long.Parse(skill["camp_skill_duration"]) > now || skills.leftTimes == 0)
            {
                throw new Refusal(null, "the skill is on, or no use is left today");
            }
            Dictionary<string, string> price = mServer.Table("camp_skill_buy_price").Find(r => r["buy_times"] == (camp.today[SKILL_USES] + 1).ToString());
            ulong cost = price == null ? 0 : ulong.Parse(price["buy_price"]);
            Pay(ItemType.ITEM_GOLD, cost);
            camp.today[SKILL_USES]++;
            camp.skills[(int)rq.skillId] = new CampSkill { id = (int)rq.skillId, openPlayer = mPlayer.player.name, openPosition = (int)mPlayer.player.campPosition, startTime = (ulong)now };
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.CAMP_LEADER_SHIP_SKILL_INFO, CampSkills(camp));
            mServer.Push(p => p.player.campType == mPlayer.player.campType, ResponseId.CAMP_LEADER_SHIP_SKILL_INFO_FOR_BUFF, CampSkills(camp));
        }

        [Answers(RequestId.H_CAMP_LEADER_BAN_TALK)]
        private void OnCampLeaderBanTalk(RqCampLeaderBanTalk rq)
        {
            Camp camp = ElectingCamp();
            PlayerState target = mServer.State.Players().Find(p => p.player.id == rq.pid);
            Dictionary<string, string> office = OfficeRow(mPlayer);
            if (office == null || office["camp_banchat"] != "1" || target == null || target == mPlayer || target.player.campType != mPlayer.player.campType)
            {
                throw new Refusal(null, "the player's office does not ban, or no other player of the camp " + rq.pid);
            }
            camp.banned.Add(target.player.id);
            Send(ResponseId.CAMP_LEADER_SHIP_INFO, camp.offices);
        }

        /// <summary>
        /// A mail from an office whose row mails the camp to each of the camp's players, the writer
        /// too.
        /// </summary>
        [Answers(RequestId.H_SEND_CAMP_LEADER_MAIL)]
        private void OnSendCampLeaderMail(RqSendCampLeaderMail rq)
        {
            Dictionary<string, string> office = OfficeRow(mPlayer);
            if (office == null || office["camp_mail"] != "1")
            {
                throw new Refusal(null, "the player's office does not mail the camp");
            }
            foreach (PlayerState player in mServer.State.Players().FindAll(p => p.player.campType == mPlayer.player.campType))
            {
                Deliver(player, new MailSummary { mailType = MailType.CAMP_MAIL, senderId = mPlayer.player.id, senderName = mPlayer.player.name, senderInfo = mPlayer.Info(),
                    subject = rq.subject, summary = rq.content }, new MailContent());
            }
        }

        /// <summary>
        /// Whether the player may say nothing in his camp's channel.
        /// </summary>
        private bool BannedFromCampChat(PlayerState player)
        {
            Camp camp = Camp.Seen(mServer.State, player.player.campType);
            return camp != null && camp.banned.Contains(player.player.id);
        }

        /// <summary>
        /// The row of camp_leadership of the player's office; null for none.
        /// </summary>
        private Dictionary<string, string> OfficeRow(PlayerState player)
        {
            return mServer.Table("camp_leadership").Find(r => r["leader_name"] == ((int)player.player.campPosition).ToString());
        }

        /// <summary>
        /// The offices go to each of the camp's players on line, so a view of them shows a change.
        /// </summary>
        private void TellOffices(Camp camp)
        {
            mServer.Push(p => camp.members.Contains(p), ResponseId.CAMP_LEADER_SHIP_INFO, camp.offices);
        }

        private static void AddDiary(Camp camp, CampDiaryType type, PlayerState player, CampPosition position)
        {
            camp.diary.Add(new CampDiary { Id = "camp_diary_" + (camp.diary.Count + 1), type = type, playerName = player.player.name, position = (int)position,
                round = camp.round, createdAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
        }

        /// <summary>
        /// The player's camp with its election brought up to now: it starts with the first look, and
        /// each phase past its end gives way to the next, a vote's end electing the leader.
        /// </summary>
        private Camp ElectingCamp()
        {
            Camp camp = MyCamp();
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (camp.round == 0)
            {
                camp.round = 1;
                camp.phase = CampLeaderShipStatus.SIGN;
                camp.phaseEnd = now + long.Parse(Parameter("camp_leadership_sign_up_duration", "0"));
            }
            while (now >= camp.phaseEnd)
            {
                switch (camp.phase)
                {
                    case CampLeaderShipStatus.SIGN:
                        camp.phase = CampLeaderShipStatus.VOTE;
                        camp.phaseEnd += long.Parse(Parameter("camp_leadership_vote_duration", "0"));
                        break;
                    case CampLeaderShipStatus.VOTE:
                        Elect(camp);
                        camp.round++;
                        camp.phase = CampLeaderShipStatus.PREPARE;
                        camp.phaseEnd = camp.phaseEnd - camp.phaseEnd % DAY + long.Parse(Parameter("camp_leadership_start_day", "0")) * DAY
                            + long.Parse(Parameter("camp_leadership_sign_up_start_time", "0")) * 3600;
                        break;
                    default:
                        camp.phase = CampLeaderShipStatus.SIGN;
                        camp.phaseEnd += long.Parse(Parameter("camp_leadership_sign_up_duration", "0"));
                        break;
                }
            }
            return camp;
        }

        /// <summary>
        /// The round's candidate with the most votes, where one signed up, takes the leader's office
        /// from its holder (and leaves any other he held); the bans end; the round becomes the last.
        /// </summary>
        private void Elect(Camp camp)
        {
            CampCandidate winner = null;
            foreach (CampCandidate candidate in camp.candidates)
            {
                winner = winner == null || candidate.voteNum > winner.voteNum ? candidate : winner;
            }
            PlayerState leader = winner == null ? null : camp.Member(winner.playerId);
            if (leader != null)
            {
                foreach (CampPositions office in camp.offices.positions.FindAll(o => o.position == CampPosition.POSITION_LEADER || o.playerId == leader.player.id))
                {
                    camp.offices.positions.Remove(office);
                    PlayerState holder = camp.Member(office.playerId);
                    holder.player.campPosition = CampPosition.POSITION_MASSES;
                    SendOffice(holder);
                }
                camp.Appoint(leader, CampPosition.POSITION_LEADER);
                SendOffice(leader);
                AddDiary(camp, CampDiaryType.CAMP_DIARY_TYPE_ELECTION_LEADER, leader, CampPosition.POSITION_LEADER);
                camp.banned.Clear();
                TellOffices(camp);
            }
            camp.priorRound = camp.round;
            camp.priorCandidates = camp.candidates;
            camp.priorVotes = camp.votes;
            camp.candidates = new List<CampCandidate>();
            camp.votes = new Dictionary<string, string>();
        }

        /// <summary>
        /// The election as the player sees it: the phase and its end, the round's candidates, and
        /// whether he has signed up and whom he voted for (below the vote's level, he may not).
        /// </summary>
        private RpCampLeaderShipCampaignInfo Campaign(Camp camp)
        {
            string vote;
            camp.votes.TryGetValue(mPlayer.player.id, out vote);
            RpCampLeaderShipCampaignInfo rp = new RpCampLeaderShipCampaignInfo { status = camp.phase, roundLeftTime = camp.phaseEnd, round = camp.round,
                mySignUpStatus = camp.candidates.Exists(c => c.playerId == mPlayer.player.id) ? CampOpterateStatus.HAS_OPERATED : CampOpterateStatus.HAS_NOT_OPERATED,
                myVotePlayerId = vote ?? string.Empty,
                myVoteStatus = vote != null ? CampOpterateStatus.HAS_OPERATED : mPlayer.player.level < uint.Parse(Parameter("camp_leadership_vote_need_level", "0"))
                    ? CampOpterateStatus.CAN_NOT_OPERATE : CampOpterateStatus.HAS_NOT_OPERATED };
            rp.candidateInfo.AddRange(camp.candidates);
            return rp;
        }

        /// <summary>
        /// The skills the camp's offices have used, the uses left today and when they come back.
        /// </summary>
        private RpCampLeaderSkills CampSkills(Camp camp)
        {
            uint limit = uint.Parse(Parameter("camp_skill_times_limit", "0")), uses = (uint)camp.today[SKILL_USES];
            RpCampLeaderSkills rp = new RpCampLeaderSkills { leftTimes = limit > uses ? limit - uses : 0, refreshAt = (DailyCounts.Today() + 1) * DAY };
            rp.skills.AddRange(camp.skills.Values);
            return rp;
        }
    }
}
