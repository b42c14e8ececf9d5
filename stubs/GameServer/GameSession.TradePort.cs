// Stand-in for the game server: the trade port (the city's trade station). A day gives the free
// draws of the parameter trade_port_free_times (the player's tradePortDrawFreeTimes, given anew
// at the day's start); after them a draw is paid in gold, the Nth paid draw of a day at the price
// of tap_resource_price's row N, none past its last row. A draw gives an entry of
// tap_resource_weight (its reward, type:name:quantity, by its weight), credited, and counts for
// the daily activity.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_TRADE_PORT_INDEX)]
        private void OnTradePortIndex(object rq)
        {
            Send(ResponseId.TRADE_PORT_INDEX, TradePort());
        }

        [Answers(RequestId.H_POST_TRADE_PORT_DRAW)]
        private void OnTradePortDraw(object rq)
        {
            RpTradePortIndex port = TradePort();
            if (port.freeTimes > 0)
            {
                mPlayer.player.tradePortDrawFreeTimes--;
            }
            else if (port.price > 0)
            {
                Pay(ItemType.ITEM_GOLD, port.price);
                mPlayer.tradePortDraws++;
            }
            else
            {
                throw new Refusal(null, "no trade port draw left today");
            }
            RpDrawTradePortResult rp = new RpDrawTradePortResult();
            rp.rewards.Add(RewardOf(Weighted(mServer.Table("tap_resource_weight"), r => int.Parse(r["weight"]))["reward"]));
            Credit(rp.rewards[0]);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.TRADE_PORT_DRAW, rp);
            OnTradePortIndex(rq);
            ActivityDone("trade_port");
        }

        /// <summary>
        /// The port as the player finds it today: his free draws left, the draws he paid for and
        /// the price of the next.
        /// </summary>
        private RpTradePortIndex TradePort()
        {
            long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600) * (24 * 3600);
            if (mPlayer.player.tradePortDrawFreeTimesLastUpdateAt != today)
            {
                mPlayer.player.tradePortDrawFreeTimesLastUpdateAt = today;
                mPlayer.player.tradePortDrawFreeTimes = uint.Parse(Parameter("trade_port_free_times", "0"));
                mPlayer.tradePortDraws = 0;
            }
            Dictionary<string, string> price = mServer.Table("tap_resource_price").Find(r => r["tap_id"] == (mPlayer.tradePortDraws + 1).ToString());
            return new RpTradePortIndex { freeTimes = mPlayer.player.tradePortDrawFreeTimes, drawTimes = mPlayer.tradePortDraws,
                price = price != null ? uint.Parse(price["price"]) : 0 };
        }
    }
}
