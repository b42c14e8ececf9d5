/// <summary>
/// Connects the main dialog to game events. It calls Init when the dialog opens, UpdateTime on
/// every heartbeat, and the dialog's update handlers when player, building or camp taken-time data
/// arrives.
/// </summary>
public class CapitalWarMainMediator : Mediator<CapitalWarMainDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.HeartBeat, OnHeartBeatAction);
        AddListener(EventId.OnCapitalWarPlayerInfoReceived, View.OnCampWarPlayerInfoUpdate);
        AddListener(EventId.OnCapitalWarBuilingInfoReceived, View.OnCapitalWarBuildingInfoUpdate);
        AddListener(EventId.CampTakenTimeReceived, View.OnCapitalWarCampTakenTimeUpdate);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
    }

    private void OnHeartBeatAction(object param)
    {
        View.UpdateTime();
    }
}
