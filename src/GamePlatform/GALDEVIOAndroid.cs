/*
 * Connects the game to a Java-side Android SDK for one channel: data reporting, a callback proxy,
 * the platform SDK wrapper, its login data and the utils that locate the Java activity. Start
 * hands the callback to Java. Java then calls the callback's response methods, which queue game
 * work onto the main-thread task list and store or clear login data on the platform SDK. Login,
 * logout, exit, purchase and player-data uploads go the other way, as string arguments to static
 * Java methods. The utils cache the activity handles and resolve the app version.
 */
using UnityEngine;

namespace GamePlatform
{
public class GALDEVIOAndroidDataSDK : IDataSDKProvider
{
    /// <summary>
    /// Every data event goes through this one Java method, with the event name as the first
    /// argument.
    /// </summary>
    private const string AndroidFuncName = "gaeasdk_Caller";
    private GALDEVIOAndroidUtils mUtils;

    public GALDEVIOAndroidDataSDK()
    {
    }

	/// <summary>
	/// Empty until the player object is loaded.
	/// </summary>
	private string getCreateRoleTime()
	{
		string ret = "";
		//CreateRole time
		if (App.ProxyMgr != null && App.ProxyMgr.PlayerProxy != null && App.ProxyMgr.PlayerProxy.player != null){
			ret = App.ProxyMgr.PlayerProxy.player.createAt.ToString();}
		return ret;
	}

	private string GetServerTimeNow()
	{
		string ret = "";
		if (App.ProxyMgr != null && App.ProxyMgr.ApplicationProxy != null)
		{
			ret = App.ProxyMgr.ApplicationProxy.CurrentServerTime.ToString();
		}
		return ret;
	}
    public void Init(IUtilsProvider utils)
    {
        mUtils = (utils as GALDEVIOAndroidUtils);
    }

    public void RecordPlatformLogin(string weltevelId, string channel)
    {
    }

    public void RecordPlayerCreate(string playerId, string playerName, int playerLevel, string realmId, string realmName)
    {
		// Sent order: event name, player id, player name, level, realm id, realm name, creation
		// time.
		mUtils.CallNativeWithArgs (AndroidFuncName
		                           , "player_create", playerId, playerName, playerLevel.ToString (), realmId, realmName, getCreateRoleTime ());
	}

    public void RecordPlayerLogin(string playerId, string playerName, string realmId, int playerLevel, string realmName)
    {
		// The level is sent before the realm id, whatever the parameter order.
		mUtils.CallNativeWithArgs (AndroidFuncName
		                           , "player_login", playerId, playerName, playerLevel.ToString (), realmId, realmName, getCreateRoleTime ());
    }

    public void RecordPlayerLogout()
    {
    }

    public void RecordPlayerSetLevel(string playerId, int playerLevel, string playerName, string realmId, string realmName)
    {
		// The server time is added last, making eight strings after the method name.
		mUtils.CallNativeWithArgs (AndroidFuncName
		                           , "set_level", playerId, playerName, playerLevel.ToString (), realmId, realmName, getCreateRoleTime (), GetServerTimeNow());
    }

    public void RecordFinishGuide(string playerId, int playerLevel, string playerName, string realmId, string realmName)
    {
    }

    public void RecordRegisterRemoteNotificationId(string registeredId)
    {
    }

    public void RecordCustomEvent(string content)
    {
    }
}

// GALDEVIOAndroidPlatformCallback
public class GALDEVIOAndroidPlatformCallback : AndroidJavaProxy
{
	private GALDEVIOAndroidPlatformSDK mPlatformSDK;
	private GALDEVIOAndroidUtils mUtils;
	
    /// <summary>
    /// Becomes true only when CODE_INIT_SUCCESS arrives while no platform SDK is held.
    /// </summary>
    private bool init_success = false;

	/// <summary>
	/// The base constructor names the Java interface this proxy implements, so Java can invoke the
	/// response methods below by name.
	/// </summary>
	public GALDEVIOAndroidPlatformCallback (GALDEVIOAndroidPlatformSDK platformSdk, GALDEVIOAndroidUtils utils) : base ("com.norbeno.throne.IUnityHJCallback")
	{
		mPlatformSDK = platformSdk;
		mUtils = utils;

        if (init_success)
        {
            Debug.LogWarning("GALDEVIOAndroidPlatformCallback init login");

            mPlatformSDK.Login();
        }
	}
	
	public void ErrorResponse (int code, string message)
	{
		DebugLogger.LogError ("HJ ErrorResponse: " + message, DebuggerType.Common);
	}
	
