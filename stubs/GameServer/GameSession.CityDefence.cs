// Stand-in for the game server: the city's defence. Its most is its wall's wall_health
// (building_wall at the wall's level), the wall the battle view's city fights with; a city is whole
// till an attack on it is won, which takes from it the strikes of the winners left (each one his
// troop's txt_attack) and stops its recovery. Repaired, it recovers by its fortress level's
// city_defense_repair points an hour (step three to 40%, step two to 70%, step one above), as
// CityProxy reckons it. Brought to nothing, the city is destroyed: off the map (its tile 1000 on),
// with the debuff of where it stood and how often it fell while the last one ran
// (exile_punish_time hours, doubled each time up to exile_punish_time_limit, as BuffDataProxy
// reckons it); the rebuild puts it back there, whole.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The city's defence the client gets at the login: its most from its wall, all of it for a
        /// whole city.
        /// </summary>
        [AtLogin]
        private void CityDefence()
        {
            Defence(mPlayer);
        }

        private void Defence(PlayerState player)
        {
            Building wall = player.buildings.buildingList.Find(b => b.name == "wall");
            Dictionary<string, string> row = wall == null ? null : mServer.Table("building_wall").Find(r => r["wall_lv"] == wall.level.ToString());
            long most = row == null ? 0 : long.Parse(row["wall_health"]);
            if (player.city.curCityDefenceVal >= player.city.maxCityDefenceVal)
            {
                player.city.curCityDefenceVal = most;
            }
            player.city.maxCityDefenceVal = most;
        }

        /// <summary>
        /// The defence a recovery has brought the city to by now.
        /// </summary>
        private void Recover(PlayerState player, long now)
        {
            RpCity city = player.city;
            if (city.cityStatus != CityStatusType.CITYSTATUS_RECOVERING)
            {
                return;
            }
            Building fortress = player.buildings.buildingList.Find(b => b.name == "fortress");
            Dictionary<string, string> rates = TableRow("city_defense_repair", "fortress_level", fortress.level.ToString());
            double defence = city.curCityDefenceVal, seconds = now - city.recoverAt;
            foreach (var step in new[] { (0.4, "level_step_three_recovery"), (0.7, "level_step_two_recovery"), (1.0, "level_step_one_recovery") })
            {
                double rate = double.Parse(rates[step.Item2]) / 3600, upTo = city.maxCityDefenceVal * step.Item1;
                double used = defence < upTo ? Math.Min(seconds, (upTo - defence) / rate) : 0;
                defence += used * rate;
                seconds -= used;
            }
            city.curCityDefenceVal = (long)defence;
            city.recoverAt = now;
            city.cityStatus = city.curCityDefenceVal < city.maxCityDefenceVal ? city.cityStatus : CityStatusType.CITYSTATUS_NONE;
        }

        /// <summary>
        /// A city attacked: a won attack takes from its defence what the attackers left strike, and
        /// stops its recovery; the report shows its defence and what was taken. Brought to nothing,
        /// the city is destroyed. Its owner and the players on its map block see it.
        /// </summary>
        private void Besiege(PlayerState target, Battle battle, BattleReportContent content, long now)
        {
            RpCity city = target.city;
            uint blockId = MapBlockData.TileCoord2BlockId((int)city.x, (int)city.y);
            Defence(target);
            Recover(target, now);
            long strikes = 0;
            foreach (SimpleUnit unit in battle.result.winner_faction_id == 0 ? battle.result.attacker_remains : new List<SimpleUnit>())
            {
                UnitGroupInfo group = battle.attacker.groups.Find(g => g.pos == unit.pos);
                strikes += (long)unit.quantity * long.Parse(mServer.Table("troop_stats").Find(r => r["troop_name"] == group.unit_name && r["troop_level"] == group.unit_level.ToString())["txt_attack"]);
            }
            strikes = Math.Min(strikes, city.curCityDefenceVal);
            if (strikes > 0)
            {
                city.curCityDefenceVal -= strikes;
                city.cityStatus = CityStatusType.CITYSTATUS_NONE;
            }
            content.maxEndurance = (int)city.maxCityDefenceVal;
            content.currEndurance = (int)city.curCityDefenceVal;
            content.attackEndurance = (int)strikes;
            if (strikes > 0 && city.curCityDefenceVal == 0)
            {
                Destroy(target, now);
                mServer.Push(p => true, ResponseId.MAP_CITY_DESTORYED, new RpCityBroken { blockId = blockId, x = content.defender_x, y = content.defender_y, status = MapCityStatus.MAPCITY_DESTROYED });
            }
            mServer.Push(p => p == target, ResponseId.CITY, city);
            mServer.Push(p => true, ResponseId.MAP, MapBlock(blockId));
        }

        /// <summary>
        /// The city leaves the map, broken, with its debuff: where it stood, and one more fall
        /// than the debuff still running had.
        /// </summary>
        private void Destroy(PlayerState target, long now)
        {
            RpCityDestroyDebuff last = target.destroyDebuff;
            long falls = last != null && now < last.beginAt + ExileHours(last.overlying) * 3600 ? last.overlying + 1 : 1;
            target.destroyDebuff = new RpCityDestroyDebuff { beginAt = now, overlying = falls, exInfo = target.city.x + "," + target.city.y };
            target.city.x += 1000;
            target.city.y += 1000;
            target.city.cityStatus = CityStatusType.CITYSTATUS_BROKEN;
        }

        private long ExileHours(long falls)
        {
            return long.Parse(Parameter("exile_punish_time")) << (int)(Math.Min(falls, long.Parse(Parameter("exile_punish_time_limit"))) - 1);
        }

        /// <summary>
        /// A damaged city's recovery starts; one recovering already is refused.
        /// </summary>
        [Answers(RequestId.H_REPAIRE_CITY)]
        private void OnRepairCity(RqData rq)
        {
            if (mPlayer.city.curCityDefenceVal >= mPlayer.city.maxCityDefenceVal || mPlayer.city.cityStatus != CityStatusType.CITYSTATUS_NONE)
            {
                throw new Refusal(null, "the city is not damaged, or recovering already");
            }
            mPlayer.city.cityStatus = CityStatusType.CITYSTATUS_RECOVERING;
            mPlayer.city.recoverAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Send(ResponseId.CITY, mPlayer.city);
        }

        [Answers(RequestId.H_GET_CITY_DESTROY_DEBUFF)]
        private void OnCityDestroyDebuff(RqCityDestroyDebuff rq)
        {
            Send(ResponseId.CITY_DESTROY_DEBUFF, DestroyDebuff());
        }

        /// <summary>
        /// The destroyed city back where it stood, its defence whole.
        /// </summary>
        [Answers(RequestId.H_REBUILD_CITY)]
        private void OnRebuildCity(RqData rq)
        {
            string[] at = DestroyDebuff().exInfo.Split(',');
            mPlayer.city.x = uint.Parse(at[0]);
            mPlayer.city.y = uint.Parse(at[1]);
            mPlayer.city.cityStatus = CityStatusType.CITYSTATUS_NONE;
            mPlayer.city.curCityDefenceVal = mPlayer.city.maxCityDefenceVal;
            Send(ResponseId.CITY, mPlayer.city);
            SendBlock(mPlayer.city.x, mPlayer.city.y);
        }

        private RpCityDestroyDebuff DestroyDebuff()
        {
            if (mPlayer.city.cityStatus != CityStatusType.CITYSTATUS_BROKEN || mPlayer.destroyDebuff == null)
            {
                throw new Refusal(null, "the city is not destroyed");
            }
            return mPlayer.destroyDebuff;
        }
    }
}
