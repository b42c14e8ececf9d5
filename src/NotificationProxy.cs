using UnityEngine;

/// <summary>
/// Which device notifications (rows of the notification table) the player wants. Each is on
/// until switched off, and the choice is kept in the player prefs.
/// </summary>
public class NotificationProxy : Proxy
{
    private const string KEY_PREFIX = "NotificationState_";

    public bool GetNotificationState(int notificationId)
    {
        return PlayerPrefs.GetInt(KEY_PREFIX + notificationId, 1) != 0;
    }

    public void SetNotificationState(int notificationId, bool state)
    {
        PlayerPrefs.SetInt(KEY_PREFIX + notificationId, state ? 1 : 0);
        PlayerPrefs.Save();
    }
}
