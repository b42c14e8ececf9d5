using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened from the event menu with (view id, the camp's BuildingInfoDisplayVO, ...): trains the
/// camp's troop at the level asked (param) or the highest it may, in the quantity picked; train
/// and instant train send the training request. A new troop list refreshes what the player owns.
/// </summary>
public class TroopTrainingMediator : Mediator<TroopTrainingView>
{
    private string _type;
    private int _level;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        BuildingInfoDisplayVO vo = args != null && args.Length > 1 ? args[1] as BuildingInfoDisplayVO : null;
        _type = TroopProxy.GetTroopType(vo != null ? vo.name : "infantrycamp");
        _level = vo != null && vo.param > 0 ? vo.param : 1;
        View.Init();
        View.hdlTrain = () => SendTraining(common.RequestId.H_TRAIN_UNIT);
        View.hdlInstantTrain = () => SendTraining(common.RequestId.H_INSTANCE_TRAIN_UNIT);
        AddListener(EventId.UnitListReceived, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        ulong own = 0;
        Dictionary<int, ulong> levels;
        if (App.ProxyMgr.TroopProxy.AvailableTroops.TryGetValue(TroopProxy.GetTroopTypeByString(_type), out levels))
        {
            levels.TryGetValue(_level, out own);
        }
        View.SetData(App.ProxyMgr.TroopProxy.GetDi18nTroopName(_type, _level), _level, own);
    }

    void SendTraining(common.RequestId requestId)
    {
        RqTraining rq = RequestVO.Create<RqTraining>();
        rq.type = _type;
        rq.level = _level;
        rq.quantity = View.Quantity;
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        App.SocketMgr.SendProto(requestId, rq.rqData.seqNum, rq, true);
    }
}
