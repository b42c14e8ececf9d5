using System;
using proto_structs;

/// <summary>
/// The helpers of Utils that read the player's state and settings.
/// </summary>
public static partial class Utils
{
    /// <summary>
    /// A setting of the current player stored under the tag, e.g. tag "march_team" and key
    /// "power" read the player setting "march_team_power".
    /// </summary>
    public static string GetPlayerConfig(string tag, string key, string defaultValue = "")
    {
        return GameUtils.GetPlayerConfig(tag + "_" + key, defaultValue);
    }

    public static string GetCompatibleLanguage(Locale locale)
    {
        return CommentProxy.GetCompatibleLanguage(locale);
    }

    /// <summary>
    /// The player's creation time as month, day and year, e.g. "03172015".
    /// </summary>
    public static string TranslatePlayerCreateAt(long createAt)
    {
        DateTime time = TimeFormatter.TimeToDateTime((ulong)createAt);
        return time.ToString("MMddyyyy", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The asset of the prefix made for the game's language ("prefix_EN" for English), when there
    /// is one; otherwise the English one.
    /// </summary>
    public static string GetResNameAccordingToLocale(string prefix, Type type)
    {
        string name = prefix + "_" + App.ProxyMgr.ApplicationProxy.ApplicationLocale;
        if (App.ResMgr.Contains(type, name))
        {
            return name;
        }
        return prefix + "_" + Locale.EN;
    }
}
