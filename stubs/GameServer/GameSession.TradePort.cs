// Stand-in for the game server: the trade port (the city's trade station). A day gives the free
// draws of the parameter trade_port_free_times; after them a draw is paid in gold, the Nth paid
// draw of a day at the price of tap_resource_price's row N, none past its last row. A draw gives
// an entry of tap_resource_weight (its reward, type:name:quantity, by its weight), credited, and
// counts for the daily activity.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const string TRADE_PORT = "trade_port", TRADE_PORT_PAID = "trade_port_paid";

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
                mPlayer.today[TRADE_PORT]++;
            }
            else if (port.price > 0)
            {
                Pay(ItemType.ITEM_GOLD, port.price);
                mPlayer.today[TRADE_PORT_PAID]++;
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
            ActivityDone(TRADE_PORT);
        }

        /// <summary>
        /// The port as the player finds it today: his free draws left, the draws he paid for and
        /// the price of the next.
        /// </summary>
        private RpTradePortIndex TradePort()
        {
            uint paid = (uint)mPlayer.today[TRADE_PORT_PAID];
            Dictionary<string, string> price = mServer.Table("tap_resource_price").Find(r => r["tap_id"] == (paid + 1).ToString());
            return new RpTradePortIndex { freeTimes = FreeTurns(TRADE_PORT), drawTimes = paid, price = price != null ? uint.Parse(price["price"]) : 0 };
        }
    }
}
