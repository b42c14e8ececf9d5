using System;
using System.Text;

/// <summary>
/// Turns second counts and Unix times into the texts the screens show.
/// </summary>
public static class TimeFormatter
{
    private static readonly DateTime sEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// A duration as its units from the largest one that is not zero, e.g. 3725 gives "1h 2m 5s";
    /// maxUnits (when not -1) keeps only that many units, so 3725 with 2 gives "1h 2m". Zero or less
    /// gives "0s".
    /// </summary>
    public static string FormatH2M2S2Trim(int seconds, int maxUnits = -1)
    {
        if (seconds <= 0)
        {
            return "0s";
        }
        int[] values = { seconds / 86400, seconds / 3600 % 24, seconds / 60 % 60, seconds % 60 };
        string[] units = { "d", "h", "m", "s" };
        StringBuilder builder = new StringBuilder();
        int shown = 0;
        for (int i = 0; i < values.Length; ++i)
        {
            if (shown == 0 && values[i] == 0)
            {
                continue;
            }
            if (maxUnits != -1 && shown >= maxUnits)
            {
                break;
            }
            if (shown > 0)
            {
                builder.Append(' ');
            }
            builder.Append(values[i]).Append(units[i]);
            ++shown;
        }
        return builder.ToString();
    }

    /// <summary>
    /// A duration as hours, minutes and seconds of two digits each, e.g. 3725 gives "01:02:05";
    /// hours go past 99 as they need.
    /// </summary>
    public static string FormatH2M2S2Colon(int seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// How long ago a mail came, in its largest unit, e.g. 7300 seconds gives "2h ago".
    /// </summary>
    public static string FormatForMailDisplay(ulong secondsAgo)
    {
        int seconds = secondsAgo > int.MaxValue ? int.MaxValue : (int)secondsAgo;
        if (seconds < 60)
        {
            return "<1m ago";
        }
        return FormatH2M2S2Trim(seconds, 1) + " ago";
    }

    public static DateTime TimeToDateTime(ulong unixSeconds)
    {
        return sEpoch.AddSeconds(unixSeconds);
    }

    /// <summary>
    /// A server time (Unix seconds) as a UTC date.
    /// </summary>
    public static DateTime ServerTimeToUTC(ulong serverTime)
    {
        return TimeToDateTime(serverTime);
    }

    /// <summary>
    /// A Unix time as "yyyy-MM-dd HH:mm:ss UTC".
    /// </summary>
    public static string TimeStampToUTC(ulong unixSeconds)
    {
        return TimeToDateTime(unixSeconds).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " UTC";
    }
}
