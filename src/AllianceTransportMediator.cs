using proto_structs;

/// <summary>
/// Opened with the member (RpPlayerInfo): shows the member, the city's place and the march's time
/// (CityProxy's path to it); OK sends the resources typed, none more than the city has, on a
/// transport march to that member and closes once the server agrees.
/// </summary>
public class AllianceTransportMediator : Mediator<AllianceTransportDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        RpPlayerInfo member = param as RpPlayerInfo;
        View.SetTexts(DI18n.T("dialog.alliance.transport.title"), DI18n.T("dialog.alliance.transport.desc"), DI18n.T("button.transport"));
        View.lblMember.text = member.playerName;
        View.lblCoord.text = "X:" + member.cityX + " Y:" + member.cityY;
        AddListener(EventId.AllianceTransportTimeEnd, time => View.lblTime.text = (string)time);
        App.ProxyMgr.CityProxy.getTransportTime(new Coord { x = member.cityX, y = member.cityY });
        View.hdlOk = () =>
        {
            RpCity city = App.ProxyMgr.CityProxy.city;
            RqTransportMarch rq = RequestVO.Create<RqTransportMarch>();
            rq.playerId = member.playerId;
            ulong.TryParse(View.inputFood.value, out ulong food);
            ulong.TryParse(View.inputWood.value, out ulong wood);
            ulong.TryParse(View.inputSilver.value, out ulong silver);
            rq.food = food;
            rq.wood = wood;
            rq.silver = silver;
            if (food + wood + silver == 0 || food > city.food || wood > city.wood || silver > city.silver)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("dialog.alliance.transport.resource_wrong"));
                return;
            }
            App.SocketMgr.SendProto(common.RequestId.H_PUT_TRANSPORT_MARCH, rq.rqData.seqNum, rq, true, () => View.CloseSelf());
        };
    }
}
