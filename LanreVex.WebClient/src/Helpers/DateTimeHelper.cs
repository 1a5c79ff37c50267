/*
 * Extension that formats a date as yyyy-MM-dd for URLs and drops the time.
 */
using System;

namespace LanreVex.WebClient.Helpers
{
    public static class DateTimeHelper
    {
        public static string ToUrlDate(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }
    }
}
