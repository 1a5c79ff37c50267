/*
 * Helpers that replace an unset DateTime with a fallback and shorten TimeSpan text.
 */
namespace LanreVex.WebApiLibs.Extensions;
using System;

public static class DateTimeExtensions
{
    public static DateTime DefaultIfEmpty(this DateTime dateTime, DateTime defaultDateTime)
    {
        return dateTime == default ? defaultDateTime : dateTime;
    }

    public static string ToShortString(this TimeSpan timeSpan)
    {
        // Keeps the first five characters, so 01:30:00 becomes "01:30".
        return timeSpan.ToString().Substring(0, 5);
    }
}
