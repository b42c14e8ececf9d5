// Stand-in for the game server: the player's energy. It spawns a point each stamina_recover_time
// seconds up to stamina_limit (lastEnergySpawnAt the last spawn; a new player's is full), and an
// attack on a PvE space takes its pve_configuration row's stamina_cost, as the squad dialog shows
// it and checks it before it sends the attack.
using System;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [AtLogin]
        private void SpawnEnergy()
        {
            RpPlayer player = mPlayer.player;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), every = long.Parse(Parameter("stamina_recover_time"));
            uint limit = uint.Parse(Parameter("stamina_limit"));
            long spawned = player.lastEnergySpawnAt == 0 ? limit : (now - player.lastEnergySpawnAt) / every;
            if (player.energy + spawned >= limit)
            {
                player.energy = Math.Max(player.energy, limit);
                player.lastEnergySpawnAt = now;
            }
            else
            {
                player.energy += (uint)spawned;
                player.lastEnergySpawnAt += spawned * every;
            }
        }

        /// <summary>
        /// The energy an attack on the tile costs: a PvE space's stamina_cost, which the player must
        /// have; none elsewhere.
        /// </summary>
        private uint AttackEnergy(uint x, uint y)
        {
            MapTileVO tile = MapTileVO.TileDecodeLocal(MapTile((int)x, (int)y), new Coord((int)x, (int)y));
            uint cost = tile.type == MapTileType.PVE ? uint.Parse(TableRow("pve_configuration", "tile_name", "pvetile" + tile.pveLevel)["stamina_cost"]) : 0;
            SpawnEnergy();
            if (mPlayer.player.energy < cost)
            {
                throw new Refusal(null, "not enough energy");
            }
            return cost;
        }

        private void SpendEnergy(uint cost)
        {
            if (cost > 0)
            {
                mPlayer.player.energy -= cost;
                Send(ResponseId.PLAYER, mPlayer.player);
            }
        }
    }
}
