/*
 * Platform utilities contract: app version, a file check, device and IP identifiers, launching an
 * app by scheme, alert dialogs and an iOS review prompt, plus tags naming alert situations.
 */
using System;

namespace GamePlatform
{
    public interface IUtilsProvider
    {
        string GetAppVersion();

        string CheckFileWithError();

        string GetDeviceId();

        string GetDeviceLogId();

        string GetIpAddress();

        string GetDeviceInfo();

        void LaunchAppWithScheme(string scheme);

        void AlertDialog(string title, string message, int confirmType, string confirmStr, Action confirmCB);

        /// <summary>
        /// This overload adds a second button: cancelStr labels it and cancelCB runs when it is
        /// chosen.
        /// </summary>
        void AlertDialog(string title, string message, int confirmType, string confirmStr, Action confirmCB, string cancelStr, Action cancelCB);

        void ShowIOSReviewAlert(string url);

    }

    public enum AlertTag
    {
        ExitGame,
        FileCheckError,
        SwipGoogleAccount,
        RetryGoogleplayLogin,
        PlatformInitFailed,
        PlatformLoginFailed,
        RetryPlatformInit,
        ConfirmSwitchUser,
        RetryPlatformAutoLogin,
        RetryPlatformManualLogin,
        PlatformNetworkError
    }
}
