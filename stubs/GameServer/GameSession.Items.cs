// Stand-in for the game server: the item answers. Buying from the shop (shop's off_price in gold),
// using an item from the bag (its effect by the item table's item_type: a resource item adds its
// resource to the city, a buff item starts its buff, a general exp item adds to the generals'
// shared exp, a skin item gives its castle skin, the rebuild item rebuilds the satellite city its
// arguments name), buying and using at once, and the mystery shop:
// its offer (every ware of mystery_shop), the free refreshes that come back one an interval, the
// refreshes paid in gold by mystery_shop_refresh, and buying a ware once an offer. The lucky draw:
// its pond (lucky_draw's row) draws from its drop list (item_droplist, by weight), free while a
// free draw of the day is left and its countdown over, else paid at the pond's price a draw.
using System;
using System.Collections.Generic;
using common;
using ProtoBuf;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        // The item table's item_type of the items with an effect here (PlayerItemType).
        private const int ITEM_TYPE_GENERAL_EXP = 7;
        private const int ITEM_TYPE_REBUILD_SATELLITE_CITY = 12;
        private const int ITEM_TYPE_BUFF = 23;
        private const int ITEM_TYPE_SKIN = 26;
        private const int ITEM_TYPE_RESOURCE = 27;

        [Answers(RequestId.H_BUY_ITEM)]
        private void OnBuyItem(RqBuyItem rq)
        {
            Pay(ItemType.ITEM_GOLD, ShopPrice(rq.name, rq.quantity));
            AddItem(rq.name, rq.quantity);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
        }

        [Answers(RequestId.H_USE_ITEM)]
        private void OnUseItem(RqUseItem rq)
        {
            Dictionary<string, string> item = TableRow("item", "item_name", rq.name);
            PlayerItem owned = mPlayer.items.itemList.Find(i => i.name == rq.name);
            if (rq.qty == 0 || owned == null || owned.quantity < rq.qty)
            {
                throw new Refusal(null, "not enough " + rq.name);
            }
            UseItem(item, rq.qty, rq.args);
            owned.quantity -= (int)rq.qty;
            if (owned.quantity == 0)
            {
                mPlayer.items.itemList.Remove(owned);
            }
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
        }

        [Answers(RequestId.H_BUY_AND_USE_ITEM)]
        private void OnBuyAndUseItem(RqUseItem rq)
        {
            Dictionary<string, string> item = TableRow("item", "item_name", rq.name);
            Pay(ItemType.ITEM_GOLD, ShopPrice(rq.name, (int)rq.qty));
            UseItem(item, rq.qty, rq.args);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
        }

        [Answers(RequestId.H_GET_BLACKMARKET_ITEMS)]
        private void OnBlackMarketItems(RqData rq)
        {
            Send(ResponseId.BLACKMARKET_GET_ITEMS, BlackMarket());
        }

        /// <summary>
        /// A new offer: a free refresh while one is left, else one paid in gold at the price of the
        /// day's next paid refresh (refused past the last price).
        /// </summary>
        [Answers(RequestId.H_PUT_BLACKMARKET_REFRESH_ITEMS)]
        private void OnBlackMarketRefresh(RqData rq)
        {
            RpBlackMarketList market = BlackMarket();
            if (market.freeTimes > 0)
            {
                market.freeTimes--;
            }
            else
            {
                Dictionary<string, string> price = mServer.Table("mystery_shop_refresh").Find(r => int.Parse(r["refresh_counts"]) == market.currentRefreshTimes + 1);
                if (price == null)
                {
                    throw new Refusal(null, "no refresh left");
                }
                Pay(ItemType.ITEM_GOLD, ulong.Parse(price["refresh_price"]));
                market.currentRefreshTimes++;
                Send(ResponseId.PLAYER, mPlayer.player);
            }
            foreach (ArenaShopRecord ware in market.wares)
            {
                ware.times = 0;
            }
            Send(ResponseId.BLACKMARKET_REFRESH_ITEMS, market);
        }

        /// <summary>
        /// A ware of the offer (its ware_id as the key), once an offer, paid in the ware's
        /// coin_price_type (gold or soul) at its off_price.
        /// </summary>
        [Answers(RequestId.H_PUT_BLACKMARKET_BUY_ITEMS)]
        private void OnBlackMarketBuy(RqBuyBlackMarketItems rq)
        {
            RpBlackMarketList market = BlackMarket();
            ArenaShopRecord ware = market.wares.Find(w => w.id.ToString() == rq.key);
            if (ware == null || ware.times > 0)
            {
                throw new Refusal(null, "ware " + rq.key + " is not on offer");
            }
            Dictionary<string, string> row = TableRow("mystery_shop", "ware_id", rq.key);
            string[] content = row["tempArr1"].Split(':');
            Pay((ItemType)int.Parse(row["coin_price_type"]), ulong.Parse(row["off_price"]));
            AddItem(content[1], int.Parse(content[2]));
            ware.times++;
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            Send(ResponseId.BLACKMARKET_BUY_ITEMS, market);
        }

        /// <summary>
        /// A draw of the lucky draw's pond, or ten: each credited and listed in the draw's records.
        /// </summary>
        [Answers(RequestId.H_DRAW_LUCKY)]
        private void OnDrawLucky(RqDrawLucky rq)
        {
            Dictionary<string, string> row = mServer.Table("lucky_draw")[0];
            LuckyDrawPondInfo pond = LuckyDrawPonds().pondInfoList[0];
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (rq.times == 1 && pond.freeTimes > 0 && pond.nextFreeAt <= now)
            {
                pond.freeTimes--;
                pond.nextFreeAt = now + ulong.Parse(row["free_countdown"]);
            }
            else
            {
                string[] price = row["tempArr7"].Split(':');
                Pay((ItemType)int.Parse(price[0]), ulong.Parse(price[2]) * Math.Max(rq.times, 1));
            }
            RpLuckDrawRecords records = new RpLuckDrawRecords();
            for (uint i = 0; i < Math.Max(rq.times, 1); i++)
            {
                Reward reward = Drop(row["luckydraw_id"]);
                Credit(reward);
                records.rewards.Add(reward);
            }
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.LUCKY_DRAW_RECORDS, records);
            Send(ResponseId.LUCKY_DRAW_POND_LIST, mPlayer.luckyDrawPonds);
        }

        /// <summary>
        /// The player's lucky draw ponds, a row of lucky_draw each, sent with the login: each day
        /// gives its free draws (free_time_day) anew.
        /// </summary>
        [AtLogin]
        private RpLuckyDrawPondInfoList LuckyDrawPonds()
        {
            long today = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600);
            if (mPlayer.luckyDrawPonds == null || mPlayer.luckyDrawDay != today)
            {
                mPlayer.luckyDrawDay = today;
                mPlayer.luckyDrawPonds = new RpLuckyDrawPondInfoList();
                foreach (var row in mServer.Table("lucky_draw"))
                {
                    mPlayer.luckyDrawPonds.pondInfoList.Add(new LuckyDrawPondInfo { freeTimes = uint.Parse(row["free_time_day"]) });
                }
            }
            return mPlayer.luckyDrawPonds;
        }

        /// <summary>
        /// A draw from a drop list (item_droplist's row): one of its entries (type:name:quantity:
        /// weight), each as likely as its weight.
        /// </summary>
        private Reward Drop(string dropId)
        {
            List<string> drops = new List<string>(TableRow("item_droplist", "drop_id", dropId)["drop_contentArr"].Split(';'));
            return RewardOf(Weighted(drops, d => int.Parse(d.Split(':')[3])));
        }

        private Dictionary<string, string> TableRow(string table, string key, string value)
        {
            Dictionary<string, string> row = mServer.Table(table).Find(r => r[key] == value);
            if (row == null)
            {
                throw new Refusal(null, "no " + table + " " + value);
            }
            return row;
        }

        private ulong ShopPrice(string itemName, int quantity)
        {
            if (quantity <= 0)
            {
                throw new Refusal(null, "no quantity");
            }
            return ulong.Parse(TableRow("shop", "item_name", itemName)["off_price"]) * (ulong)quantity;
        }

        /// <summary>
        /// Takes the price from the player's gold or soul; refused where he has less.
        /// </summary>
        private void Pay(ItemType currency, ulong price)
        {
            if (currency == ItemType.ITEM_PLAYER_SOUL)
            {
                if ((ulong)mPlayer.player.soul < price)
                {
                    throw new Refusal(null, "not enough soul");
                }
                mPlayer.player.soul -= (long)price;
                return;
            }
            if (mPlayer.player.gold < price)
            {
                throw new Refusal(ErrorId.E_GOLD_NOT_SATISFIED, "not enough gold");
            }
            mPlayer.player.gold -= price;
        }

        private void AddItem(string name, int quantity)
        {
            PlayerItem owned = mPlayer.items.itemList.Find(i => i.name == name);
            if (owned == null)
            {
                mPlayer.items.itemList.Add(owned = new PlayerItem { name = name });
            }
            owned.quantity += quantity;
        }

        /// <summary>
        /// The effect of qty of the item: a resource item adds parameter_2 a piece of the resource
        /// parameter_1 names (ResourceType) to the city, or to the gold; a buff item starts the buff
        /// parameter_1 names, for the time its other parameter gives, or lengthens it; a general exp
        /// item adds parameter_2 a piece to the generals' shared exp; a skin item gives its castle
        /// skin; the rebuild item rebuilds the satellite city its arguments (RebuildSatelliteCityItemArgs)
        /// name as the type they give. Other items have no effect here and are refused.
        /// </summary>
        private void UseItem(Dictionary<string, string> item, uint qty, byte[] args)
        {
            switch (int.Parse(item["item_type"]))
            {
                case ITEM_TYPE_RESOURCE:
                    ulong amount = ulong.Parse(item["parameter_2"]) * qty;
                    switch ((ResourceType)int.Parse(item["parameter_1"]))
                    {
                        case ResourceType.RES_FOOD: mPlayer.city.food += amount; break;
                        case ResourceType.RES_WOOD: mPlayer.city.wood += amount; break;
                        case ResourceType.RES_SILVER: mPlayer.city.silver += amount; break;
                        default:
                            mPlayer.player.gold += amount;
                            Send(ResponseId.PLAYER, mPlayer.player);
                            return;
                    }
                    Send(ResponseId.CITY, mPlayer.city);
                    return;
                case ITEM_TYPE_BUFF:
                    string[] time = item["other_parameterArr"].Split(':');
                    long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    PlayerItemBuffInfo buff = mPlayer.itemBuffs.bufflists.Find(b => b.buffid == long.Parse(item["parameter_1"]));
                    if (buff == null || buff.startat + buff.duration <= now)
                    {
                        mPlayer.itemBuffs.bufflists.Remove(buff);
                        buff = new PlayerItemBuffInfo { buffid = long.Parse(item["parameter_1"]), startat = now, typ = int.Parse(time[0]) };
                        mPlayer.itemBuffs.bufflists.Add(buff);
                    }
                    buff.duration += long.Parse(time[1]) * qty;
                    Send(ResponseId.UPDATE_PLAYER_ITEM_BUFF_INFO, new RpPlayerItemBuffUpdate { buffinfo = buff });
                    return;
                case ITEM_TYPE_GENERAL_EXP:
                    mPlayer.player.shareExp += long.Parse(item["parameter_2"]) * qty;
                    Send(ResponseId.PLAYER, mPlayer.player);
                    return;
                case ITEM_TYPE_SKIN:
                    OwnCastleSkin(item, qty);
                    return;
                case ITEM_TYPE_REBUILD_SATELLITE_CITY:
                    RebuildSatelliteCity(Serializer.Deserialize<RebuildSatelliteCityItemArgs>(new System.IO.MemoryStream(args ?? new byte[0])));
                    return;
                default:
                    throw new Refusal(null, item["item_name"] + " has no use here");
            }
        }

        /// <summary>
        /// The player's mystery shop, made on his first look at it: every ware of mystery_shop,
        /// all the free refreshes of a day; a free refresh comes back each interval it has been
        /// left unused.
        /// </summary>
        private RpBlackMarketList BlackMarket()
        {
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            int freeTimes = int.Parse(Parameter("mystery_shop_free_refresh_times", "10"));
            ulong interval = ulong.Parse(Parameter("mystery_shop_free_refresh_interval", "21600"));
            if (mPlayer.blackMarket == null)
            {
                mPlayer.blackMarket = new RpBlackMarketList { freeTimes = freeTimes, lastRefreshTime = now };
                foreach (var row in mServer.Table("mystery_shop"))
                {
                    mPlayer.blackMarket.wares.Add(new ArenaShopRecord { id = int.Parse(row["ware_id"]) });
                }
            }
            RpBlackMarketList market = mPlayer.blackMarket;
            for (; now - market.lastRefreshTime >= interval; market.lastRefreshTime += interval)
            {
                market.freeTimes = Math.Min(freeTimes, market.freeTimes + 1);
            }
            return market;
        }

        /// <summary>
        /// A value of the parameter table, or the one the client also takes where it has none.
        /// </summary>
        private string Parameter(string name, string fallback)
        {
            Dictionary<string, string> row = mServer.Table("parameter").Find(r => r["parameter_name"] == name);
            return row != null ? row["parameter_value"] : fallback;
        }
    }

    /// <summary>
    /// The lucky draw's request as the Lua layer writes it: the draws asked for, one or ten.
    /// </summary>
    [ProtoContract]
    public class RqDrawLucky
    {
        [ProtoMember(1)]
        public RqData rqData;

        [ProtoMember(2)]
        public uint times;
    }
}
