// Stand-in for the game server: what it keeps of a player for the equipment area: his pieces of
// equipment, each with the general it is on, its level and its lock, and his equipment fragments.
// A new player holds two helmets and a weapon of the lowest quality, none worn, and the fragments
// of a weapon of that quality.
using common;
using proto_structs;

namespace GameServer
{
    public partial class PlayerState
    {
        [Kept(ResponseId.EQUIPMENT_LIST)]
        public RpEquipmentList equipments = NewEquipments();
        [Kept(ResponseId.EQUIPMENT_FRAGMENT_LIST)]
        public RpEquipmentFragmentList equipmentFragments = new RpEquipmentFragmentList { fragmentList = { new EquipmentFragment { name = "equipment_1_3_fragment", quantity = 10 } } };

        private static RpEquipmentList NewEquipments()
        {
            RpEquipmentList list = new RpEquipmentList();
            list.equipmentList.Add(new Equipment { id = "equipment_1", position = EquipmentPostion.HELMET, quality = 1, level = 1 });
            list.equipmentList.Add(new Equipment { id = "equipment_2", position = EquipmentPostion.HELMET, quality = 1, level = 1 });
            list.equipmentList.Add(new Equipment { id = "equipment_3", position = EquipmentPostion.WEAPON, quality = 1, level = 1 });
            return list;
        }
    }
}
