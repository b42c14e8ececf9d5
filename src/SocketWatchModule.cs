/*
 * Reacts to server error replies and connection timeouts. OnRegister subscribes both handlers.
 * OnRpErrorReceived maps each error id to a response: a forced-restart dialog, a specific dialog
 * or toaster, an SDK logout, or a generic message box. A timeout closes the socket.
 */
using System.Collections.Generic;
using UnityEngine;

public class SocketWatchModule : Module
{
    /// <summary>
    /// Set to false by the two error cases that force a restart.
    /// </summary>
    private bool reconnect = true;

    public SocketWatchModule()
    {

    }
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.RpErrorReceived, OnRpErrorReceived);
        AddListener(EventId.Timeout, OnConnectTimeOut);
    }
    void OnRpErrorReceived(object param)
    {
        // The as cast gives null for a non-RpError parameter, and the switch reads errorId at
        // once, so the handler requires posts of RpErrorReceived to carry an RpError.
        proto_structs.RpError rpError = param as proto_structs.RpError;
        switch ((common.ErrorId)rpError.errorId)
        {
			// Both restart cases post OnShowRestartDialog before opening a Confirmation dialog
			// that shows the server's message, passing the ForceRestartGame iterator with its own
			// restart reason.
			case common.ErrorId.E_KICK_OFF_BY_ANOTHER_DEV:
            {
                reconnect = false;
                App.EventMgr.Post(EventId.OnShowRestartDialog, null);               
                // 踢！
                App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, rpError.message, null, ForceRestartGame(LoadingLogProxy.RestartReason.KickoutByOther), GUIMgr.GUIDialogWaitOption.Inherited);
                break;   
            }
			case common.ErrorId.E_USER_NOT_EXIST_FOR_ID:
            {
                reconnect = false;
                App.EventMgr.Post(EventId.OnShowRestartDialog, null);                
                // 角色异常
                App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, rpError.message, null, ForceRestartGame(LoadingLogProxy.RestartReason.UserNotExist), GUIMgr.GUIDialogWaitOption.Inherited);
                break;
            }
			case common.ErrorId.E_GOLD_NOT_SATISFIED:
            {
                // 打开钻石不足
                App.GUIMgr.OpenGoldNotEnough();
                break;
            }
            case   common.ErrorId.E_BAN_TO_POST:
            {
                App.GUIMgr.OpenConfirmation(rpError.message, null);
                break;
            }
            // Handled with no action, so this error never reaches the default message box.
            case common.ErrorId.E_FALIED_AUTH_MIDDLEWARE:
            {
                break;
            }
            case common.ErrorId.E_OVER_BOOKMARK_LIMIT_ERROR:
            {
                // 超过收藏夹最大数量
                App.GUIMgr.OpenDialog(
                     GUIDialogId.BookMarkFail,
                     null,
                     null,
                     null, 
                     GUIMgr.GUIDialogWaitOption.Inherited);
                break;
            }
            case common.ErrorId.E_POST_SEND_VALIDATION_SMS:
            {
                // Both toasters show fixed localized text, not rpError.message.
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.wrong_phone_number"), -1, false);  
                break;
            }
            case common.ErrorId.E_POST_BIND_MOBILE:
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.wrong_identify_code"), -1, false);
            }
            break;
            case common.ErrorId.E_LOGIN_SDK_ERROR:
            {
                    Debug.Log("E_LOGIN_SDK_ERRORE_LOGIN_SDK_ERROR");
                    //发起退出SDK逻辑，此时会判断是否已经登入SDK，如果SDK已经登入则进行退出动作，如果未登入则直接返回退出成功。SDKInterface会回调OnLogoutSuccess或OnLogoutFail。
                    PlatformManager.Instance.PlatformSDK.Logout();
            }
            break;
            // Errors without a message show nothing at all.
            default:
			{
				if (!string.IsNullOrEmpty(rpError.message))
				{
					App.GUIMgr.OpenStreamConfirm(
						rpError.message,
						null);
				}
				break;
			}
        }
    }

    void OnConnectTimeOut(object param)
    {
        // Closes the socket regardless of the parameter.
        App.SocketMgr.Close();
    }


    /// <summary>
    /// Calling this method only builds the iterator and captures the reason. App.Restart runs on
    /// the first MoveNext, made by whatever code receives it from the dialog.
    /// </summary>
    System.Collections.IEnumerator ForceRestartGame(LoadingLogProxy.RestartReason reason)
    {
		App.Restart(reason);
        yield break;
    }
}
