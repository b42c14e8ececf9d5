/*
 * Requests the recruit summary of the alliance whose id is passed at open, converted with
 * ToString, and shows the reply in the dialog. The listener is registered once, at registration.
 */
using UnityEngine;

public class AllianceShareShowMediator:Mediator<AllianceShareShowDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.AllianceRecruitInfoReceived, OnAllianceInfoReceived);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        App.ProxyMgr.AllianceProxy.RequestAllianceRecruitInfo(param.ToString());
    }

    void OnAllianceInfoReceived(object param)
    {
        var rp = param as proto_structs.RpAllianceSummaryInfo;
        View.ShowAllianceInfo(rp);
    }
}
