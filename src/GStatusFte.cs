/*
 * Drives first-time entry for a new account through a chain of sub-states tracked in mCurStatus.
 * The chain goes from start to connecting to the game server, requesting a random key, registering
 * the device and creating the user, then switches the manager to Playing. Each step is started in
 * EnterStatus and advanced by an event handler that uses AssertStatus to check that the reply
 * matches the current sub-state. A failed connect or a lost connection in any sub-state after
 * Start restarts the app. The device-registration reply is a socket listener, added and removed
 * separately from the routed events.
 */
using System;
using EventKit;
using proto_structs;

public class GStatusFte : GStatus
{
    public override GStatusId StatusId { get { return GStatusId.Fte; } }
    
    private enum FteStatusId
    {
        Start,
        
        ConnectServer,
        ConnectServerError,
        ConnectLost,
        
        RequestRandomKey,

        SendDevice,
        
        CreateUser,
    }
    
    private FteStatusId mCurStatus;

    public override void OnInit()
    {
        AddListener(EventId.FteBeginConnectServer, OnFteBeginConnectServer);
        AddListener(EventId.ConnectSuccess, OnSocketConnectSuccess);
        AddListener(EventId.ConnectFailed, OnConnectFailed);
        AddListener(EventId.ConnectionLost, OnConnectLost);

        AddListener(EventId.OnRandomKeyReceive, OnRandomKeyReceived);
        AddListener(EventId.OnRandomKeyTimeOut, OnRandomKeyTimeOut);

        AddListener(EventId.LoginComplete, OnCreateSuccess);

        // This listener lives on App.SocketMgr, not the router, so ClearListener does not remove
        // it and OnDestroy has to.
        App.SocketMgr.AddListener(common.ResponseId.DEVICE_REG, OnRpDeviceReg);
    }