	/// <summary>
	/// Called from Java, so any game-side work is queued onto the main thread instead of being run
	/// here.
	/// </summary>
	public void LoginResponse (
			string responseType, string message
			, string channel, string userId, string userToken, string appId, string appExt)
	{
        switch (responseType)
		{
        // Once the Java SDK reports init success and a platform SDK is held, login is started on
        // the main thread.
        case "CODE_INIT_SUCCESS":
                if(mPlatformSDK != null)
                {
                    Debug.LogWarning("not init platform");

                    App.TaskMgr.AddMainThreadTasks (() =>
	                {
		                mPlatformSDK.Login();
	                });
                }
                else
                {
                    init_success = true;
                    Debug.LogWarning("init_success");
                }
			break;
		case "success":
		{
				
				// Posts the login log, saves the login data, and only then reports the platform
				// login, so the data SDK runs with the data already stored.
				App.TaskMgr.AddMainThreadTasks (() =>
				{
					App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLoginSuccess, true);
					mPlatformSDK.SavePlatformLoginData(channel, userId, userToken, appId, appExt);
					PlatformManager.Instance.DataSDK.RecordPlatformLogin (userId, channel);
				});
		}
			break;
		case "failed":
		{
				
				// The confirm dialog retries Login when it is accepted.
				App.TaskMgr.AddMainThreadTasks (() =>
				{
					App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLoginFailed, true);
					App.ShowConfirm (() =>
					{
						mPlatformSDK.Login ();
					}, "登录失败");
				});
		}
			break;
		case "cancel":
			// Cancelling reopens the login at once.
			App.TaskMgr.AddMainThreadTasks (() =>
			{
				mPlatformSDK.Login ();
			});
			break;
		default:
			break;
		}
	}
	
	public void LogoutResponse (string responseType, string message)
	{
        switch (responseType)
		{
		case "success":
		{
				
				// Order: record the logout, drop the stored login data, then restart the app.
				App.TaskMgr.AddMainThreadTasks (() =>
				{
					PlatformManager.Instance.DataSDK.RecordPlayerLogout ();
					mPlatformSDK.CleanLoginData ();
					App.Restart(LoadingLogProxy.RestartReason.AccountLogout);
				});
		}
			break;
		case "failed":
		{
				
				// Only logged, directly on the calling thread.
				DebugLogger.LogError ("HJ LogoutResponse: " + message, DebuggerType.Common);
		}
			break;
		case "cancel":
			break;
		default:
			break;
		}
	}
	
	public void SwitchAccountResponse (string responseType, string message , string channel, string userId, string userToken, string appId, string appExt)
	{
        switch (responseType)
		{
		case "success":
		{
				
				// The new login data is always stored. The app restarts only if the game status is
				// at or past LOGIN; earlier than that, only the stored data changes.
				App.TaskMgr.AddMainThreadTasks (() =>
				{
					mPlatformSDK.SavePlatformLoginData(channel, userId, userToken, appId, appExt);
					if (GStatusMgr.Instant.CurrentStatus >= GStatusMgr.Status.LOGIN) 
					{
						PlatformManager.Instance.DataSDK.RecordPlayerLogout ();
						App.Restart(LoadingLogProxy.RestartReason.SwitchAccount);
					}
				});
		}
			break;
		case "failed":
		{
				
				App.TaskMgr.AddMainThreadTasks (() =>
				{
					App.ShowConfirm (null, "切换账号失败");
				});
		}
			break;
		case "cancel":
			break;
		default:
			break;
		}

	}
	
	public void ExitGameResponse (string responseType, string message)
	{
        switch (responseType)
		{
		case "success":
		{
				
				// Records the logout before quitting; on failure or cancel the game keeps running.
				App.TaskMgr.AddMainThreadTasks (() =>
				{
					PlatformManager.Instance.DataSDK.RecordPlayerLogout ();
					App.Quit(LoadingLogProxy.QuitReason.PlayerQuit);
				});
		}
			break;
		case "failed":
		case "cancel":
			break;
		default:
			break;
		}
	}
	
	public void PurchaseResponse (string responseType, string message, string productId, string orderId, string amount, string payway, string paywayName)
	{
		// The whole switch is queued. Failure and cancel are handled the same way, through
		// PurchaseCancelOrFail.
		App.TaskMgr.AddMainThreadTasks (() =>
				{
						switch (responseType)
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
				});
	}
}


public class GALDEVIOAndroidPlatformSDK : PlatformSDK
{
	private GALDEVIOAndroidUtils mUtils;
	/// <summary>
	/// Null until a login or account switch succeeds; reset to null on logout.
	/// </summary>
	private GALDEVIOAndroidPlatformData mUserData = null;

	public GALDEVIOAndroidPlatformSDK ()
	{
	}
	
	public override PlatformData UserData {
		get {
			return mUserData;
		}
	}

	public override void Init(IUtilsProvider utils)
	{
		mUtils = (utils as GALDEVIOAndroidUtils);
	}

	/// <summary>
	/// Needs Init first, because mUtils supplies the activity class that receives the callback.
	/// </summary>
	public override void Start(Transform parentTrans)
	{
		GALDEVIOAndroidPlatformCallback callback = new GALDEVIOAndroidPlatformCallback (this, mUtils);
		mUtils.ActivityClassCaller.CallStatic ("hjsdk_SetCallback", callback);
	}
	
	/// <summary>
	/// Always reports true.
	/// </summary>
	public override bool HasInited
	{
		get { return true; }
	}
	
	public override string GetWeltevelDeviceId()
	{
		return mUtils.GetDeviceId();
	}
	
	public override string GetWeltevelDeviceId1()
	{
		return mUtils.GetMacAddress();
	}
	
