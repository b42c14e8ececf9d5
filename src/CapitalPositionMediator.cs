/*
 * Connects the position dialog to capital war data: it routes the leader list event to the view,
 * requests position info on register, and initializes the view on open.
 */
using proto_structs;
using UnityEngine;

public class CapitalPositionMediator :Mediator<CapitalPositionDialog>
{
	public CapitalPositionMediator()
	{

	}
	public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.OnCapitalLeaderListReceived,View.OnLeaderListReceived);
        App.ProxyMgr.CapitalWarProxy.RequestCapitalPositionInfo();
    }


    
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
    }
}
