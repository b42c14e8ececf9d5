using System.Collections.Generic;
using UnityEngine;
using proto_structs;

namespace GamePlatform
{
    /// <summary>
    /// Capability bits a platform SDK reports through GetFlag.
    /// </summary>
    public static class PlatformFlag
    {
        public const long HasUserCenter = 1 << 0;
        public const long HasPurchaseLock = 1 << 1;
        public const long GetProductListFromSDK = 1 << 2;
        public const long HasLogoutBtn = 1 << 3;
        public const long NeedSdkExitGame = 1 << 4;
    }

    /// <summary>
    /// The account a platform sign-in gave.
    /// </summary>
    public abstract class PlatformData
    {
        public abstract string MobileId { get; }
        public abstract string Channel { get; }
        public abstract string Token { get; }

        public virtual string UserName
        {
            get { return string.Empty; }
        }
    }

    /// <summary>
    /// A product as a platform store lists it.
    /// </summary>
    public abstract class PlatformProductInfo
    {
        public abstract string ProductId { get; }
        public abstract string PriceStr { get; }
    }

    /// <summary>
    /// A platform's sign-in, payment and service SDK. Init, Start and the device ids are what
    /// every platform has; the rest does nothing unless the platform offers it.
    /// </summary>
    public abstract class PlatformSDK
    {
        public abstract PlatformData UserData { get; }

        public abstract void Init(IUtilsProvider utils);

        public abstract void Start(Transform parentTrans);

        public abstract bool HasInited { get; }

        public abstract string GetWeltevelDeviceId();

        public abstract string GetWeltevelDeviceId1();

        public abstract string GetWeltevelDeviceId2();

        public abstract long GetFlag();

        public virtual string GetChannel()
        {
            return UserData != null ? UserData.Channel : string.Empty;
        }

        public virtual void Login()
        {
        }

        public virtual void Logout()
        {
        }

        public virtual void ExitGame()
        {
        }

        public virtual void OpenUserCenter(int realmId, string playerId)
        {
        }

        public virtual void SetLanguage(Locale locale)
        {
        }

        public virtual void CallCustomerService(string realmId, string userId, string playerName,
            string language, string createdAt, string totalCharge)
        {
        }

        public virtual void UploadPlayerData(string type, string playerId, string playerName, uint level,
            uint realmId, string realmName, long createAt, long levelChangeAt)
        {
        }

        public virtual List<PlatformProductInfo> GetProductList()
        {
            return new List<PlatformProductInfo>();
        }

        /// <summary>
        /// A purchase of a product the store listed. Where the platform has no store, nothing is
        /// bought.
        /// </summary>
        public virtual void Purchase(int realmId, string playerId, string productId)
        {
        }

        public virtual void Purchase(int realmId, string playerId, uint playerLevel, string playerName,
            string productId, string productName, int price)
        {
        }

        public virtual void Purchase(string appProductId, int propCount,
            string productId, string productName, string productDesc,
            int realmId, string realmName, string playerId, string playerName, uint playerLevel,
            string price, string extension, string order_id)
        {
        }

        public virtual void Purchase(string productId, string orderId, string productName, string productDesc,
            string realmId, string realmName, string playerId, string playerName, string playerLevel,
            string price, string extension)
        {
        }

        public virtual void Purchase(string realmId, string realmName, string playerId, string playerLevel,
            string playerName, string orderId, string price, string productId, string productName,
            string productDesc, string extension, string count)
        {
        }
    }
}
