/*
 * Holds the accepted date input formats and small nullable DateTime adjustments.
 */
namespace LanreVex.WebApi.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Day-first formats with dots or slashes and two- or four-digit years, plus
        /// year-month-day.
        /// </summary>
        public static readonly string[] SupportedDateFormats = new[]
        {
            "dd.MM.yyyy", "d.M.yyyy",
            "dd.MM.yy", "d.M.yy",
            "dd/MM/yyyy", "d/M/yyyy",
            "yyyy-MM-dd"
        };

        public static DateTime? ToDateWithTime(DateTime? date, TimeSpan? time)
        {
            if (date == null)
                return null;

            // A null time returns the date unchanged. For example 14:30 added to a midnight date
            // gives 14:30 that day.
            return time != null ?
                date.Value.Add(time.Value) :
                date;
        }

        public static DateTime? TrimToMinutes(DateTime? date)
        {
            if (date == null || date == null)
                return null;

            // Drops seconds and smaller parts but keeps the DateTimeKind.
            return new DateTime(date.Value.Year, date.Value.Month, date.Value.Day,
                                date.Value.Hour, date.Value.Minute, 0, date.Value.Kind);
        }
    }
}
