using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with the stronghold's coordinate: offers the troops the player has outside teams (one
/// row a kind and level) and counts the total picked; OK closes.
/// </summary>
public class AllianceTransportSoldierMediator : Mediator<AllianceTransporSoldierDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        Coord target = (Coord)param;
        View.SetTexts(DI18n.T("dialog.transport_soldier.title"), "X:" + target.x + " Y:" + target.y, DI18n.T("button.confirm"));
        var troops = new List<TroopVO>();
        foreach (var byType in App.ProxyMgr.TroopProxy.AvailableTroops)
        {
            foreach (var byLevel in byType.Value)
            {
                TroopVO vo = new TroopVO();
                vo.troopType = byType.Key;
                vo.troopName = byType.Key.ToString().ToLower();
                vo.troopLevel = byLevel.Key;
                vo.ownCount = byLevel.Value;
                troops.Add(vo);
            }
        }
        View.SetTroops(troops);
        View.hdlOk = () => View.CloseSelf();
    }
}
