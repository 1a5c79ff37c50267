/*
 * String helpers for fallbacks, length-capped truncation, turning comma-decimal number text into
 * dot-decimal form, pulling numbers out of space-separated text, invariant decimal formatting and
 * converting time text to minutes.
 */
namespace LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;

public static class StringExtensions
{
    public static string DefaultIfEmpty(this string text, string defaultText)
    {
        return !string.IsNullOrEmpty(text) ? text : defaultText;
    }

    public static string SubstringSecure(this string text, int length)
    {
        // Null stays null, because the lifted comparison is false and text is returned as is.
        return text?.Length > length ? text.Substring(0, length) : text;
    }

    public static string ToNumberFormat(this string text)
    {
        // "1.234,56" becomes "1234.56": dots are dropped as thousands separators before the comma
        // becomes the decimal point.
        return text?.Replace(".", "")?.Replace(",", ".");
    }

    public static IEnumerable<decimal> ExtractAmounts(this string text)
    {
        List<decimal> amountsValue = new List<decimal>();

        if (text is not null)
        {
            string[] splittedText = text.Split(' ');

            foreach (string s in splittedText)
            {
                // Each word gets the same conversion as ToNumberFormat and is parsed invariantly;
                // "Total 1.234,50" yields 1234.50, "1.5" yields 15, and words that are not numbers
                // are skipped.
                if (decimal.TryParse(s?.Replace(".", "")?.Replace(",", "."), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out decimal value))
                {
                    amountsValue.Add(value);
                }
            }
        }
        return amountsValue;
    }

    public static string ToStringNumber(this decimal number)
    {
        return number.ToString(CultureInfo.InvariantCulture);
    }
    public static string ToStringNumber(this decimal? number)
    {
        return number == null ? string.Empty : number.Value.ToString(CultureInfo.InvariantCulture);
    }
    public static int ToMinutesFromTime(this string time)
    {
        // A failed parse leaves span at zero, giving 0; "01:30" gives 90.
        TimeSpan.TryParse(time, out TimeSpan span);
        return (int)span.TotalMinutes;
    }
}
