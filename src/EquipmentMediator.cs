/// <summary>
/// Opened with (where from, general id, equipment id): the smithy opens the equipment list, a
/// general opens smelting of its piece. New equipment or fragment lists, and the lucky stones
/// counted, refresh the dialog.
/// </summary>
public class EquipmentMediator : Mediator<EquipmentDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var p = (Tupple<EquipmentDialog.SourceType, string, string>)param;
        View.Init();
        View.SetSourceGeneralId(p.Item2);
        View.SetSource(p.Item1);
        View.SetEquipmentListData(p.Item3);
        View.SetFragmentListData();
        AddListener(EventId.EquipmentListUpdated, param1 => View.SetEquipmentListData());
        AddListener(EventId.EquipmentFragmentListUpdated, param1 => View.SetFragmentListData());
        AddListener(EventId.EquipmentLuckyStoneCountUpdated, param1 => View.SetLuckyStoneCount((int)param1));
    }

    public override void OnRemove()
    {
        base.OnRemove();
        View.Dispose();
    }
}
