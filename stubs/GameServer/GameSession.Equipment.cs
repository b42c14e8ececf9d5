// Stand-in for the game server: the equipment area's answers. A piece is put on one of the
// player's generals (taking off the piece he wears in its place) or taken off; a smelt melts the
// pieces named into the target, a level for each.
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
            foreach (string id in rq.materialIds)
            {
                Equipment material = Piece(id);
                if (material == target || material.isLock || !string.IsNullOrEmpty(material.equipedOn))
                {
                    throw new Refusal(null, "piece " + id + " cannot be melted");
                }
            }
            mPlayer.equipments.equipmentList.RemoveAll(piece => rq.materialIds.Contains(piece.id));
            target.level += (uint)rq.materialIds.Count;
            Send(ResponseId.EQUIPMENT_LIST, mPlayer.equipments);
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
