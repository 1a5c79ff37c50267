using System;

namespace LanreVex.WebApiDomain.Helpers
{
    /// <summary>
    /// Helper methods for AcKey handling in Pantheon model.
    /// </summary>
    public static class AcKeyHelper
    {
        public const int DocKeyLenYearDefault = 2;
        public const int DocKeyLenDocTypeDefault = 4;
        public const int DocKeyLenNumberDefault = 7;

        /// <summary>
        /// Formats the AcKey of a business document. The leading zero is not included if it is the first character.
        /// </summary>
        /// <param name="acKey">AcKey value from VRwInvoice, VRwPOrder or similar view models.</param>
        /// <returns>Formatted AcKey.</returns>
        public static string Format(string acKey)
        {
            // YY-DOCT-0000000 -> 2023-C801-0029809 -> YYDOCT0000000

            // null -> null
            if (acKey == null)
                return acKey;

            string acYear = string.Empty;
            string acDocType = string.Empty;
            string acNumber = string.Empty;

            // Hyphens are stripped first, so a key already in the compact 13-character form
            // (2+4+7) comes back unchanged.
            string acKeyWithoutHyphen = acKey.Replace("-", "");

            // empty or 13-char length -> acKeyWithoutHyphen
            if (string.IsNullOrEmpty(acKeyWithoutHyphen) || acKeyWithoutHyphen.Length == 13)
                return acKeyWithoutHyphen;

            string[] acKeyArr = acKey.Split("-");
            // Three parts are normalised below. Two parts are joined as given, with no padding or
            // trimming. Any other count leaves every part empty, so the result is thirteen zeros.
            if (acKeyArr.Length == 3)
            {
                acYear = acKeyArr[0];
                acDocType = acKeyArr[1];
                acNumber = acKeyArr[2];
            }
            else if (acKeyArr.Length == 2)
            {
                acYear = acKeyArr[0];
                acDocType = acKeyArr[1];
                return acYear + acDocType;
            }

            // YY - last two characters from YYYY substring
            if (acYear.Length < 2)
            {
                for (int i = acYear.Length; i < DocKeyLenYearDefault; i++)
                {
                    acYear += "0";
                }
            }
            else if (acYear.Length > 2)
            {
                acYear = acYear.Substring(acYear.Length - 2, 2);
            }

            // DOCT - first four characters from DOCTYPE substring
            if (acDocType.Length < 4)
            {
                for (int i = acDocType.Length; i < DocKeyLenDocTypeDefault; i++)
                {
                    acDocType += "0";
                }
            }
            else if (acDocType.Length > 4)
            {
                acDocType = acDocType.Substring(0, 4);
            }

            // AcNumber from first 7 characters
            if (acNumber.Length < 7)
            {
                for (int i = acNumber.Length; i < DocKeyLenNumberDefault; i++)
                {
                    acNumber = "0" + acNumber;
                }
            }
            else if (acNumber.Length > 7)
            {
                acNumber = acNumber.Substring(0, 7);
            }

            // return concat of YY-DOCT-0000000 without hyphen
            return acYear + acDocType + acNumber;
        }
    }
}
