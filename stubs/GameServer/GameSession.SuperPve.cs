// Stand-in for the game server: PvE raids besides the march's battle: a super PvE space's attacks,
// bought and spent, and the sweep of a PvE or super PvE space of a level already won. A player has
// the attacks in all his VIP level gives (attack_super_pve_total_times; at VIP 0
// vip0_player_attack_super_pve_times, else 8, as VIPProxy reads them) and one on each super PvE
// level; an attack or a sweep of a super space spends one of each. More on a level are bought one at
// a time, the n-th for the gold of buy_attack_super_pve_times row n. A sweep takes a sweep ticket,
// its battle won at once without a march, and a PvE space's its energy as its attack does.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [AtLogin]
        private void SuperPveTimes()
        {
            if (mPlayer.superPveLeft != null)
            {
                return;
            }
            Dictionary<string, string> vip = VipRow();
            mPlayer.superPveLeft = new RpLeftSuperPveAttackTimes { dayLeft = int.Parse(vip == null || vip["vip_level"] == "0"
                ? Parameter("vip0_player_attack_super_pve_times", "8") : vip["attack_super_pve_total_times"]) };
            mPlayer.superPveBought = new RpBoughtSuperPveTimes();
            foreach (Dictionary<string, string> row in mServer.Table("super_pve_configuration"))
            {
                int level = int.Parse(row["tile_name"].Substring("super_pvetile".Length));
                mPlayer.superPveLeft.list.Add(new SuperPveTime { lv = level, times = 1 });
                mPlayer.superPveBought.list.Add(new SuperPveTime { lv = level, times = 0 });
            }
        }

        [Answers(RequestId.H_GET_SUPER_PVE_LEFT_ATK_TIMES)]
        private void OnSuperPveLeftTimes(RqData rq)
        {
            Send(ResponseId.SUPER_PVE_LEFT_ATK_TIMES, mPlayer.superPveLeft);
        }

        [Answers(RequestId.H_BUY_SUPER_PVE_TIMES)]
        private void OnBuySuperPveTimes(RqBuySuperPveTimes rq)
        {
            SuperPveTime left = mPlayer.superPveLeft.list.Find(t => t.lv == rq.lv), bought = mPlayer.superPveBought.list.Find(t => t.lv == rq.lv);
            ulong price = 0;
            for (int i = 1; left != null && i <= rq.qty; i++)
            {
                Dictionary<string, string> row = mServer.Table("buy_attack_super_pve_times").Find(r => r["buy_attack_super_pve_times_id"] == (bought.times + i).ToString());
                if (row == null)
                {
                    throw new Refusal(null, "no more attacks to buy on level " + rq.lv);
                }
                price += ulong.Parse(row["need_gold"]);
            }
            if (price == 0)
            {
                throw new Refusal(null, "nothing to buy");
            }
            Pay(ItemType.ITEM_GOLD, price);
            bought.times += rq.qty;
            left.times += rq.qty;
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.SUPER_PVE_BOUGHT_ATK_TIMES, mPlayer.superPveBought);
            Send(ResponseId.SUPER_PVE_LEFT_ATK_TIMES, mPlayer.superPveLeft);
        }

        /// <summary>
        /// A raid on a PvE or super PvE space: its monsters, the formation its raids so far pick (as
        /// the squad dialog shows them); a super space's attacks spent.
        /// </summary>
        private TroopInfo Raid(PlayerState player, MapTileVO tile, uint x, uint y)
        {
            RaidRecord raid = player.raids.recList.Find(r => r.x == x && r.y == y);
            string kind = tile.type == MapTileType.SuperPVE ? "super_pve" : "pve", team = ((raid == null ? 0 : raid.raidTimes) % 3 + 1).ToString();
            Dictionary<string, string> row = mServer.Table(kind + "_unitformation").Find(r => r["tile_name"] == kind + "tile" + tile.pveLevel
                && r["tile_level"] == tile.pveLevel.ToString() && r["team_index"] == team);
            TroopInfo monsters = new TroopInfo();
            monsters.groups.AddRange(Monsters(row["squad"], row["col4"]));
            if (tile.type == MapTileType.SuperPVE)
            {
                SuperPveTime left = player.superPveLeft.list.Find(t => t.lv == tile.pveLevel);
                left.times = Math.Max(0, left.times - 1);
                player.superPveLeft.dayLeft = Math.Max(0, player.superPveLeft.dayLeft - 1);
                mServer.Push(p => p == player, ResponseId.SUPER_PVE_LEFT_ATK_TIMES, player.superPveLeft);
            }
            return monsters;
        }

        /// <summary>
        /// The sweep MarchProxy.RequestSweep sends: a super PvE space's or a PvE space's, as its
        /// tile is.
        /// </summary>
        [Answers(RequestId.H_GET_SWEEP_MONSTER_INFO, RequestId.H_GET_PVE_SUPER_MONSTER_INFO)]
        private void OnSweepMonster(RqSweepMonster rq)
        {
            MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile((int)rq.toX, (int)rq.toY), new Coord((int)rq.toX, (int)rq.toY));
            bool super = tile.type == MapTileType.SuperPVE;
            PveType kind = super ? PveType.SUPER_PVE : PveType.COMMON_PVE;
            if ((!super && tile.type != MapTileType.PVE) || !mPlayer.raids.recList.Exists(r => r.type == kind && r.level >= tile.pveLevel))
            {
                throw new Refusal(null, "no space of a level won at " + rq.toX + "," + rq.toY);
            }
            uint energy = AttackEnergy(rq.toX, rq.toY);
            PlayerItem ticket = mPlayer.items.itemList.Find(i => i.name == "sweep_ticket");
            if (ticket == null || (super && (mPlayer.superPveLeft.dayLeft == 0 || mPlayer.superPveLeft.list.Find(t => t.lv == tile.pveLevel).times == 0)))
            {
                throw new Refusal(null, "no sweep ticket or no attack left");
            }
            if (--ticket.quantity == 0)
            {
                mPlayer.items.itemList.Remove(ticket);
            }
            Battle battle = new Battle { id = mServer.State.NextId("battle"), type = BattleType.BATTLE_TYPE_PRIVATE_RAID, status = BattleStatus.BATTLE_STATUS_CLOSED, lastTurn = true,
                createdAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), x = rq.toX, y = rq.toY, attacker = new TroopInfo { player_id = mPlayer.player.id }, attacker_name = mPlayer.player.name,
                defender = Raid(mPlayer, tile, rq.toX, rq.toY), defender_name = string.Empty, defender_camp = (uint)CampType.CAMP_TYPE_NEUTRAL,
                result = new BattleResultInfo { winner_faction_id = 0, battleStatics = new BattleStatics() } };
            SpendEnergy(energy);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            Send(ResponseId.SWEEP_MONSTER_RESULT, new RpSweepMonsterResult { battle = battle });
        }
    }
}
