/*
 * Formats a minute count as a 24-hour "HH:mm" string, wrapping counts of a day or more, so 1500
 * becomes 60 and shows as "01:00".
 */
namespace LanreVex.WebApiDomain.Helpers;

public static class TimeFormatHelper
{
    private const int MinutesPerDay = 24 * 60; // 1440

    public static string MinutesToTimeString(int minutes)
    {
        var normalized = minutes >= MinutesPerDay ? minutes % MinutesPerDay : minutes;
        var hours = normalized / 60;
        var mins = normalized % 60;
        return $"{hours:D2}:{mins:D2}";
    }

    public static int NormalizeMinutes(int minutes)
    {
        if (minutes < MinutesPerDay) return minutes;
        return minutes % MinutesPerDay;
    }
}
