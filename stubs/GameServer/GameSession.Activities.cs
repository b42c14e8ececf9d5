// Stand-in for the game server: the activities' answers. The login reward: a day of sevendays_login
// is a day's reward; the player's login days (accCounts) count the days he looks at it, today's
// reward is taken once (claimedAcc) and credited: an item to the bag, a resource to the city, gold.
// The open server's level ranking: the realm's players by level. The rating's reward: the gold of
// the comment_reward parameter, once. At the login: the growth fund's quests (a growth_fund row
// each, done once the fortress has its level) and the gift offers (payment's gift rows, on sale
// for the day, once a day).
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_ACC_REWARDS)]
        private void OnAccRewards(RqData rq)
        {
            CountLoginDay();
            Send(ResponseId.ACC_REWARDS, AccRewards());
        }

        [Answers(RequestId.H_CLAIM_ACC_REWARD)]
        private void OnClaimAccReward(RqData rq)
        {
            CountLoginDay();
            RpAccRewards rewards = AccRewards();
            if (mPlayer.player.claimedAcc || mPlayer.player.accCounts > rewards.rewards.Count)
            {
                throw new Refusal(null, "no login reward to take today");
            }
            Credit(rewards.rewards[(int)mPlayer.player.accCounts - 1]);
            mPlayer.player.claimedAcc = true;
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.ACC_REWARDS, rewards);
        }

        /// <summary>
        /// The realm's players for the ranking activity asked for, by level or by the game levels
        /// won (the chapters completed), highest first (the earlier made first among equals), with
        /// the player's own rank.
        /// </summary>
        [Answers(RequestId.H_GET_RANK_ACTIVITY_INFO)]
        private void OnRankActivityInfo(RqRankActivityInfo rq)
        {
            if (rq.actyp != RankActivityType.PlayerLevel && rq.actyp != RankActivityType.GameLevelNum)
            {
                throw new Refusal(null, "no ranking activity " + rq.actyp);
            }
            bool byGameLevels = rq.actyp == RankActivityType.GameLevelNum;
            Func<PlayerState, uint> value = p => byGameLevels ? p.player.completedChapter : p.player.level;
            List<PlayerState> players = mServer.State.Players();
            players.Sort((x, y) => value(x) != value(y) ? value(y).CompareTo(value(x)) : x.player.createAt.CompareTo(y.player.createAt));
            RpPlayerLvRkAcInfo levels = new RpPlayerLvRkAcInfo();
            RpGameLevelNumRkAcInfo gameLevels = new RpGameLevelNumRkAcInfo();
            for (int i = 0; i < players.Count; i++)
            {
                RpPlayer p = players[i].player;
                levels.rankList.Add(new PlayerLvRkAc { rank = (uint)i + 1, name = p.name, level = p.level, icon = p.icon, allianceTag = string.Empty });
                gameLevels.rankList.Add(new GameLevelNumRkAc { rank = (uint)i + 1, name = p.name, num = p.completedChapter, icon = p.icon, allianceTag = string.Empty });
                if (players[i] == mPlayer)
                {
                    levels.rank = gameLevels.rank = (uint)i + 1;
                }
            }
            if (byGameLevels)
            {
                Send(ResponseId.GAME_LEVEL_NUM_RK_ACTIVITY_INFO, gameLevels);
            }
            else
            {
                Send(ResponseId.PLAYER_LV_RK_ACTIVITY_INFO, levels);
            }
        }

        /// <summary>
        /// The first rating gives its reward (success); a later one has none to give.
        /// </summary>
        [Answers(RequestId.H_CLAIM_RATE_REWARD)]
        private void OnClaimRateReward(RqData rq)
        {
            bool first = !mPlayer.rated;
            if (first)
            {
                mPlayer.rated = true;
                mPlayer.player.gold += ulong.Parse(Parameter("comment_reward", "0"));
                Send(ResponseId.PLAYER, mPlayer.player);
            }
            Send(ResponseId.RATE_REWARD, new RpRateReward { success = first });
        }

        /// <summary>
        /// The growth fund's quests, a row of growth_fund each (its fortress level as the quest's
        /// id): done where the fortress has the level, else unfinished (none is claimed: the claim
        /// is paid for).
        /// </summary>
        [AtLogin]
        private void GrowthFundQuests()
        {
            Building fortress = mPlayer.buildings.buildingList.Find(b => b.name == "fortress");
            mPlayer.growthFund.quests.Clear();
            foreach (var row in mServer.Table("growth_fund"))
            {
                uint level = uint.Parse(row["fortress_lv"]);
                mPlayer.growthFund.quests.Add(new GrowthFundQuest { questId = level, status = fortress != null && fortress.level >= level
                    ? GrowthFundQuestStatus.GROWTHFUND_STATUS_COMPLTED : GrowthFundQuestStatus.GROWTHFUND_STATUS_UNFINISHED });
            }
        }

        /// <summary>
        /// The gift offers: each gift row of payment (neither recharge nor month card) is on sale
        /// today, once, at its own price, its gold and its alliance gift; the extra gold is its
        /// discount in percent.
        /// </summary>
        [AtLogin]
        private void GiftOffers()
        {
            long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600) * (24 * 3600);
            RpOfferList rp = new RpOfferList();
            foreach (var row in mServer.Table("payment"))
            {
                int type = int.Parse(row["payment_type"]), gold = int.Parse(row["gold"]);
                if (type != 1 && type != 2)
                {
                    string id = row["internal_id"];
                    rp.offerList.Add(new Offer { id = id, startTime = today, endTime = today + 24 * 3600, giftName = "payment." + id + ".name",
                        discribe = "payment." + id + ".desc", offerPrice = id, offerType = (uint)type, buyLimit = 1, bigBgImage = string.Empty,
                        paymentImage = string.Empty, discount = gold > 0 ? (uint)(int.Parse(row["extra_gold"]) * 100 / gold) : 0 });
                }
            }
            Send(ResponseId.OFFER_LIST, rp);
        }

        /// <summary>
        /// A new day counts one login day more, its reward not taken.
        /// </summary>
        private void CountLoginDay()
        {
            long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600);
            if (mPlayer.loginRewardDay != today)
            {
                mPlayer.loginRewardDay = today;
                mPlayer.player.accCounts++;
                mPlayer.player.claimedAcc = false;
                Send(ResponseId.PLAYER, mPlayer.player);
            }
        }

        /// <summary>
        /// A reward a login day, in the days' order: each day's first reward of sevendays_login.
        /// </summary>
        private RpAccRewards AccRewards()
        {
            List<Dictionary<string, string>> days = new List<Dictionary<string, string>>(mServer.Table("sevendays_login"));
            days.Sort((x, y) => int.Parse(x["login_day"]).CompareTo(int.Parse(y["login_day"])));
            RpAccRewards rp = new RpAccRewards();
            foreach (var day in days)
            {
                rp.rewards.Add(RewardOf(day["col1"].Split(';')[0]));
            }
            return rp;
        }

        /// <summary>
        /// Gives the player a reward: an item to the bag, a general he has not yet to his generals,
        /// food, wood or silver to the city, gold, glory, his exp, the generals' shared exp,
        /// alliance contribution points or arena tokens.
        /// </summary>
        private void Credit(Reward reward)
        {
            switch (reward.type)
            {
                case ItemType.ITEM_NORMAL:
                    AddItem(reward.name, (int)reward.num);
                    Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
                    return;
                case ItemType.ITEM_GENERAL:
                    if (!mPlayer.generals.generalList.Exists(g => g.name == reward.name))
                    {
                        mPlayer.generals.generalList.Add(new General { id = mServer.State.NextId(mPlayer.player.id + "_g"), name = reward.name, level = 1, teamPosition = -1 });
                        Send(ResponseId.GENERAL_LIST, mPlayer.generals);
                    }
                    return;
                case ItemType.ITEM_FOOD: mPlayer.city.food += reward.num; break;
                case ItemType.ITEM_WOOD: mPlayer.city.wood += reward.num; break;
                case ItemType.ITEM_SILVER: mPlayer.city.silver += reward.num; break;
                case ItemType.ITEM_GOLD:
                    mPlayer.player.gold += reward.num;
                    return;
                case ItemType.ITEM_ARENA_SCORE:
                    mPlayer.arenaScore += reward.num;
                    return;
                case ItemType.ITEM_GLORY:
                    mPlayer.player.feats += reward.num;
                    return;
                case ItemType.ITEM_PLAYER_EXP:
                    AddExp(reward.num);
                    return;
                case ItemType.ITEM_GENERAL_EXP:
                    mPlayer.player.shareExp += reward.num;
                    return;
                case ItemType.ITEM_ALLIANCE_CONTRIBUTION:
                    mPlayer.player.playerContributePoints += reward.num;
                    return;
                default:
                    throw new Refusal(null, "no reward of type " + reward.type);
            }
            Send(ResponseId.CITY, mPlayer.city);
        }

        /// <summary>
        /// Gives each reward of a list (type:name:quantity, apart by ';').
        /// </summary>
        private void CreditAll(string rewards)
        {
            foreach (string entry in rewards.Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                Credit(RewardOf(entry));
            }
        }

        /// <summary>
        /// A reward as the tables write it: type:name:quantity (a drop list's entry adds its weight).
        /// </summary>
        private static Reward RewardOf(string entry)
        {
            string[] parts = entry.Split(':');
            return new Reward { type = (ItemType)int.Parse(parts[0]), name = parts[1], num = uint.Parse(parts[2]) };
        }
    }
}
