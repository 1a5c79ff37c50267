/*
 * Converts number strings to decimal, int and double, and formats decimals back into a fixed text
 * form. A static constructor prepares two formats that all the methods share: the current
 * culture's format, captured once at first use, and an invariant clone with ',' as the decimal
 * separator and '.' as the group separator. Each parser returns 0 for null, empty or unparsable
 * input instead of throwing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;

namespace LanreVex.WebApi.Contracts.Helpers
{
    public static class CastingHelper
    {
        private static NumberFormatInfo invNumFormat;
        private static NumberFormatInfo numberFormat;

        static CastingHelper()
        {
            // InvariantCulture's number format is read-only, so it is cloned before its separators
            // are changed; setting them on the original would throw.
            invNumFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            invNumFormat.NumberDecimalSeparator = ",";
            invNumFormat.NumberGroupSeparator = ".";
        }

        public static decimal StringToDecimal(string stringValue)
        {
            decimal result = 0.0m;

            if (string.IsNullOrEmpty(stringValue))
            {
                return result;
            }

            // Strips the group separator captured at first use, then parses with the culture
            // current at call time; with ',' as the decimal and '.' as the group separator,
            // "1.234,56" becomes "1234,56" and then 1234.56.
            decimal.TryParse(stringValue.Replace(numberFormat.NumberGroupSeparator, ""), out result);
            return result;
        }

        public static int StringToInteger(string stringValue)
        {
            int result = 0;

            if (string.IsNullOrEmpty(stringValue))
            {
                return result;
            }

            // Cuts the string at the decimal separator, so the value is truncated rather than
            // rounded: "1.234,99" becomes "1.234", then 1234. Values beyond int range fail to
            // parse and give 0.
            int decimalsIndex = stringValue.IndexOf(numberFormat.NumberDecimalSeparator);
            if (decimalsIndex > -1)
            {
                stringValue = stringValue.Substring(0, decimalsIndex);
            }

            int.TryParse(stringValue.Replace(numberFormat.NumberGroupSeparator, ""), out result);
            return result;
        }

        public static double StringToDouble(string stringValue)
        {
            double result = 0.0;

            if (string.IsNullOrEmpty(stringValue))
            {
                return result;
            }

            double.TryParse(stringValue.Replace(numberFormat.NumberGroupSeparator, "").Replace(numberFormat.NumberDecimalSeparator, "."), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public static decimal StringToDecimalDb(string stringValue)
        {
            decimal result = 0.0m;

            if (string.IsNullOrEmpty(stringValue))
            {
                return result;
            }

            decimal.TryParse(stringValue.Replace(invNumFormat.NumberGroupSeparator, "").Replace(invNumFormat.NumberDecimalSeparator, invNumFormat.NumberGroupSeparator), NumberStyles.Any, invNumFormat, out result);
            return result;
        }

        public static string DecimalToStringDb(decimal number)
        {
            // N2 with the adjusted format rounds to two places and groups thousands, so 1234.5m
            // gives "1.234,50".
            return number.ToString("N2", invNumFormat);
        }
    }
}
