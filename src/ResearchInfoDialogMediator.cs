/*
 * GetState sorts the job queue into three cases, checked in order: a research job for this
 * research, any other research job, or none. The first render and every Refresh pass that state to
 * the view. The research and instant buttons send the same RqResearch under different request ids
 * and close the dialog in the send callback, while the speed-up and free buttons share one job
 * lookup.
 */
using System;
using proto_structs;

/// <summary>
/// Opened with a ResearchGraphVO. Shows the research's next level; research and instant research
/// send the upgrade request for it, speed up opens the instant finish dialog of its running job.
/// New research data, or a research job added or gone, refreshes it.
/// </summary>
public class ResearchInfoDialogMediator : Mediator<ResearchInfoDialog>
{
    private ResearchGraphVO _vo;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // The param must be a ResearchGraphVO, since _vo is used without a null check from here
        // on.
        _vo = param as ResearchGraphVO;
        View.SetData(_vo, GetState());

        UIEventListener.Get(View.buttonResearch.gameObject).onClick = go => SendUpgrade(common.RequestId.H_UPGRADE_RESEARCH);
        // Only a next level whose research_param is "silver" registers the FTEMask trigger on the
        // research button.
        if (_vo.nextLevelGDS != null && _vo.nextLevelGDS.research_param == "silver")
        {
            FTEMask.AddTrigger(FTETriggerDefine.StartResearchSilverProduceButton, View.buttonResearch.gameObject);
        }
        UIEventListener.Get(View.buttonInstant.gameObject).onClick = go => SendUpgrade(common.RequestId.H_INSTANCE_UPGRADE_RESEARCH);
        UIEventListener.Get(View.buttonSpeedUp.gameObject).onClick = go => OpenSpeedUp();
        UIEventListener.Get(View.buttonFree.gameObject).onClick = go => OpenSpeedUp();

        AddListener(EventId.ResearchDataReceived, param1 => Refresh());
        AddListener(EventId.OneJobAdded, param1 => Refresh());
        AddListener(EventId.OneJobRemoving, param1 => Refresh());
    }

    JobVO GetJob()
    {
        foreach (var li in App.ProxyMgr.JobProxy.Jobs)
        {
            if (li.Value.Type == JobVO.JobType.Research && li.Value.GetResearchName() == _vo.name)
            {
                return li.Value;
            }
        }
        return null;
    }

    ResearchInfoDialog.ResearchJobState GetState()
    {
        if (GetJob() != null)
        {
            return ResearchInfoDialog.ResearchJobState.MyselfUpgrading;
        }
        foreach (var li in App.ProxyMgr.JobProxy.Jobs)
        {
            if (li.Value.Type == JobVO.JobType.Research)
            {
                return ResearchInfoDialog.ResearchJobState.OtherUpgrading;
            }
        }
        return ResearchInfoDialog.ResearchJobState.None;
    }

    void Refresh()
    {
        // The level is read again from ResearchProxy instead of _vo, so a finished upgrade moves
        // the dialog to the following level; past the last level no row exists and null is passed.
        int next = App.ProxyMgr.ResearchProxy.GetResearchLevel(_vo.name) + 1;
        GDSKit.research gds = GDSKit.research.HasInstance(_vo.name, next) ? GDSKit.research.GetInstance(_vo.name, next) : null;
        View.Refresh(gds, GetState());
    }

    void SendUpgrade(common.RequestId requestId)
    {
        RqResearch rq = RequestVO.Create<RqResearch>();
        rq.name = _vo.name;
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        App.SocketMgr.SendProto(requestId, rq.rqData.seqNum, rq, true, () => View.CloseSelf());
    }

    void OpenSpeedUp()
    {
        JobVO job = GetJob();
        // With no running job for this research, the buttons do nothing.
        if (job != null)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish, new Tupple<string, Action>(job.JobID, null));
        }
    }
}
