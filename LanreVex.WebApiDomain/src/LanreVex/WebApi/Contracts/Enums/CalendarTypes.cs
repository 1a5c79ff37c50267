/*
 * Holds calendar view codes in one-letter, full-name and tools forms, and the colors for event,
 * absence, travel order and event document entries.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class CalendarTypes
    {
        /// <summary>
        /// D, W and M are the one-letter forms of daily, weekly and monthly.
        /// </summary>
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

    public static class CaseEventColorCode
    {
        /// <summary>
        /// Each color is a hex string in #RRGGBB form.
        /// </summary>
        public const string Event = "#DEEFDD";
        public const string Absence = "#F0E1E8";
        public const string TravelOrder = "#E3E8EE";
        public const string EventDocument = "#FEF3C7";
    }    
}
