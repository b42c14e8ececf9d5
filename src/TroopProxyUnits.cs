using proto_structs;

/// <summary>
/// UNIT_LIST replaces the troops standing in the city (one Unit a troop type, with the count at
/// each level) and posts UnitListReceived.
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
        SetAvailable(TroopType.Infantry, unitList.infantry);
        SetAvailable(TroopType.PikeMan, unitList.pikeman);
        SetAvailable(TroopType.Archer, unitList.archer);
        SetAvailable(TroopType.Cavalry, unitList.cavalry);
        App.EventMgr.Post(EventId.UnitListReceived, unitList);
    }

    private void SetAvailable(TroopType type, Unit unit)
    {
        if (unit == null)
        {
            return;
        }
        foreach (LevelInfo level in unit.LevelList)
        {
            SetAvailable(type, level.Level, level.count);
        }
    }
}
