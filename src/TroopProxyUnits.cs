using proto_structs;

/// <summary>
/// UNIT_LIST replaces the troops standing in the city and posts UnitListReceived.
/// </summary>
public partial class TroopProxy
{
    partial void RegisterUnitList(bool add)
    {
        if (add)
        {
            App.SocketMgr.AddListener(common.ResponseId.UNIT_LIST, OnRpUnitList);
        }
        else
        {
            App.SocketMgr.RmListener(common.ResponseId.UNIT_LIST, OnRpUnitList);
        }
    }

    void OnRpUnitList(object rp)
    {
        RpUnitList unitList = rp as RpUnitList;
        mAvailableTroops.Clear();
        foreach (Unit unit in unitList.units)
        {
            SetAvailable(GetTroopTypeByString(unit.unitType), (int)unit.unitLevel, unit.unitQty);
        }
        App.EventMgr.Post(EventId.UnitListReceived, unitList);
    }
}
