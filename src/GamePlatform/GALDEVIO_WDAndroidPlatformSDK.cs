/*
 * Implements the platform SDK contract for one Android channel by passing calls through a utils
 * object to static methods of a Java activity class. It also keeps the logged-in user's data,
 * which the callback proxy saves or clears. Init must run before Start and the other calls,
 * because they all read mUtils. Start hands Java the callback proxy. Whether mUserData is set
 * decides where GetChannel reads the channel from, and the utils class keeps its Java class,
 * instance and app version after the first lookup.
 */
using UnityEngine;

namespace GamePlatform
{
	public class GALDEVIO_WDAndroidPlatformSDK : PlatformSDK
	{
		GALDEVIO_WDAndroidUtils mUtils;

		GALDEVIO_WDAndroidPlatformData mUserData;
		/// <summary>
		/// This is stored as the channel of every login, whatever channel string the login callback
		/// passes in.
		/// </summary>
		const string CHANNEL = "wonderandroid_zhsh";

		public GALDEVIO_WDAndroidPlatformSDK()
		{
		}

		//PlatformData base implements;
		public override PlatformData UserData { get { return mUserData; }  } 

		//PlatformSDK base implements;
		public override void Init(IUtilsProvider utils) 
		{ 
			// mUtils is null when utils is not a GALDEVIO_WDAndroidUtils, and later calls would
			// then throw NullReferenceException.
			mUtils = utils as GALDEVIO_WDAndroidUtils;
		}
		public override void Start(Transform parentTrans) 
		{
			// Each Start creates a new callback holding this SDK and hands it to Java.
			var callBack = new GALDEVIO_WDAndroidPlatformCallback(this, mUtils);
			mUtils.ActivityClassCaller.CallStatic("wdsdk_SetCallback", callBack);
		}
		public override bool HasInited { get { return true; } }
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

		public override string GetChannel()
		{
			// Before a login is saved, the channel is asked of Java; after that, it is the CHANNEL
			// constant stored by SavePlatformLoginData.
			if (mUserData != null)
			{
				return mUserData.channel;
			}
			else
			{
				return mUtils.ActivityClassCaller.CallStatic<string>("GetChannel");
			}
		}
			
		public override void Login()
		{
            // The login step is logged before the native call, so it comes ahead of any Java
            // response.
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.PlatformDefaultLogin,
                true);

            mUtils.CallNativeWithArgs("wdsdk_login");
		}

		public override long GetFlag()
		{
			// The flags are ORed into one long bit mask.
			return PlatformFlag.HasLogoutBtn
				| PlatformFlag.NeedSdkExitGame
				| PlatformFlag.HasPurchaseLock;
		}

		public override void ExitGame()
		{
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.RequestQuitGame,
                true);

            mUtils.CallNativeWithArgs("wdsdk_exit_game");
		}

		public override void Logout()
		{
            mUtils.CallNativeWithArgs("wdsdk_logout");
		}

		public override void UploadPlayerData(string type, string playerId, string playerName, uint level,
			uint realmId, string realmName, long createAt, long levelChangeAt)
		{
            // Numbers are turned into strings so that all values go to Java as one string array in
            // this fixed order.
            mUtils.CallNativeWithArgs("wdsdk_upload_player_data", new string[] {type, playerId, playerName,
                level.ToString(), realmId.ToString(), realmName, createAt.ToString(), levelChangeAt.ToString()});
		}

		public override void Purchase(string appProductId, int propCount,
			string productId, string productName, string productDesc, 
			int realmId, string realmName, string playerId, string playerName, uint playerLevel,  
			string price, string extension, string order_id)
		{
            // Thirteen values are sent in parameter order; price and the counts travel as strings.
            mUtils.CallNativeWithArgs("wdsdk_purchase", new string[] { appProductId, propCount.ToString(), productId, productName,
                productDesc, realmId.ToString(), realmName, playerId, playerName, playerLevel.ToString(), price,
                extension, order_id});
		}

		public override void CallCustomerService(string realmId, string userId, string playerName, string language, string createdAt, string totalCharge)
		{
			// None of the parameters are passed on; Java is only told to open the service.
			mUtils.CallNative("openCustomerService");
		}

		public void SavePlatformLoginData(string channel, string userId, string userToken, string appId, string appExt)
		{
			Debug.Log("channel: " + channel + "userid: " + userId);

			GALDEVIO_WDAndroidPlatformData data = new GALDEVIO_WDAndroidPlatformData();
			data.channel = CHANNEL;
			data.userId = userId;
			data.userToken = userToken;
			data.appId = appId;
			data.appExt = appExt;
            // The record is filled before it is assigned, so the earlier record is replaced in one
            // step.
            mUserData = data;
		}

		public void CleanLoginData()
		{
			// After this, UserData is null and GetChannel asks Java again.
			mUserData = null;
		}
    }
	/// <summary>
	/// Maps the stored login fields onto the PlatformData contract: user id as MobileId, channel as
	/// Channel, token as Token.
	/// </summary>
	public class GALDEVIO_WDAndroidPlatformData : PlatformData
	{
		public string channel;
		public string userId;
		public string userToken;
		public string appId;
		public string appExt;

		public override string MobileId { get { return userId; } }
		public override string Channel { get { return channel; } }
		public override string Token { get { return userToken; } }
	}

	public class GALDEVIO_WDAndroidUtils: AndroidUtils
	{
		AndroidJavaObject mActivityInstnace;
		AndroidJavaClass mActivityClass;

		/// <summary>
		/// Empty means no version has been found yet.
		/// </summary>
		string mAppVersion = string.Empty;

		public GALDEVIO_WDAndroidUtils() : base()
		{
		}

        public override AndroidJavaClass ActivityClassCaller
        {
            get
            {
                if (mActivityClass == null)
                {
                    mActivityClass = new AndroidJavaClass("com.evtazo.zzsh.en.MainActivity");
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
                    // The instance is read from the static field _instance, not the mInstance
                    // field that the other utils classes use.
                    mActivityInstnace = ActivityClassCaller.GetStatic<AndroidJavaObject>("_instance");
                }

                return mActivityInstnace;
            }
        }

        public override string CheckFileWithError()
        {
            // The check is run on the activity instance, which the getter loads if needed.
            return ActivityInstanceCaller.Call<string>("CheckObbWithError");
        }

        public override string GetAppVersion()
		{
			// The local version.txt override is checked before the client version name. The
			// version is cached after the first non-empty answer; an empty one is asked again on
			// the next call.
			if (string.IsNullOrEmpty(mAppVersion))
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
