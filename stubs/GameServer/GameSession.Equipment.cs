// Stand-in for the game server: the equipment area's answers. A piece is put on one of the
// player's generals (taking off the piece he wears in its place) or taken off; a smelt melts the
// pieces named into the target, a level for each, each for the silver of its quality
// (equipment_stats); a compose makes a piece of each fragment kind's
// equipment_stats number of fragments (equipment_exchange_fragment of the quality of the piece the
// kind makes, equipment_list_fragment), as many as there are fragments for.
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_POST_SWITCH_EQUIPMENT_STATE)]
        private void OnSwitchEquipmentState(RqSwitchEquipmentState rq)
        {
            Equipment piece = Piece(rq.eqid);
            if (rq.isWearing)
            {
                if (mPlayer.generals.generalList.Find(g => g.id == rq.gid) == null)
                {
                    throw new Refusal(null, "no general " + rq.gid);
                }
                foreach (Equipment worn in mPlayer.equipments.equipmentList)
                {
                    if (worn.equipedOn == rq.gid && worn.position == piece.position)
                    {
                        worn.equipedOn = string.Empty;
                    }
                }
            }
            piece.equipedOn = rq.isWearing ? rq.gid : string.Empty;
            Send(ResponseId.EQUIPMENT_LIST, mPlayer.equipments);
        }

        [Answers(RequestId.H_POST_SMELT_EQUIPMENT)]
        private void OnSmeltEquipment(RqSmeltEquipment rq)
        {
            Equipment target = Piece(rq.targetId);
            ulong silver = 0;
            foreach (string id in rq.materialIds)
            {
                Equipment material = Piece(id);
                if (material == target || material.isLock || !string.IsNullOrEmpty(material.equipedOn))
                {
                    throw new Refusal(null, "piece " + id + " cannot be melted");
                }
                silver += ulong.Parse(TableRow("equipment_stats", "equipment_quality", material.quality.ToString())["equipment_smelt_need_silver"]);
            }
            if (mPlayer.city.silver < silver)
            {
                throw new Refusal(null, "too little silver to melt " + rq.materialIds.Count + " pieces");
            }
            mPlayer.city.silver -= silver;
            mPlayer.equipments.equipmentList.RemoveAll(piece => rq.materialIds.Contains(piece.id));
            target.level += (uint)rq.materialIds.Count;
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.EQUIPMENT_LIST, mPlayer.equipments);
        }

        [Answers(RequestId.H_POST_COMPOSITE_EQUIPMENT_FRAGMENT)]
        private void OnCompositeEquipmentFragment(RqData rq)
        {
            int made = mPlayer.equipments.equipmentList.Count;
            foreach (EquipmentFragment fragment in mPlayer.equipmentFragments.fragmentList.ToArray())
            {
                var piece = TableRow("equipment_list", "equipment_name", TableRow("equipment_list_fragment", "equipment_fragment_name", fragment.name)["equipment_fragment_corresponding_equipment_name"]);
                int need = int.Parse(TableRow("equipment_stats", "equipment_quality", piece["equipment_quality"])["equipment_exchange_fragment"]);
                for (; fragment.quantity >= need; fragment.quantity -= need)
                {
                    mPlayer.equipments.equipmentList.Add(new Equipment { id = mServer.State.NextId(mPlayer.player.id + "_equipment"), quality = int.Parse(piece["equipment_quality"]),
                        position = (EquipmentPostion)int.Parse(piece["equipment_part"]), level = 1 });
                }
            }
            if (made == mPlayer.equipments.equipmentList.Count)
            {
                throw new Refusal(null, "too few fragments for any piece");
            }
            mPlayer.equipmentFragments.fragmentList.RemoveAll(fragment => fragment.quantity == 0);
            Send(ResponseId.EQUIPMENT_LIST, mPlayer.equipments);
            Send(ResponseId.EQUIPMENT_FRAGMENT_LIST, mPlayer.equipmentFragments);
        }

        private Equipment Piece(string id)
        {
            Equipment piece = mPlayer.equipments.equipmentList.Find(e => e.id == id);
            if (piece == null)
            {
                throw new Refusal(null, "no piece of equipment " + id);
            }
            return piece;
        }
    }
}
