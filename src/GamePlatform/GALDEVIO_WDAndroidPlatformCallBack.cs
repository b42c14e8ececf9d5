/*
 * Receives callbacks from the Java side of an Android platform SDK and turns them into game
 * actions for login, logout, account switch, exit, purchase, OBB download and tagged logs. Most
 * handlers wrap their work in App.TaskMgr.AddMainThreadTasks so that game state and UI are touched
 * from a main-thread task instead of the Java calling thread. The handlers call back into the SDK
 * object to start login and to save or clear login data. They ignore any response type they do not
 * list.
 */
using UnityEngine;
using proto_structs;
using Newtonsoft.Json;

namespace GamePlatform
{
	public class GALDEVIO_WDAndroidPlatformCallback : AndroidJavaProxy
	{
		GALDEVIO_WDAndroidPlatformSDK mPlatformSDK;
		GALDEVIO_WDAndroidUtils mUtils;

		/// <summary>
		/// Starts false; only LoginResponse sets it, on CODE_INIT_SUCCESS when no SDK object is
		/// attached.
		/// </summary>
		bool init_success = false;

		/// <summary>
		/// The SDK reference kept here is the target for re-login and for saving or clearing login
		/// data.
		/// </summary>
		public GALDEVIO_WDAndroidPlatformCallback(GALDEVIO_WDAndroidPlatformSDK platformSdk, GALDEVIO_WDAndroidUtils utils) : base("com.evtazo.zzsh.en.IUnityWDCallback")
		{
			mPlatformSDK = platformSdk;
			mUtils = utils;

			if (init_success) {
				Debug.LogWarning ("GALDEVIO_WDAndroidPlatformCallback init login");
				mPlatformSDK.Login ();
			}
		}

		public void ErrorResponse(int code, string message)
		{
			DebugLogger.LogError ("WD ErrorResponse: " + message, DebuggerType.Common);
		}

		public void LoginResponse(string responseType, string message, string channel, string userId, string userToken, string appId, string appExt)
		{
			switch (responseType)
			{
			// With an SDK object attached, login is queued right after Java reports init; without
			// one, only the flag is recorded.
			case "CODE_INIT_SUCCESS":
				if (mPlatformSDK != null) {
					Debug.LogWarning ("not init platform");
					App.TaskMgr.AddMainThreadTasks(() => { mPlatformSDK.Login(); });
				} else {
					init_success = true;
					Debug.LogWarning ("init_success");
				}
				break;
			case "success":
				// The log step, saving the login data on the SDK and recording the login with the
				// data SDK all run in this order inside one main-thread task.
				App.TaskMgr.AddMainThreadTasks(() => {
					App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLoginSuccess, true);

					mPlatformSDK.SavePlatformLoginData(channel, userId, userToken, appId, appExt);
					PlatformManager.Instance.DataSDK.RecordPlatformLogin(userId, channel);
				}); 
				break;
			case "failed":
				App.TaskMgr.AddMainThreadTasks(() => {

                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLoginFailed, true);

                    // The dialog's callback calls Login again, so confirming it retries the login.
                    App.ShowConfirm(() => { mPlatformSDK.Login(); }, "登录失败");
				}); 
				break;
			case "cancel":
				// A cancelled login goes straight back into Login.
				App.TaskMgr.AddMainThreadTasks(() => { mPlatformSDK.Login(); });
				break;
			default:
				break;
			}
		}

		public void LogoutResponse(string responseType, string message)
		{
			switch (responseType)
			{
			case "success": 
				App.TaskMgr.AddMainThreadTasks(() => { 
					// Logout is recorded before the saved login data is cleared, and only then
					// does the app restart with the logout reason.
					PlatformManager.Instance.DataSDK.RecordPlayerLogout();

					mPlatformSDK.CleanLoginData();
					App.Restart(LoadingLogProxy.RestartReason.AccountLogout);
				}); 
				break;
			case "failed":
				DebugLogger.LogError ("WD LogoutResponse: " + message, DebuggerType.Common);
				break;
			case "cancel":
				break;
			default:
				break;
			}
		}

		public void SwitchAccountResponse(string responseType, string message, string channel, string userId, string userToken, string appId, string appExt)
		{
			switch (responseType)
			{
			case "success": 
				App.TaskMgr.AddMainThreadTasks(() => { 
					mPlatformSDK.SavePlatformLoginData(channel, userId, userToken, appId, appExt);
					// The new login data is always saved, but the logout record and restart happen
					// only once game status is Zombie or later.
					if (GStatusMgr.Instant.CurrentStatus >= GStatusMgr.Status.Zombie)
					{
						PlatformManager.Instance.DataSDK.RecordPlayerLogout();
						App.Restart(LoadingLogProxy.RestartReason.SwitchAccount);
					}
				}); 
				break;
			case "failed":
				App.TaskMgr.AddMainThreadTasks(() => { 
					App.ShowConfirm(null, "切换账号失败");
				});
				break;
			case "cancel":
				break;
			default:
				break;
			}
		}

		public void ExitGameResponse(string responseType, string message)
		{
			switch (responseType)
			{
			case "success": 
				App.TaskMgr.AddMainThreadTasks(() => { 
					PlatformManager.Instance.DataSDK.RecordPlayerLogout();
					// The logout is recorded before the app quits with the player-quit reason.
					App.Quit(LoadingLogProxy.QuitReason.PlayerQuit);
				}); 
				break;
			case "failed":
			case "cancel":
				break;
			default:
				break;
			}
		}

		public void PurchaseResponse(string responseType, string message, 
			string productId, string orderId, string amount, string payway, string paywayName)
		{
			// The whole switch runs in one main-thread task; failed and cancelled purchases both
			// go to PurchaseCancelOrFail with the product id.
			App.TaskMgr.AddMainThreadTasks(() =>
				{
					switch(responseType)
					{
					case "success": 
						App.ProxyMgr.PaymentProxy.PurchaseFinish(productId);
						break;
					case "failed":
					case "cancel":
						App.ProxyMgr.PaymentProxy.PurchaseCancelOrFail(productId);
						break;
					default:
						break;
					}
				}
			); 
		}

        public void OnObbDownloadFinish()
        {
            App.TaskMgr.AddMainThreadTasks(() =>
                {
                    App.EventMgr.Post(EventId.OnObbDownloadFinish, null);
                }
            );
        }


        //------LogClass 遵守android 策划log规范 -------/*
        /* 
         LogTag:包体log
         LogType:log方法类型（Debug,Warning,Error）
         LogContent具体信息
         */
        public void SendAndroidLog(string logTag,string logType, string logContent)
        {
            // Only the Obb tag is handled; logs with any other tag are dropped.
            switch (logTag)
            {
                case "Obb":
                    ObbLog(logType, logContent);
                    break;

                default:
                    break;
            }
        }

        void ObbLog(string logType, string logContent)
        {
            // Drops the log if App.ProxyMgr or its loading-log proxy is not there yet.
            if(App.ProxyMgr == null||App.ProxyMgr.LoadingLogProxy == null)
            {
                return;
            }
            // logType and logContent are joined with no separator, so Warning and retry become
            // Warningretry.
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ObbDownload,
                true, logType + logContent);
        }
	}
}
