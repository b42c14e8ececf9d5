/*
 * Contract for an analytics provider that is set up with a utilities provider and records platform
 * login, player creation, login, logout, level changes, guide completion, registration ids and
 * custom events.
 */
namespace GamePlatform
{
    public interface IDataSDKProvider
    {
        void Init(IUtilsProvider utils);

        void RecordPlatformLogin(string weltevelId, string channel);

        void RecordPlayerCreate(string playerId, string playerName, int playerLevel, string realmId, string realmName);

        /// <summary>
        /// realmId comes before playerLevel here, unlike the neighbouring methods, so positional
        /// arguments must follow each signature.
        /// </summary>
        void RecordPlayerLogin(string playerId, string playerName, string realmId, int playerLevel, string realmName);

        void RecordPlayerLogout();

        void RecordPlayerSetLevel(string playerId, int playerLevel, string playerName, string realmId, string realmName);

        void RecordFinishGuide(string playerId, int playerLevel, string playerName, string realmId, string realmName);

        void RecordRegisterRemoteNotificationId(string registeredId);

        void RecordCustomEvent(string content);
    }
}
