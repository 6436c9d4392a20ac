using System;

/// <summary>
/// Timestamps (seconds since 1970) and countdown texts.
/// </summary>
public static class TimeUtility
{
    static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Seconds since 1970 on the UTC clock, or on the local wall clock for DateTimeKind.Local.
    /// </summary>
    public static long GetTimestamp(DateTimeKind kind)
    {
        DateTime now = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
        return (long)(now - Epoch).TotalSeconds;
    }

    /// <summary>
    /// "mm:ss" under an hour, else "hh:mm:ss".
    /// </summary>
    public static string ToTimerString(long seconds)
    {
        return ToTimerString(seconds, seconds >= 3600, false);
    }

    /// <summary>
    /// "hh:mm:ss" (or "mm:ss" without hours); with days, a leading "Nd " once a day or more is
    /// left.
    /// </summary>
    public static string ToTimerString(long seconds, bool showHours, bool showDays)
    {
        TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
        string days = showDays && span.Days > 0 ? span.Days + "d " : string.Empty;
        long hours = showDays ? span.Hours : (long)span.TotalHours;
        if (showHours || hours > 0)
            return string.Format("{0}{1:00}:{2:00}:{3:00}", days, hours, span.Minutes, span.Seconds);
        return string.Format("{0}{1:00}:{2:00}", days, (long)span.TotalMinutes, span.Seconds);
    }

    /// <summary>
    /// A TimeSpan custom format, e.g. @"mm\:ss".
    /// </summary>
    public static string ToTimerString(long seconds, string format)
    {
        return TimeSpan.FromSeconds(Math.Max(0, seconds)).ToString(format);
    }

    /// <summary>
    /// The local date and time of a timestamp in seconds, in a DateTime format.
    /// </summary>
    public static string ToTimestampString(long seconds, string format)
    {
        return Epoch.AddSeconds(seconds).ToLocalTime().ToString(format);
    }

    /// <summary>
    /// How long ago a timestamp in seconds was, against the game's server time.
    /// </summary>
    public static string GetTimeBefore(long seconds)
    {
        long now = GameApp.Client != null ? GameApp.Client.ServerTime : GetTimestamp(DateTimeKind.Utc);
        long ago = Math.Max(0, now - seconds);
        if (ago < 60) return "just now";
        if (ago < 3600) return (ago / 60) + " min ago";
        if (ago < 86400) return (ago / 3600) + " h ago";
        return (ago / 86400) + " d ago";
    }
}
