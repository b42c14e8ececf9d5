/*
 * Implements the platform SDK for Google Play on Android. It hands Java a callback proxy and
 * passes user-center, language, support, product-list and purchase calls through GoogleplayUtils.
 * It also holds the signed-in user data parsed from Java's JSON. GetProductList keeps the products
 * it fetches so that Purchase can find a title by product id. When Java reports a different
 * account, OnSwitchAccountRequest asks the player in a native dialog, then either clears local
 * data and switches or tells Java to cancel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using proto_structs;

namespace GamePlatform
{
    public class GPPlatformProductInfo: PlatformProductInfo
    {
        public string productId;
        public string currencyType;
        public string amount;
        public string price;
        public string title;
        public string productType;
        public string description;

        public override string PriceStr { get { return price;} }

        public override string ProductId { get { return productId; } }
    }

    public class GPPlatformData : PlatformData
    {
        public string userType;
        public bool isActivated;
        public string weltevelNickName;
        public bool isGoogleplay;
        public bool isNewUser;
        public bool isNeedBind;
        public string sign;
        public string weltevelId;
        public string weltevelName;

        public override string MobileId { get { return weltevelId;} }
        /// <summary>
        /// The channel is fixed and does not depend on the login data.
        /// </summary>
        public override string Channel { get { return "Google"; } }
        public override string Token { get { return sign; } }
    }

    public class GPPlatformSDK: PlatformSDK
    {
        GoogleplayUtils mUtils;
        /// <summary>
        /// Only GetProductList fills this, and Purchase searches it.
        /// </summary>
        List<GPPlatformProductInfo> mProductList = new List<GPPlatformProductInfo>();
        GPPlatformData mUserData;

        public GPPlatformSDK() { }

        public override PlatformData UserData { get { return mUserData; } }

        /// <summary>
        /// The same object as UserData, typed as GPPlatformData so callers can read weltevelId.
        /// </summary>
        public GPPlatformData mGPPlatformData { get { return mUserData; } }

        #region PlatformSDK implement

        #region Required

        public override void Init(IUtilsProvider utils) 
        { 
            mUtils = utils as GoogleplayUtils; 
        }

        public override void Start(Transform parentTrans)
        {
            UnityCallback callBack = new UnityCallback(this, mUtils);
            mUtils.ActivityClassCaller.CallStatic("gaeaplatformSetUnityCaller", callBack);
        }

        /*  判断平台SDK是否初始化完毕  */
        public override bool HasInited{get{return true;} }

        /*  获取设备的唯一ID  */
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
            return mUtils.ActivityClassCaller.CallStatic<string>("GetAdvertisingId");
        }

        public override long GetFlag()
        {
            return PlatformFlag.HasUserCenter
                | PlatformFlag.HasPurchaseLock
                | PlatformFlag.GetProductListFromSDK;
        }

        #endregion

        #region Optional

        public override void OpenUserCenter(int realmId, string playerId)
        {
            mUtils.CallNativeWithArgs("gaeaplatformOpenUserCenter", realmId.ToString(), playerId);
        }

        public override void SetLanguage(Locale locale)
        {
            mUtils.CallNativeWithArgs("gaeaplatformSetLanguage", Utils.GetCompatibleLanguage(locale));
        }

        public override void CallCustomerService(string realmId, string userId, string playerName,
            string language, string createdAt, string totalCharge)
        {
            // Reads mUserData.weltevelId, so a saved login is required; the userId parameter is
            // not sent, and the returned bool is discarded.
            mUtils.CallNativeWithArgs<bool>("gaeaplatformCallZendesk", mUserData.weltevelId, createdAt, language, realmId,
                playerName, totalCharge);
        }

        public override List<PlatformProductInfo> GetProductList()
        {
            // A logged-in user must exist before the list is fetched.
            Utils.AssertNotNull(mUserData);
            string jsonString = mUtils.CallNative<string>("gaeaplatformGetPurchaseItemListJSON");
            // The JSON is an object of objects. The outer keys are ignored, and each inner object
            // must hold Sku, PayAmount, PayCurrency, Description, Price, Type and Title, or the
            // indexer throws KeyNotFoundException.
            var resultDict = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(jsonString);
            var retProductList = new List<PlatformProductInfo>(); 
            // The cache is rebuilt on each call from the same objects put in the returned list.
            mProductList.Clear();

            foreach (var item in resultDict)
            {
                var tempRectInfo = new GPPlatformProductInfo();
                tempRectInfo.productId = item.Value["Sku"];
                tempRectInfo.amount = item.Value["PayAmount"];
                tempRectInfo.currencyType = item.Value["PayCurrency"];
                tempRectInfo.description = item.Value["Description"];
                tempRectInfo.price = item.Value["Price"];
                tempRectInfo.productType = item.Value["Type"];
                tempRectInfo.title = item.Value["Title"];
                retProductList.Add(tempRectInfo);
                mProductList.Add(tempRectInfo);
            }

            return retProductList;
        }

        public override void Purchase(int realmId, string playerId, string productId)
        {
            // A product id not in the last fetched list returns silently without calling Java.
            GPPlatformProductInfo localProduct = mProductList.Find(obj => obj.productId == productId);
            if (localProduct == null)
            {
                return;
            }

            mUtils.CallNativeWithArgs("gaeaplatformPurchase", localProduct.productId, localProduct.title,
                realmId.ToString(), playerId);
        }

        #endregion

        public void OnSwitchAccountRequest()
        {
            bool isZh = ApplicationProxy.IsChineseLocale;
            string zh_str = isZh ? "已检测到新的Google账号，您确定要切换账号吗？" : "New Google Account detected. Are you sure you want to switch accounts?";
            string zh = isZh ? "好的" : "OK";
            string no = isZh ? "取消" : "Cancel";
            // In this Type2 dialog, OK clears the local login data and asks Java to switch, while
            // Cancel logs the choice and asks Java to cancel the switch.
            mUtils.AlertDialog(string.Empty, zh_str, (int)ConfirmationDialogProxy.ConfirmationType.Type2, zh, ()=>
                {
                    // Clearing first leaves UserData null during the switch, so the next
                    // manual-login callback saves the new account instead of comparing ids.
                    ClearPlatformLoginData();

                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.SelectSwapAccount,
                        true);

                    mUtils.CallNative("gaeaplatformPerformSwitchAccount");

                    // The app restarts only once game status is Zombie or later.
                    if (GStatusMgr.Instant.CurrentStatus >= GStatusMgr.Status.Zombie)
                    {
                        App.Restart(LoadingLogProxy.RestartReason.SwitchAccount);
                    }
                }, 
                no, ()=> 
                {
                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.SelectNoSwapAccount,
                        true);

                    mUtils.CallNative("gaeaplatformCancelSwitchAccount");

                }); 
        }

        public void SavePlatformLoginData(string userType, string jsonData)
        {
            // Every listed key must be present, or the indexer throws. Flags are true only for the
            // exact string 1, so is_gs set to 0 or to true both give false.
            Dictionary<string, string> userDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonData);
            var userData = new GPPlatformData();
            userData.userType = userType;
            userData.isActivated = userDict["activated"].Equals("1") ? true : false;
            userData.weltevelNickName = userDict["expand_user_name"];
            userData.isGoogleplay = userDict["is_gs"].Equals("1") ? true : false;
            userData.isNewUser = userDict["is_newuser"].Equals("1") ? true : false;
            userData.isNeedBind = userDict["need_bind"].Equals("1") ? true : false;
            userData.sign = userDict["sign"];
            userData.weltevelId = userDict["user_id"];
            userData.weltevelName = userDict["user_name"];
            // mUserData is replaced only after every field has been read.
            mUserData = userData;
        }

        void ClearPlatformLoginData()
        {
            mUserData = null;
        }

        public void OnGoogleplayLoginFailed(string reason)
        {
            // Only these four reasons show the guest-continue dialog; a cancelled login or any
            // other reason shows nothing.
            switch (reason)
            {
                case "Failed_Connection":
                case "Failed_GetPlayer":
                case "Failed_Excetpion":
                case "Failed_Others":

                    App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.ShowGoogleRetryDialog,
                        true);

                    bool isZh = ApplicationProxy.IsChineseLocale;
                    string zh = isZh ? "好的" : "OK";
                    string zh_msg = ApplicationProxy.IsChineseLocale ? "登录Google帐号失败，将以游客身份继续." : "Failed to log in to Google Account, continue as guest.";
                    mUtils.AlertDialog(string.Empty, zh_msg, (int)ConfirmationDialogProxy.ConfirmationType.Type3, zh, null); 
                    break;
                case "Failed_Canceled":
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
