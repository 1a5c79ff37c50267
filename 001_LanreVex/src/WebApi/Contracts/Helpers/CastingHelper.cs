/*
 * Converts number text to decimal, int and double and formats decimals back, in two styles. The
 * first three methods follow the current culture's separators, captured once when the class is
 * first used; the two Db methods use a fixed format with a comma decimal and a dot group
 * separator, whatever the culture. Every parse returns 0 for null, empty or unparseable input
 * instead of throwing.
 */
using System;

namespace LanreVex.WebApi.Contracts.Helpers
{
    public static class CastingHelper
    {
        private static System.Globalization.NumberFormatInfo invNumFormat;
        private static System.Globalization.NumberFormatInfo numberFormat;

        static CastingHelper()
        {
            // Clone is needed because the invariant culture's format is read-only, and setting its
            // separators would throw.
            invNumFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone();
            numberFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            //Numbers in json: 12345,9 ; Numbers in database 12.345,90
            invNumFormat.NumberDecimalSeparator = ",";
            invNumFormat.NumberGroupSeparator = ".";
        }

        public static decimal StringToDecimal(string stringValue)
        {
            decimal value = 0.0m;
            if (String.IsNullOrEmpty(stringValue))
            {
                return value;
            }

            // With a comma-decimal culture, "1.234,5" loses its dots and parses as 1234.5.
            Decimal.TryParse(stringValue.Replace(numberFormat.NumberGroupSeparator, ""), out value);
            return value;
        }

        public static int StringToInteger(string stringValue)
        {
            int value = 0;
            if (String.IsNullOrEmpty(stringValue))
            {
                return value;
            }

            // Cuts at the decimal separator without rounding, so with a comma-decimal culture
            // "12,9" gives 12 and "-3,9" gives -3.
            int decimalIdx = stringValue.IndexOf(numberFormat.NumberDecimalSeparator);
            if (decimalIdx > -1)
            {
                stringValue = stringValue.Substring(0, decimalIdx);
            }

            Int32.TryParse(stringValue.Replace(numberFormat.NumberGroupSeparator, ""), out value);
            return value;
        }

        public static double StringToDouble(string stringValue)
        {
            double value = 0.0;
            if (String.IsNullOrEmpty(stringValue))
            {
                return value;
            }

            // The current culture's group separators are removed and its decimal separator is
            // changed to a dot, and the result is parsed in the invariant culture.
            double.TryParse(stringValue.Replace(numberFormat.NumberGroupSeparator, "").Replace(numberFormat.NumberDecimalSeparator, "."),
                    System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
                    System.Globalization.CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static decimal StringToDecimalDb(string stringValue)
        {
            decimal value = 0.0m;
            if (String.IsNullOrEmpty(stringValue))
            {
                return value;
            }

            // A dot is always taken as a group separator, so "12.345,90" gives 12345.90 and "12.5"
            // gives 125.
            decimal.TryParse(stringValue.Replace(invNumFormat.NumberGroupSeparator, ""),
                    System.Globalization.NumberStyles.Any, invNumFormat, out value);
            return value;
        }
        public static string DecimalToStringDb(decimal number)
        {
            // Writes two decimals with dot groups, e.g. 12345.9 becomes "12.345,90", which
            // StringToDecimalDb reads back.
            return number.ToString("N2", invNumFormat);
        }
    }
}
