// Stand-in for the game server: the player's other answers. The online gift: online_gift's rows in
// turn, each due its online_time seconds after the one before (the first after the login that
// makes it), its amount of its item given once due. The energy: bought buy_stamina_times' row of the
// day's next buy (its need_gold for its stamina), as many times a day as the VIP level's
// buy_stamina_times, at least once. The alliance shop: each ware's quantity bought, a ware bought
// (once the alliance has its level, up to its ware_quantity) for ware_price contribution points a
// piece.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        private const string ENERGY = "energy";

        /// <summary>
        /// The online gift the player has next, made from the first row at his first login.
        /// </summary>
        [AtLogin]
        private void OnlineGift()
        {
            if (mPlayer.onlineGift == null)
            {
                NextOnlineGift(0);
            }
        }

        [Answers(RequestId.H_ONLINE_GIFT)]
        private void OnOnlineGift(RqData rq)
        {
            RpOnlineGift gift = mPlayer.onlineGift;
            if (gift == null || gift.time > DateTimeOffset.UtcNow.ToUnixTimeSeconds())
            {
                throw new Refusal(null, "no online gift due");
            }
            Credit(new Reward { type = ItemType.ITEM_NORMAL, name = gift.itemName, num = (uint)gift.amount });
            NextOnlineGift((mPlayer.onlineGiftRow + 1) % mServer.Table("online_gift").Count);
            Send(ResponseId.ONLINE_GIFT, mPlayer.onlineGift);
        }

        private void NextOnlineGift(int row)
        {
            Dictionary<string, string> gift = mServer.Table("online_gift")[row];
            mPlayer.onlineGiftRow = row;
            mPlayer.onlineGift = new RpOnlineGift { itemName = gift["item_name"], amount = int.Parse(gift["amount"]),
                time = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + long.Parse(gift["online_time"]) };
        }

        [Answers(RequestId.H_PUT_BUY_ENERGY_TIMES)]
        private void OnBuyEnergy(RqData rq)
        {
            SpawnEnergy();
            int times = Math.Max(1, int.Parse(VipRow()["buy_stamina_times"])), bought = mPlayer.today[ENERGY];
            Dictionary<string, string> row = mServer.Table("buy_stamina_times").Find(r => int.Parse(r["stamina_times"]) == bought + 1);
            if (row == null || bought >= times)
            {
                throw new Refusal(null, "no energy to buy left today");
            }
            Pay(ItemType.ITEM_GOLD, ulong.Parse(row["need_gold"]));
            mPlayer.today[ENERGY]++;
            mPlayer.player.energy += uint.Parse(row["stamina"]);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.ENERGY_BUY_TIMES, new RpEnergyBuyTimes());
        }

        [Answers(RequestId.H_GET_ALLIANCE_WARE_BUY_TIMES)]
        private void OnAllianceWareBuyTimes(RqData rq)
        {
            Send(ResponseId.ALLIANCE_WARE_BUY_TIMES, mPlayer.allianceWares);
        }

        [Answers(RequestId.H_PUT_BUY_ALLIANCE_WARE)]
        private void OnBuyAllianceWare(RqBuyAllianceWare rq)
        {
            Dictionary<string, string> ware = TableRow("alliance_shop", "ware_id", rq.id.ToString());
            string[] content = ware["ware_content"].Split(':');
            AllianceBuyRecord record = mPlayer.allianceWares.records.Find(r => r.id == rq.id);
            int bought = record != null ? record.quantity : 0;
            ulong price = ulong.Parse(ware["ware_price"]) * (ulong)rq.quantity;
            if (mPlayer.alliance == null || mPlayer.alliance.info.level < uint.Parse(ware["limit_alliance_level"]) || rq.quantity <= 0
                || bought + rq.quantity > int.Parse(content[2]) || mPlayer.player.playerContributePoints < price)
            {
                throw new Refusal(null, "ware " + rq.id + " is not for sale to the player in that quantity");
            }
            mPlayer.player.playerContributePoints -= price;
            if (record == null)
            {
                mPlayer.allianceWares.records.Add(record = new AllianceBuyRecord { id = rq.id });
            }
            record.quantity += rq.quantity;
            Credit(new Reward { type = (ItemType)int.Parse(content[0]), name = content[1], num = (uint)rq.quantity });
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.ALLIANCE_WARE_BUY_TIMES, mPlayer.allianceWares);
        }
    }
}
