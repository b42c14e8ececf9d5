/*
 * Receives login, Google Play, purchase, OBB and log callbacks from Java and turns them into
 * loading-log entries, dialogs, and calls on GPPlatformSDK and the payment proxy. Its handlers do
 * their work directly on the calling thread and queue nothing to the main thread. Default login
 * always saves the user data. Manual login saves it only when none is held; otherwise it compares
 * user ids to decide whether to offer an account switch. Init and login failures show a one-button
 * dialog that quits the app.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GamePlatform
{
    public class UnityCallback : UnityEngine.AndroidJavaProxy
    {
        GPPlatformSDK mPlatformSDK;
        GoogleplayUtils mUtils;

        public UnityCallback(GPPlatformSDK platformSdk, GoogleplayUtils utils)
            : base("rnr.game.thrones.kingdoms.IUnityCaller")
        {
            mPlatformSDK = platformSdk;
            mUtils = utils;
        }

        public void OnPlatformSDKInitFailed(string reason)
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformSDKInit,
                true, "Failed");

            DebugLogger.LogError("OnPlatformSDKInitFailed : " + reason, DebuggerType.Common);

            bool isZh = ApplicationProxy.IsChineseLocale;
            string zh_msg = isZh ? "网络错误，请稍后重试" : "Connection failed, please try again later.";
            string zh = isZh ? "好的" : "Ok";
            // In this Type4 dialog, pressing the only button quits with SdkInitError.
            mUtils.AlertDialog(string.Empty, zh_msg, (int)ConfirmationDialogProxy.ConfirmationType.Type4, zh, ()=> { App.Quit(LoadingLogProxy.QuitReason.SdkInitError); });
        }


        public void OnPlatformSDKInitSuccess()
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformSDKInit,
                true, "Success");
        }


        public void OnPlatformSDKDefaultLogin()
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLogin,
                true);
        }

        public void OnPlatformSDKManualLogin()
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.BeginPlatformManualLogin,
                true);
        }

        public void OnPlatformSDKLoginFailed(string loginType, string reason)
        {
            // loginType picks the failure log step; any other type logs no step but still reaches
            // the error dialog below.
            switch (loginType)
            {
                case "autologin":
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLoginFailed,
                        true, reason);
                    break;
                case "manuallogin":
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformmanualLoginFailed,
                        true, reason);
                    break;
                case "remedylogin":
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformRemedyLoginFailed,
                        true, reason);
                    break;
                default:
                    break;
            }
            

            DebugLogger.LogError("OnPlatformSDKLoginFailed : " + reason, DebuggerType.Common);

            bool is_zh = ApplicationProxy.IsChineseLocale;
            string zh = is_zh ? "好的" : "Ok";
            string msg = (ApplicationProxy.IsChineseLocale ? "网络错误，请稍后重试" : "Connection failed, please try again later.");
            // This is the same quit dialog as for an init failure, but with Type5 and
            // SdkLoginError.
            mUtils.AlertDialog(string.Empty, msg, (int)ConfirmationDialogProxy.ConfirmationType.Type5, zh, ()=> { App.Quit(LoadingLogProxy.QuitReason.SdkLoginError); });
        }

        //Googleplay
        public void OnBeginGooglePlayLogin()
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.BeginGoogleLogin,
                true);
        }

        public void OnBeginGooglePlayConnect()
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.BeginGoogleConnect,
                true);
        }

        public void OnGoogleplayLoginFailed(string reason, string desc)
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GoogleFailed,
                true, reason + " " + desc);

            // GPPlatformSDK uses the reason to decide whether the guest-continue dialog appears;
            // desc is only logged.
            mPlatformSDK.OnGoogleplayLoginFailed(reason);
        }

        public void OnGooglePlayFinish(string googleplayId)
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.GoogleFinish,
                true);
        }

        public void OnPlatformSDKDefaultLoginData(string userType, string jsonData)
        {
            // The data is saved before the success step is logged.
            mPlatformSDK.SavePlatformLoginData(userType, jsonData);

            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLoginSuccess,
                true);
        }

        public void OnPlatformSDKManualLoginData(string userType, string jsonData)
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformmanualLoginSuccess,
                true);

            // With no saved user, manual login simply saves the data.
            if (mPlatformSDK.UserData == null)
            {
                mPlatformSDK.SavePlatformLoginData(userType, jsonData);
            }
            else
            {
                // Only user_id is read. A different id from the saved one brings up the switch
                // prompt; the same id does nothing and keeps the existing data.
                Dictionary<string, string> userDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonData);
                string tempUserId = userDict["user_id"];

                if (!tempUserId.Equals(mPlatformSDK.mGPPlatformData.weltevelId))
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ShowSwapAccount,
                        true);
                    mPlatformSDK.OnSwitchAccountRequest();
                }
            }
        }

        public void OnPlatformSDKPurchaseSuccess(string googleItemId)
        {
            // The item id goes straight to the payment proxy.
            App.ProxyMgr.PaymentProxy.PurchaseFinish(googleItemId);
        }

        public void OnPlatformSDKPurchaseFailed(string googleItemId, string reason)
        {
            // The failure reason is not passed on; only the item id is.
            App.ProxyMgr.PaymentProxy.PurchaseCancelOrFail(googleItemId);
        }

        public void OnObbDownloadFinish()
        {
            // This posts directly with no main-thread queueing.
            App.EventMgr.Post(EventId.OnObbDownloadFinish, null);
        }

        public void OnConfirmationResult(string confirmType, string confirmResult)
        {
            mUtils.OnConfirmationResult(confirmType, confirmResult);
        }

        //------LogClass 遵守android 策划log规范 -------/*
        /* 
         LogTag:包体log
         LogType:log方法类型（Debug,Warning,Error）
         LogContent具体信息
         */
        public void SendAndroidLog(string logTag, string logType, string logContent)
        {
            // Only the Obb tag is handled; other tags are dropped.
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
            // Drops the log if the proxy manager or its loading-log proxy is not there yet.
            if (App.ProxyMgr == null || App.ProxyMgr.LoadingLogProxy == null)
            {
                return;
            }
            // Type and content are joined with no separator.
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ObbDownload,
                true, logType + logContent);
        }
    }
}
