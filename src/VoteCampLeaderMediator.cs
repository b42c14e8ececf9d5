/*
 * Connects the vote dialog to CampLeadershipProxy. Candidate list events go straight to the
 * dialog, and a vote click sends a vote request and shows a success toaster in its callback. The
 * open parameter, an int, picks the dialog type, which defaults to now when it is null.
 */
using UnityEngine;
using proto_structs;
public class VoteCampLeaderMediator : Mediator<VoteCampLeaderDialog>
{
    public VoteCampLeaderMediator()
    {
        
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.OnPirorLeaderSignListUpdate, View.OnPriorCandidateListReceived);
        AddListener(EventId.OnLeaderSignInfoUpdate, View.OnCandidateListReceive);
        
        View.vote_hander = OnBtnVoteClick;

    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        VoteDialogType type;

        if (param == null)
        {
            type = VoteDialogType.now;
        }
        else
        {
            type = (VoteDialogType)((int)param);
        }

        View.Init(type);
    }

    void OnBtnVoteClick(string id)
    {
        App.ProxyMgr.CampLeadershipProxy.RequestVoteCampLeader(id, ()=>
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.camp_election.vote_successfully"));
        });
    }
}
