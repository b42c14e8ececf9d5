// Stand-in for the game server: the arena's answers beyond the ladder and its fights
// (GameSession.Events): a rank won gives its arena_rank rewards (gold_reward, and rank_reward's
// arena tokens or items); a change of opponents offers the next ones above; challenges bought at
// arena_vip_times' price, as many a day as the VIP level's buy_arena_times; the challenge cooldown
// ended for parameter arena_change_cd_need_gold; an arena ware (arena_shop) bought for its price in
// arena tokens, as many as its quantity.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The arena_rank row whose ranks hold the rank, or null.
        /// </summary>
        private Dictionary<string, string> ArenaRankRow(int rank)
        {
            return mServer.Table("arena_rank").Find(row => rank >= int.Parse(row["rank_up"]) && rank <= int.Parse(row["rank_low"]));
        }

        /// <summary>
        /// Credits the rewards of the rank won and gives the gold it gave.
        /// </summary>
        private uint ArenaRankRewards(int rank)
        {
            var row = ArenaRankRow(rank);
            if (row == null)
            {
                return 0;
            }
            CreditAll(row["rank_reward"]);
            mPlayer.player.gold += uint.Parse(row["gold_reward"]);
            return uint.Parse(row["gold_reward"]);
        }

        [Answers(RequestId.H_PUT_CHANGE_ARENA_OPPONENTS)]
        private void OnChangeArenaOpponents(RqData rq)
        {
            mPlayer.arenaOpponentChanges++;
            SendArenaInfo();
        }

        [Answers(RequestId.H_BUY_ARENA_TIMES)]
        private void OnBuyArenaTimes(RqData rq)
        {
            var vip = VipRow();
            if (mPlayer.arenaTimes.purchaseTimes >= uint.Parse(vip["buy_arena_times"]))
            {
                throw new Refusal(null, "no more challenges to buy today at VIP " + vip["vip_level"]);
            }
            Pay(ItemType.ITEM_GOLD, ulong.Parse(TableRow("arena_vip_times", "buy_times", (mPlayer.arenaTimes.purchaseTimes + 1).ToString())["need_gold"]));
            mPlayer.arenaTimes.purchaseTimes++;
            mPlayer.arenaTimes.remainTimes++;
            Send(ResponseId.PLAYER, mPlayer.player);
            SendArenaInfo();
        }

        [Answers(RequestId.H_RESET_ARENA_FIGHT_TIME)]
        private void OnResetArenaFightTime(RqData rq)
        {
            Pay(ItemType.ITEM_GOLD, ulong.Parse(Parameter("arena_change_cd_need_gold", "0")));
            mPlayer.arenaLastFightAt = 0;
            Send(ResponseId.PLAYER, mPlayer.player);
            SendArenaInfo();
        }

        [Answers(RequestId.H_PUT_BUY_ARENA_WARE)]
        private void OnBuyArenaWare(RqBuyArenaWare rq)
        {
            var ware = TableRow("arena_shop", "ware_id", rq.wareId.ToString());
            string[] content = ware["ware_content"].Split(':');
            ArenaShopRecord bought = mPlayer.arenaWareTimes.records.Find(r => r.id == rq.wareId);
            uint count = Math.Max(rq.count, 1), price = uint.Parse(ware["ware_price"]) * count;
            if ((bought != null ? bought.times : 0) + count > int.Parse(content[2]) || price > mPlayer.arenaScore)
            {
                throw new Refusal(null, "ware " + rq.wareId + " is sold out or costs more arena tokens than the player's " + mPlayer.arenaScore);
            }
            Credit(new Reward { type = (ItemType)int.Parse(content[0]), name = content[1], num = count });
            if (bought == null)
            {
                mPlayer.arenaWareTimes.records.Add(bought = new ArenaShopRecord { id = rq.wareId });
            }
            bought.times += (int)count;
            mPlayer.arenaScore -= price;
            Send(ResponseId.ARENA_BUY_TIMES, mPlayer.arenaWareTimes);
            SendArenaInfo();
        }
    }
}
