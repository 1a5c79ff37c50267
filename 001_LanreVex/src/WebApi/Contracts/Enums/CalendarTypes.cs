/*
 * Holds calendar period codes in two forms: single-letter short codes and lowercase words, with
 * the words also given with a -tools suffix.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class CalendarTypes
    {
        public const string DailyShort = "D";
        public const string WeeklyShort = "W";
        public const string MonthlyShort = "M";

        public const string Daily = "daily";
        public const string Weekly = "weekly";
        public const string Monthly = "monthly";
        public const string DailyTools = "daily-tools";
        public const string WeeklyTools = "weekly-tools";
        public const string MonthlyTools = "monthly-tools";
    }
}
