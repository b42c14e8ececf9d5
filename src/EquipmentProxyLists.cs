using proto_structs;

public partial class EquipmentProxy
{
    partial void RegisterLists(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.EQUIPMENT_LIST, OnRpEquipmentList);
            App.SocketMgr.AddListener(common.ResponseId.EQUIPMENT_FRAGMENT_LIST, OnRpEquipmentFragmentList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.EQUIPMENT_LIST, OnRpEquipmentList);
            App.SocketMgr.RmListener(common.ResponseId.EQUIPMENT_FRAGMENT_LIST, OnRpEquipmentFragmentList);
        }
    }

    void OnRpEquipmentList(object rp)
    {
        RpEquipmentList list = rp as RpEquipmentList;
        mEquipments = list.equipmentList;
        mCacheData.Clear();
        App.EventMgr.Post(EventId.EquipmentListUpdated, list);
    }

    void OnRpEquipmentFragmentList(object rp)
    {
        RpEquipmentFragmentList list = rp as RpEquipmentFragmentList;
        mFragments.Clear();
        foreach (EquipmentFragment fragment in list.fragmentList)
        {
            mFragments[fragment.name] = fragment.quantity;
        }
        App.EventMgr.Post(EventId.EquipmentFragmentListUpdated, list);
    }
}
