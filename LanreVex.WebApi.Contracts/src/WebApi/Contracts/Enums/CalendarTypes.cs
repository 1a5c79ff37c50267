namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// The short one-letter codes and the longer route-style names are two separate sets. The tools
    /// variants stand alongside the plain views.
    /// </summary>
    public static class CalendarTypes
    {
        /// <summary>
        /// Type of calendar where all the events are shown in the same list
        /// </summary>
        public const string DailyShort = "D";

        /// <summary>
        /// Type of calendar where the events are shown for the whole work week
        /// </summary>
        public const string WeeklyShort = "W";

        /// <summary>
        /// Type of calendar where the events are shown for the whole month
        /// </summary>
        public const string MonthlyShort = "M";

        /// <summary>
        /// These are the long names of the same three calendar views.
        /// </summary>
        public const string Daily = "daily";
        public const string Weekly = "weekly";
        public const string Monthly = "monthly";
        public const string DailyTools = "daily-tools";
        public const string WeeklyTools = "weekly-tools";
        public const string MonthlyTools = "monthly-tools";
    }
}