	public override string GetWeltevelDeviceId2()
	{
		return string.Empty;
	}

	/// <summary>
	/// Prefers the channel saved at login and asks Java only when no login data is held.
	/// </summary>
	public override string GetChannel()
	{
		if (mUserData != null) {
			return mUserData.channel;
		}
		
		return mUtils.ActivityClassCaller.CallStatic<string> ("GetChannel");
	}

	public override void Login()
	{

        // Logs the login step before asking Java to show the SDK login; the result arrives later
        // in LoginResponse.
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLogin, true);

		mUtils.CallNativeWithArgs ("hjsdk_login");
	}

	public override long GetFlag()
	{
		// The flags combine by bitwise OR into one mask.
		return PlatformFlag.HasLogoutBtn
			| PlatformFlag.NeedSdkExitGame
			| PlatformFlag.HasPurchaseLock;
	}
	
	public override void ExitGame()
	{
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestQuitGame, true);
		
        mUtils.CallNativeWithArgs ("hjsdk_exit_game");
	}
	
	public override void Logout()
	{
		mUtils.CallNativeWithArgs ("hjsdk_logout");
	}
	
	public override void UploadPlayerData (
			string type, string playerId, string playerName, uint level
			, uint realmId, string realmName, long createAt, long levelChangeAt)
	{
		// Numbers are sent as decimal strings; for example, level 12 becomes "12".
		mUtils.CallNativeWithArgs ("hjsdk_upload_player_data"
		                           , type, playerId, playerName, level.ToString (), realmId.ToString (), realmName, createAt.ToString (), levelChangeAt.ToString ());
	}
	
	public override void Purchase (
			string appProductId, int propCount, string productId, string productName, string productDesc
			, int realmId, string realmName, string playerId, string playerName, uint playerLevel
			, string price, string extension, string order_id)
	{
		// Thirteen strings go to Java in the parameter order, with the counts and ids converted to
		// decimal.
		mUtils.CallNativeWithArgs ("hjsdk_purchase"
		                           , appProductId, propCount.ToString (), productId, productName, productDesc, realmId.ToString (), realmName, playerId, playerName, playerLevel.ToString (), price, extension, order_id);
    }
	
	public override void CallCustomerService (string realmId, string userId, string playerName, string language, string createdAt, string totalCharge)
	{
		// Ignores all of its arguments and goes through CallNative, so the call is posted to the
		// UI thread.
		mUtils.CallNative ("openCustomerService");
	}

	public void SavePlatformLoginData(string channel, string userId, string userToken, string appId, string appExt)
	{
        Debug.Log("channel: " + channel + "userid: " + userId);
        // A new object replaces any earlier data entirely, so no field from a previous login is
        // kept.
        mUserData = new GALDEVIOAndroidPlatformData ();
		mUserData.channel = channel;
		mUserData.userId = userId;
		mUserData.userToken = userToken;
		mUserData.appId = appId;
		mUserData.appExt = appExt;
	}

	public void CleanLoginData()
	{
		mUserData = null;
	}
}

// GALDEVIOAndroidPlatformData
public class GALDEVIOAndroidPlatformData : PlatformData
{
	public string channel;
	public string userId;
	public string userToken;
	public string appId;
	public string appExt;
	
	/// <summary>
	/// The mobile id is the SDK user id.
	/// </summary>
	public override string MobileId {
		get {
			return userId;
		}
	}

	public override string Channel {
		get {
			return channel;
		}
	}
	
	public override string Token {
		get {
			return userToken;
		}
	}
}

// GALDEVIOAndroidUtils
public class GALDEVIOAndroidUtils : AndroidUtils
{
	/// <summary>
	/// Both handles are created on first use and then kept for the life of this object.
	/// </summary>
	private AndroidJavaObject mActivityInstnace = null;
	private AndroidJavaClass mActivityClass = null;
	private string mAppVersion = string.Empty;
	
	public override AndroidJavaClass ActivityClassCaller 
	{
		get 
		{
			if (mActivityClass == null) 
			{
                mActivityClass = new AndroidJavaClass("com.norbeno.throne.MainActivity");
			}
			return mActivityClass;
		}
	}
	
	public override AndroidJavaObject ActivityInstanceCaller 
	{
		get 
		{
			if (mActivityInstnace == null) 
			{
				// Reads the activity's static _instance field. A null value is not cached, so the
				// next access reads the field again.
				mActivityInstnace = ActivityClassCaller.GetStatic<AndroidJavaObject>("_instance");
			}
			return mActivityInstnace;
		}
	}
	
	public override string CheckFileWithError() 
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Checks the external-storage override file first and falls back to the Java version name. The
	/// result is cached only once it is non-empty.
	/// </summary>
	public override string GetAppVersion() 
	{
        if(string.IsNullOrEmpty(mAppVersion))
        {
            mAppVersion = GetLocalOverrideVersion();

            if (string.IsNullOrEmpty(mAppVersion))
            {
                mAppVersion = ActivityInstanceCaller.Call<string>("GetClientVersionName");
            }
        }

        return mAppVersion;
	}
}

}
