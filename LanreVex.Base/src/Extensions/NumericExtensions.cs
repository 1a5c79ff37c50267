/*
 * Formats doubles as grouped numbers with two decimals (the "N" format) and can shorten large
 * values with an M or K suffix; ToCurrency adds a currency sign taken from translations. The
 * overloads without a culture use de-DE, so 1234.5 becomes "1.234,50".
 */
using System.Globalization;
using LanreVex_Data.Localizations;

namespace LanreVex.Base.Extensions
{
    public static class NumericExtensions
    {
        public static string ToNumeric(this double value, bool shortValue = false)
        {
            return ToNumeric(value, CultureInfo.CreateSpecificCulture("de-DE"), shortValue);
        }

        public static string ToNumeric(this double value, CultureInfo cultInfo, bool shortValue = false)
        {
            // Only values above the limits are shortened: 1500000 gives "1,50M" and 2500 gives
            // "2,50K" in de-DE, and negative values are never shortened.
            if (shortValue)
            {
                if (value > 1000000)
                    return (value / 1000000).ToString("N", cultInfo) + "M";
                if (value > 1000)
                    return (value / 1000).ToString("N", cultInfo) + "K";
            }

            return value.ToString("N", cultInfo);
        }

        public static string ToCurrency(this double value, bool shortValue = false)
        {
            return ToCurrency(value, CultureInfo.CreateSpecificCulture("de-DE"), shortValue);
        }

        public static string ToCurrency(this double value, CultureInfo cultInfo, bool shortValue = false)
        {
            var output = value.ToNumeric(cultInfo, shortValue);
            string currencySign = Localizer.Loc.GetTranslation("CurrencySignLeft");
            // A non-empty left sign goes before the number with a space between; otherwise the
            // right sign goes after the number.
            if (!string.IsNullOrEmpty(currencySign))
                return currencySign + " " + output;
            else
            {
                currencySign = Localizer.Loc.GetTranslation("CurrencySignRight");
                return output + " " + currencySign;
            }
        }
    }

    
}
