/*
 * Turns a dashed key into a fixed 13-character form made of three segments of 2, 4 and 7
 * characters. The dashes are stripped first, and the input is returned as-is when that leaves an
 * empty string or already 13 characters. Otherwise the key is split on dashes. Three parts are
 * each padded or cut to their width and then joined. Two parts are joined with no padding.
 */
using System;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class AcKeyHelper
    {
        /// <summary>
        /// The three widths add up to 13, the only dash-free length that Format returns unchanged.
        /// </summary>
        public const int DocKeyLenYearDefault = 2;
        public const int DocKeyLenDocTypeDefault = 4;
        public const int DocKeyLenNumberDefault = 7;

        public static string Format(string acKey) 
        {
            if (acKey == null)
                return acKey;
            string AcDocType = string.Empty;
            string AcDocYear = string.Empty;
            string AcDocOrder = string.Empty;
            // A key whose dashed form totals 13 characters after removing dashes, such as
            // "24-PRO0-0000015", comes back as "24PRO00000015" with no padding.
            string rezultat = acKey.Replace("-", "");
            if (string.IsNullOrEmpty(rezultat) || rezultat.Length == 13)
                return rezultat;
            var strArr = acKey.Split("-");
            if (strArr.Length == 3) { 
                AcDocType = strArr[0];
                AcDocYear = strArr[1];
                AcDocOrder = strArr[2];
            } else if (strArr.Length == 2)
            {
                AcDocType = strArr[0];
                AcDocYear = strArr[1];
                // Two-part keys skip all padding, so "AB-12" gives "AB12".
                return AcDocType + AcDocYear;
            }
 
            // The first segment is filled with trailing zeros, or else cut to its last two
            // characters, so "2024" becomes "24" and "7" becomes "70".
            if (AcDocType.Length < DocKeyLenYearDefault)
            {
                for (int i = AcDocType.Length; i < DocKeyLenYearDefault; i++)
                {
                    AcDocType = AcDocType + "0";
                }
            } else
            {
                if (AcDocType.Length > DocKeyLenYearDefault)
                    AcDocType = AcDocType.Substring(AcDocType.Length - DocKeyLenYearDefault, DocKeyLenYearDefault);
            }
            //Ce je dolžina manj od 4 dodaj 0-je ostalo potem.
            if (AcDocYear.Length < DocKeyLenDocTypeDefault)
            {
                for (int i = AcDocYear.Length; i < DocKeyLenDocTypeDefault; i++)
                {
                    AcDocYear = AcDocYear + "0";
                }
            }
            else
            {
                // A segment that is too long keeps its first four characters, so "ABCDE" becomes
                // "ABCD".
                if (AcDocYear.Length > DocKeyLenDocTypeDefault)
                    AcDocYear = AcDocYear.Substring(0, DocKeyLenDocTypeDefault);
            }
            //Ce je dolžina manj od 7 dodaj 0-je spredaj
            if (AcDocOrder.Length < DocKeyLenNumberDefault)
            {
                // Zeros go in front here, so "15" becomes "0000015"; a longer segment keeps its
                // first seven characters.
                for (int i = AcDocOrder.Length; i < DocKeyLenNumberDefault; i++)
                {
                    AcDocOrder = "0" + AcDocOrder;
                }
            }
            else
            {
                if (AcDocOrder.Length > DocKeyLenNumberDefault)
                    AcDocOrder = AcDocOrder.Substring(0, DocKeyLenNumberDefault);
            }

            // Worked example: "24-PRO-15" gives "24" + "PRO0" + "0000015" = "24PRO00000015".
            rezultat = AcDocType + AcDocYear + AcDocOrder;
            return rezultat;
        }
    }
}