    public override void OnDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.DEVICE_REG, OnRpDeviceReg);
    }

    public override void OnEnter(GStatusId lastStatusId, object param = null)
    {
        // Start only calls FTEStart; the next step waits for the FteBeginConnectServer event.
        EnterStatus(FteStatusId.Start);
    }

    private void EnterStatus(FteStatusId statusId, object param = null)
    {
        mCurStatus = statusId;

        switch (mCurStatus)
        {
            case FteStatusId.Start:
                FTEUtils.FTEStart(App.ProxyMgr.LoginProxy.CurrentCreatingRealmId);                
                break;
            case FteStatusId.ConnectServer:
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteConnectServer,true,null);
                    // The connect result comes back as ConnectSuccess or ConnectFailed, handled
                    // below.
                    App.SocketMgr.Connect(App.ProxyMgr.ApplicationProxy.ServerIp, App.ProxyMgr.ApplicationProxy.ServerPort);
                    break;
            case FteStatusId.ConnectServerError:
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteConnectServerError,true,null);
                App.Restart(LoadingLogProxy.RestartReason.ConnectServerError);
                break;
            case FteStatusId.RequestRandomKey:
                    // The three log steps are passed for the proxy to use; a reply arrives as the
                    // OnRandomKeyReceive event.
                    App.ProxyMgr.LoginProxy.RequestClientRandomKey(LoadingLogProxy.LoginLogStep.FteRequestRandomKey,LoadingLogProxy.LoginLogStep.FteRandomKeyReturn,LoadingLogProxy.LoginLogStep.FteRandomKeyOK);
                break;
            case FteStatusId.SendDevice:
				App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteSendDevice,true,null);
				// The callback only logs a timeout; the step advances when the DEVICE_REG reply
				// reaches OnRpDeviceReg.
				App.ProxyMgr.LoginProxy.SendDevice(() => {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteSendDeviceTimeOut,true,null);
                });
                break;
            case FteStatusId.CreateUser:
                    string mobileID = App.ProxyMgr.ApplicationProxy.mobileId;
                    uint realmID = App.ProxyMgr.LoginProxy.CurrentCreatingRealmId;
                    // The camp chosen earlier is looked up by mobile id and realm, then cast to
                    // CampType for the create request.
                    int campType = ChooseCampMediator.GetCurrentSelectedCamp(mobileID, realmID);
					App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteCreaterUser,true,null);
					// The first callback logs completion and the second logs a timeout; the switch
					// to Playing happens on the LoginComplete event.
					App.ProxyMgr.LoginProxy.SendRequestCreate((CampType)campType,
                                                           realmID,
															() => { 
							App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteCreateComplete,true,null);
						},
                                                           () => {
                            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteCreaterUserTimeOut,true,null);
						},
														   Convert.ToUInt64(ChooseCampMediator.GetRandomChooseFlag (mobileID,FTEUtils.realmId))
														   );
                    break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// validCB runs only in the expected sub-state; otherwise the mismatch is logged.
    /// </summary>
    private void AssertStatus(FteStatusId status, Action validCB, Action<string> errorKey = null)
    {
        if (mCurStatus == status)
        {
            validCB.Invoke();
        }
        else
        {
            string faildKey = string.Empty;
            if (errorKey != null)
            {
                errorKey(faildKey);
            }

            DebugLogger.LogError("When " + status.ToString() + "  receive " + faildKey, DebuggerType.Common);
        }
    }

	private void OnRandomKeyReceived(object rp)
	{
       AssertStatus(FteStatusId.RequestRandomKey,
           () =>
           {
               EnterStatus(FteStatusId.SendDevice);
           },
           obj => obj = "RandomKey");
	}

	/// <summary>
	/// Only logs; no retry or transition happens here.
	/// </summary>
	private void OnRandomKeyTimeOut(object rp)
	{   
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteRandomKeyTimeOut,true,null);
	}
	
    #region events
    
    private void OnFteBeginConnectServer(object param)
    {
        EnterStatus(FteStatusId.ConnectServer);
    }

    private void OnSocketConnectSuccess(object param)
    {
        AssertStatus(FteStatusId.ConnectServer,
            () =>
            {
                EnterStatus(FteStatusId.RequestRandomKey);
            },
            obj => obj = " connect server success");
    }

    private void OnConnectFailed(object param)
    {
        AssertStatus(FteStatusId.ConnectServer,
            () =>
            {
                    EnterStatus(FteStatusId.ConnectServerError);
                    
            },
            obj => obj = " connect server failed");
    }

    private void OnConnectLost(object param)
    {
        // A lost connection in Start is ignored entirely; in any later sub-state, the reason and
        // text from the event payload are logged.
        if (mCurStatus != FteStatusId.Start)
        {
            Tupple<SocketReason, string> sr = param as Tupple<SocketReason, string>;
			App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteConnectLost,true,sr.Item1+"_"+sr.Item2);
        }
        switch (mCurStatus)
        {
            case FteStatusId.Start:
                break;
            
            case FteStatusId.ConnectServer:
            case FteStatusId.ConnectServerError:
            case FteStatusId.ConnectLost:
            case FteStatusId.RequestRandomKey:
            case FteStatusId.SendDevice:
            case FteStatusId.CreateUser:
                // Every sub-state after Start restarts with the ConnectLost reason.
                App.Restart(LoadingLogProxy.RestartReason.ConnectLost);
                break;
        }
    }

    private void OnCreateSuccess(object rp)
    {
        AssertStatus(FteStatusId.CreateUser,
            () =>
            {
                mStatusMgr.EnterStatus(GStatusId.Playing, null);
            },
            obj => obj = " create success");
    }

	private void OnRpDeviceReg(object rp)
	{
        // Logged on every reply, even when the sub-state check below rejects it.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.FteDeviceReg,true,null);
    	AssertStatus(FteStatusId.SendDevice,
    	    () =>
    	    {
    	        RpDeviceReg deviceReg = rp as RpDeviceReg;
    	        // A payload of another type leaves the stage in SendDevice with nothing seeded.
    	        if (deviceReg != null)
    	        {
    	            // Login data is seeded from the reply before the create request is sent.
    	            App.ProxyMgr.LoginProxy.SeedLoginData(deviceReg);
    	            EnterStatus(FteStatusId.CreateUser);
    	        }
    	    },
    	    obj => obj = " receive device reg");
	}

    #endregion
}
