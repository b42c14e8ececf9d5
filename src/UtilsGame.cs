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
    /// Whether the tile at c belongs to the player's camp, as the march time reckons it.
    /// </summary>
    public static bool IsMyCamp(this Coord c)
    {
        MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(c);
        return tile != null && tile.IsSameCamp((int)App.ProxyMgr.PlayerProxy.player.campType);
    }

    /// <summary>
    /// The comment page with the player's details as its query; the page's address is the table
    /// parameter comment_url.
    /// </summary>
    public static string GenURL(string userId, string createDate, string consumeGold, string langCode, string realm, string playerName)
    {
        GDSKit.parameter page = GDSKit.parameter.GetInstance("comment_url");
        string address = page != null ? page.parameter_value : string.Empty;
        return address + "?user_id=" + Uri.EscapeDataString(userId) + "&create_date=" + Uri.EscapeDataString(createDate)
            + "&consume_gold=" + Uri.EscapeDataString(consumeGold) + "&lang=" + Uri.EscapeDataString(langCode)
            + "&realm=" + Uri.EscapeDataString(realm) + "&player_name=" + Uri.EscapeDataString(playerName);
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
