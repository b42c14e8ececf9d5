/*
 * Runs the in-game state together with its own reconnect sub-state machine. The socket and event
 * handlers registered in OnInit drive EnterStatus through the reconnect steps. A lost connection
 * closes dialogs and reconnects. A successful connect requests a random key, and the key reply
 * sends the device. The device-registration reply seeds login data and sends a re-login. The
 * re-login result either returns to Playing or shows a restart prompt. AssertStatus guards the
 * replies that must arrive in one particular sub-state. Such a reply is acted on only when
 * mCurStatus matches, and is only logged otherwise.
 */
using System;
using UnityEngine;

using proto_structs;

public class GStatusPlaying : GStatus
{
    private enum PlayStatusId
    {
        Playing,                // 游戏中
        ConnectServer,          // 连接服务器
        ConnectServerError,     // 连接服务器失败
        ConnectLost,            // 連接丟失

        RequestRandomKey,       // 请求随机数
        SendDevice,             // 发送device
        UserLogin,              // 向服务器发送user_login
        LoginError,             // 登錄服務器失敗
    }


    private PlayStatusId mCurStatus;

    public override GStatusId StatusId
    {
        get { return GStatusId.Playing; }
    }

    public override void OnInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.DEVICE_REG, OnRpDeviceReg);
        // LOGIN_COMPLETE only hides the loading screen that entering ConnectLost shows.
        App.SocketMgr.AddListener(common.ResponseId.LOGIN_COMPLETE, obj =>
        {
            App.GUIMgr.ShowScreenLoading(false);
        });

        AddListener(EventId.OnServerReconnect, OnServerReconnect);
        AddListener(EventId.ConnectFailed, OnConnectFailed);
        AddListener(EventId.ConnectionLost, OnConnectLost);
        AddListener(EventId.ConnectSuccess, OnConnectSuccess);
        AddListener(EventId.ReloginSuccess, OnReloginSuccess);
        AddListener(EventId.ReloginFailed, OnReloginFailed);
        AddListener(EventId.OnRandomKeyReceive, OnRandomKeyReceived);
        AddListener(EventId.OnRandomKeyTimeOut, OnRandomKeyTimeOut);
    }

    public override void OnDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.DEVICE_REG, OnRpDeviceReg);
    }

    public override void OnEnter(GStatusId lastStatusId, object param = null)
    {
        // Always starts in Playing, whatever the previous state or param.
        EnterStatus(PlayStatusId.Playing);
    }


    void EnterStatus(PlayStatusId statusId)
    {
        mCurStatus = statusId;
        switch (mCurStatus)
        {
            case PlayStatusId.Playing:
                break;


            // 连接服务器
            case PlayStatusId.ConnectServer:
                // Only OnReloginSuccess sets this back to false. The error paths leave it true.
                AppEnv.Reconnecting = true;
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ReLoginConnectServer);
                // The result arrives later as a ConnectSuccess or ConnectFailed event.
                App.SocketMgr.Connect(App.ProxyMgr.ApplicationProxy.ServerIp, App.ProxyMgr.ApplicationProxy.ServerPort);
                break;

            // 连接服务器失败
            case PlayStatusId.ConnectServerError:
                // Both error sub-states end in the same restart prompt. Only the restart reason
                // passed differs.
                App.ShowRestartConfirm(DI18n.T("popup.poor_connection"), LoadingLogProxy.RestartReason.ConnectServerError);
                break;

            case PlayStatusId.LoginError:
                App.ShowRestartConfirm(DI18n.T("popup.poor_connection"), LoadingLogProxy.RestartReason.LoginError);
                break;

            // 連接丟失
            case PlayStatusId.ConnectLost:
                App.GUIMgr.ShowScreenLoading(true);
                // During FTE or realm choosing, dialogs stay open. Otherwise FTEMask, if present,
                // is told to interrupt its UI event before every dialog closes.
                if (!AppEnv.IsFTE && !AppEnv.ChoosingRealm)
                {
                    if (SingleInstanceComponent<FTEMask>.Get())
                    {
                        SingleInstanceComponent<FTEMask>.Get().interruptUIEvent = true;
                    }

                    App.GUIMgr.CloseAllDialogs();
                }
                // Recurses straight into ConnectServer, so mCurStatus ends as ConnectServer rather
                // than ConnectLost.
                EnterStatus(PlayStatusId.ConnectServer);
                break;

                
            // 请求随机数
            case PlayStatusId.RequestRandomKey:
                // The three log steps are handed over for the request, its return and its success.
                // The reply comes back as OnRandomKeyReceived or OnRandomKeyTimeOut.
                App.ProxyMgr.LoginProxy.RequestClientRandomKey(LoadingLogProxy.LoginLogStep.ReLoginRequestRandomKey, LoadingLogProxy.LoginLogStep.ReLoginRandomKeyReturn, LoadingLogProxy.LoginLogStep.ReLoginRandomKeyOK);
               
                break;


            // 发送Device
            case PlayStatusId.SendDevice:
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ReLoginSendDevice);
                // The callback only logs the timeout. The sub-state stays SendDevice.
                App.ProxyMgr.LoginProxy.SendDevice(()=>
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ReLoginSendDeviceTimeOut);
                });
                break;


            // 发送UserLogin
            case PlayStatusId.UserLogin:
                // The outcome comes back as a ReloginSuccess or ReloginFailed event.
                App.ProxyMgr.LoginProxy.SendReRequestLogin();
                break;


            default:
                break;
        }
    }
    
    /// <summary>
    /// Runs validCB only when the current sub-state equals status. Otherwise it logs an error and
    /// changes nothing. errorKey is evaluated only on a mismatch. Example: a DEVICE_REG reply
    /// arriving during Playing logs "When SendDevice  receive  receive devicereg".
    /// </summary>
    void AssertStatus(PlayStatusId status, Action validCB, Func<string> errorKey = null)
    {
        if (this.mCurStatus == status)
        {
            validCB();
        }
        else
        {
            string key = string.Empty;

            if (errorKey != null)
                key = errorKey();
            
            DebugLogger.LogError("When " + status +"  receive "+ key, DebuggerType.Common);
        }
    }

    void OnRandomKeyReceived(object rp)
    {
        AssertStatus(PlayStatusId.RequestRandomKey, () =>
        {
            EnterStatus(PlayStatusId.SendDevice);
        }, () =>
        {
            return " receive randomkey";
        }); 
    }

    void OnRandomKeyTimeOut(object rp)
    {
        // A timeout is only logged. The sub-state stays RequestRandomKey, so a late key reply
        // still advances to SendDevice.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ReLoginRandomKeyTimeOut);
    }

    void OnRpDeviceReg(object rp)
    {
        #region
        // The log step is posted before the guard, so replies arriving in the wrong sub-state are
        // logged too.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ReloginDeviceReg);
        #endregion

        AssertStatus(PlayStatusId.SendDevice, () =>
        {
            // A reply of any other type is dropped, and the sub-state stays SendDevice.
            if (rp is RpDeviceReg)
            {
                App.ProxyMgr.LoginProxy.SeedLoginData(rp as RpDeviceReg);
                EnterStatus(PlayStatusId.UserLogin);
            }
        },()=>
        {
            return " receive devicereg";
        }); 
    }

    void OnServerReconnect(object param)
    {
        // Enters ConnectServer directly, skipping the loading screen and dialog closing done by
        // ConnectLost.
        EnterStatus(PlayStatusId.ConnectServer);
    }

    void OnConnectFailed(object param)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ReLoginConnectServerError);
        EnterStatus(PlayStatusId.ConnectServerError);
    }

    void OnConnectSuccess(object param)
    {
        App.GUIMgr.ShowScreenLoading(false);
        // The loading screen is hidden before the key exchange starts.
        EnterStatus(PlayStatusId.RequestRandomKey);
    }

    void OnConnectLost(object param)
    {
        App.EventMgr.PostLuaEvent("OnConnectLost", null);
        // The ConnectionLost event must carry a Tupple<SocketReason, string>. Its reason and
        // message are joined with an underscore in the log entry.
        Tupple<SocketReason, string> error = param as Tupple<SocketReason, string>;
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlayingConnectLost, true, error.Item1.ToString()+ "_" + error.Item2);
        EnterStatus(PlayStatusId.ConnectLost);
    }

    void OnReloginFailed(object param)
    {
        EnterStatus(PlayStatusId.LoginError);
    }

    void OnReloginSuccess(object param)
    {
        // Reconnecting is cleared before returning to Playing. The Lua event is posted only after
        // the sub-state is Playing.
        AppEnv.Reconnecting = false;
        EnterStatus(PlayStatusId.Playing);
        App.EventMgr.PostLuaEvent("OnReloginSuccess", null);
    }

}
