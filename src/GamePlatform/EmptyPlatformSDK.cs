// Stand-in for the platform SDKs on a run off a device (the host): the sign-in is a plain local
// account with this device's id, there is no store (nothing is bought), the analytics go to
// the log, and the native dialogs and the customer service (with what it is handed) to the game's
// own confirm dialog.
using System;
using System.Net;
using UnityEngine;

namespace GamePlatform
{
    /// <summary>
    /// Signed-in user data for this platform: the mobile id is whatever deviceId holds, the channel
    /// is always "DEBUG" and the token is always empty.
    /// </summary>
    public class EmptyPlatformData : PlatformData
    {
        public string deviceId;

        public override string MobileId { get { return deviceId; } }
        public override string Channel { get { return EmptyPlatformSDK.CHANNEL; } }
        public override string Token { get { return string.Empty; } }
    }

    public class EmptyPlatformSDK : PlatformSDK
    {
        public const string CHANNEL = "DEBUG";

        /// <summary>
        /// Kept from Init so the device-id methods can ask it later; they throw
        /// NullReferenceException if Init has not run.
        /// </summary>
        private IUtilsProvider mUtils;
        private EmptyPlatformData mUserData;

        public override PlatformData UserData { get { return mUserData; } }

        /// <summary>
        /// Must run before UserData or the device-id methods are used, since both mUserData and
        /// mUtils are null until then.
        /// </summary>
        public override void Init(IUtilsProvider utils)
        {
            mUtils = utils;
            mUserData = new EmptyPlatformData();
            mUserData.deviceId = utils.GetDeviceId();
        }

        public override void Start(Transform parentTrans)
        {
        }

        /// <summary>
        /// Always true, even before Init.
        /// </summary>
        public override bool HasInited { get { return true; } }

        public override string GetWeltevelDeviceId()
        {
            return mUtils.GetDeviceId();
        }

        /// <summary>
        /// Returns the same id as GetWeltevelDeviceId.
        /// </summary>
        public override string GetWeltevelDeviceId1()
        {
            return mUtils.GetDeviceId();
        }

        public override string GetWeltevelDeviceId2()
        {
            return string.Empty;
        }

        public override long GetFlag()
        {
            return 0;
        }

        public override void CallCustomerService(string realmId, string userId, string playerName,
            string language, string createdAt, string totalCharge)
        {
            // string.Join puts the six values after the translated title with single spaces, and a
            // null value becomes an empty string. ShowConfirm gets no callback.
            App.ShowConfirm(null, DI18n.T("dialog.setting.contactgm.title") + ": " + string.Join(" ", realmId, userId, playerName, language, createdAt, totalCharge));
        }
    }

    public class EmptyUtils : IUtilsProvider
    {
        /// <summary>
        /// PlayerPrefs key under which GetDeviceId keeps its generated id.
        /// </summary>
        private const string DEVICE_ID_PREF = "EmptyPlatformDeviceId";

        public string GetAppVersion()
        {
            return "0.4.0";
        }

        public string CheckFileWithError()
        {
            return string.Empty;
        }

        /// <summary>
        /// A random id made on the first run and kept in the prefs.
        /// </summary>
        public string GetDeviceId()
        {
            string deviceId = PlayerPrefs.GetString(DEVICE_ID_PREF, string.Empty);
            // An empty stored value counts as no value, so a new id replaces it.
            if (string.IsNullOrEmpty(deviceId))
            {
                // Format "N" gives 32 hex digits with no hyphens.
                deviceId = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString(DEVICE_ID_PREF, deviceId);
                // Save writes the prefs out at once, so the id is stored from the first call on.
                PlayerPrefs.Save();
            }
            return deviceId;
        }

        public string GetDeviceLogId()
        {
            return GetDeviceId();
        }

        public string GetIpAddress()
        {
            return IPAddress.Loopback.ToString();
        }

        public string GetDeviceInfo()
        {
            return Environment.OSVersion.ToString();
        }

        public void LaunchAppWithScheme(string scheme)
        {
            DebugLogger.Log("LaunchAppWithScheme " + scheme);
        }

        public void AlertDialog(string title, string message, int confirmType, string confirmStr, Action confirmCB)
        {
            // Only the message and confirm callback are used; the title, confirm type and button
            // text are dropped.
            App.ShowConfirm(confirmCB, message);
        }

        public void AlertDialog(string title, string message, int confirmType, string confirmStr, Action confirmCB, string cancelStr, Action cancelCB)
        {
            // The cancel text and cancel callback are dropped too, so cancelCB is never called
            // from here.
            App.ShowConfirm(confirmCB, message);
        }

        public void ShowIOSReviewAlert(string url)
        {
            DebugLogger.Log("ShowIOSReviewAlert " + url);
        }
    }

    /// <summary>
    /// Analytics calls that only write a log line, each with some of its arguments. Init and
    /// RecordRegisterRemoteNotificationId do nothing.
    /// </summary>
    public class EmptyDataSDK : IDataSDKProvider
    {
        public void Init(IUtilsProvider utils)
        {
        }

        public void RecordPlatformLogin(string weltevelId, string channel)
        {
            DebugLogger.Log("RecordPlatformLogin " + weltevelId + " " + channel);
        }

        public void RecordPlayerCreate(string playerId, string playerName, int playerLevel, string realmId, string realmName)
        {
            // Only the player and realm ids are logged; the name, level and realm name are not.
            DebugLogger.Log("RecordPlayerCreate " + playerId + " " + realmId);
        }

        public void RecordPlayerLogin(string playerId, string playerName, string realmId, int playerLevel, string realmName)
        {
            DebugLogger.Log("RecordPlayerLogin " + playerId + " " + realmId);
        }

        public void RecordPlayerLogout()
        {
            DebugLogger.Log("RecordPlayerLogout");
        }

        public void RecordPlayerSetLevel(string playerId, int playerLevel, string playerName, string realmId, string realmName)
        {
            DebugLogger.Log("RecordPlayerSetLevel " + playerId + " " + playerLevel);
        }

        public void RecordFinishGuide(string playerId, int playerLevel, string playerName, string realmId, string realmName)
        {
            DebugLogger.Log("RecordFinishGuide " + playerId);
        }

        public void RecordRegisterRemoteNotificationId(string registeredId)
        {
        }

        public void RecordCustomEvent(string content)
        {
            DebugLogger.Log("RecordCustomEvent " + content);
        }
    }
}
