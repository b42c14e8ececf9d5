// Stand-in for the game server: the city's other answers. The auto building: its status, bought for
// the gold of the parameter auto_build_need_gold for auto_build_time seconds more, switched on and
// off (its time counting down only while on). The castle skins: one is owned by using its item (the
// skin of its parameter_1, for its skin row's last_time, 0 for good), and worn (0 the city's own
// look); the sundry option drops the skins whose time is over. A block the fortress has unlocked
// gets its building (level 0) on its first tap.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_AUTOBUILDING_STATUS)]
        private void OnAutoBuildingStatus(RqGetAutobuildingStatus rq)
        {
            Send(ResponseId.AUTOBUILDING_STATUS, AutoBuilding());
        }

        [Answers(RequestId.H_BUY_AUTOBUILDING)]
        private void OnBuyAutoBuilding(RqBuyAutobuilding rq)
        {
            RpAutobuildingStatus status = AutoBuilding();
            Pay(ItemType.ITEM_GOLD, ulong.Parse(Parameter("auto_build_need_gold", "0")));
            status.leftTime += int.Parse(Parameter("auto_build_time", "0"));
            SwitchAutoBuilding(status, true);
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.AUTOBUILDING_STATUS, status);
        }

        [Answers(RequestId.H_AUTOBUILDING)]
        private void OnAutoBuilding(RqAutobuilding rq)
        {
            RpAutobuildingStatus status = AutoBuilding();
            if (rq.enable && status.leftTime <= 0)
            {
                throw new Refusal(null, "no auto building time left");
            }
            SwitchAutoBuilding(status, rq.enable);
            Send(ResponseId.AUTOBUILDING_STATUS, status);
        }

        /// <summary>
        /// The player's auto building, off with no time where he never bought it; switched off
        /// once its time is over.
        /// </summary>
        private RpAutobuildingStatus AutoBuilding()
        {
            RpAutobuildingStatus status = mPlayer.autoBuilding = mPlayer.autoBuilding ?? new RpAutobuildingStatus();
            SwitchAutoBuilding(status, status.enabled);
            return status;
        }

        /// <summary>
        /// Switched on, the time left counts down from now; switched off, the time left stays.
        /// </summary>
        private static void SwitchAutoBuilding(RpAutobuildingStatus status, bool enable)
        {
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (status.enabled)
            {
                status.leftTime = Math.Max(0, status.enabledTime + status.leftTime - now);
            }
            status.enabled = enable && status.leftTime > 0;
            status.enabledTime = now;
        }

        [Answers(RequestId.H_CHANGE_CASTLE_SKIN)]
        private void OnChangeCastleSkin(RqChangeCastleSkin rq)
        {
            RpCastleSkinList skins = CastleSkins();
            if (rq.skinId != 0 && !skins.list.list.Exists(s => s.skinId == rq.skinId))
            {
                throw new Refusal(null, "no castle skin " + rq.skinId);
            }
            skins.list.chosen = rq.skinId;
            Send(ResponseId.CASLE_SKIN, skins);
        }

        /// <summary>
        /// The skins owned, those whose time is over dropped (and no more worn).
        /// </summary>
        private RpCastleSkinList CastleSkins()
        {
            RpCastleSkinList skins = mPlayer.castleSkins = mPlayer.castleSkins ?? new RpCastleSkinList { list = new CastleSkinList() };
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            skins.list.list.RemoveAll(s => s.EndTime > 0 && s.EndTime <= now);
            if (!skins.list.list.Exists(s => s.skinId == skins.list.chosen))
            {
                skins.list.chosen = 0;
            }
            return skins;
        }

        /// <summary>
        /// A skin item used: its skin owned (worn), for its skin row's last_time a piece more.
        /// </summary>
        private void OwnCastleSkin(Dictionary<string, string> item, uint qty)
        {
            RpCastleSkinList skins = CastleSkins();
            Dictionary<string, string> row = TableRow("skin", "skin_id", item["parameter_1"]);
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), time = long.Parse(row["last_time"]) * qty;
            CastleSkin skin = skins.list.list.Find(s => s.skinId == long.Parse(row["skin_id"]));
            if (skin == null)
            {
                skins.list.list.Add(skin = new CastleSkin { skinId = long.Parse(row["skin_id"]), BeginTime = now, EndTime = time > 0 ? now : 0 });
            }
            if (skin.EndTime > 0)
            {
                skin.EndTime = time > 0 ? skin.EndTime + time : 0;
            }
            skins.list.chosen = skin.skinId;
            Send(ResponseId.CASLE_SKIN, skins);
        }

        /// <summary>
        /// The client's word that a skin's time or the exile debuff is over, both sent as option 0
        /// (CityProxy): the skins whose time is over go. The debuff stays, its time read where it
        /// counts (the next fall), its place kept for the rebuild.
        /// </summary>
        [Answers(RequestId.H_SUNDRY_OPTION)]
        private void OnSundryOption(RqSundryOption rq)
        {
            Send(ResponseId.CASLE_SKIN, CastleSkins());
        }

        [Answers(RequestId.H_PUT_BULIDING_UNLOCK)]
        private void OnBuildingUnlock(RqBuildingUnlock rq)
        {
            Dictionary<string, string> block = TableRow("city_block", "block", rq.slotId.ToString());
            Building fortress = mPlayer.buildings.buildingList.Find(b => b.name == "fortress");
            if (mPlayer.buildings.buildingList.Exists(b => b.slot == rq.slotId) || fortress == null || fortress.level < uint.Parse(block["fortress_unlock_level"]))
            {
                throw new Refusal(null, "block " + rq.slotId + " is built or locked");
            }
            mPlayer.buildings.buildingList.Add(new Building { id = mServer.State.NextId("building"), name = block["building"].Split(';')[0], slot = rq.slotId });
            Send(ResponseId.BUILDING_LIST, mPlayer.buildings);
        }
    }
}
