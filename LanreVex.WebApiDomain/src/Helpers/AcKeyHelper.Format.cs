/*
 * Turns a document key into a 13-character form: a 2-character year, a 4-character document type
 * and a 7-character number. Format first drops dashes to spot a key that is already complete.
 * Otherwise it splits the dashed input into its pieces and pads or trims each piece to the lengths
 * in the three constants.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    public static class AcKeyHelper
    {
        /// <summary>
        /// The three lengths add up to 13, which is the length Format accepts as a finished key.
        /// </summary>
        public const int DocKeyLenYearDefault = 2;
        public const int DocKeyLenDocTypeDefault = 4;
        public const int DocKeyLenNumberDefault = 7;

        public static string? Format(string? acKey)
        {
            if (acKey == null)
            {
                return acKey;
            }

            string acYear = string.Empty;
            string acDocType = string.Empty;
            string acNumber = string.Empty;

            var finalAcKeyTemp = acKey.Replace("-", "");
            // A key that is 13 characters once its dashes are removed comes back without dashes,
            // so "24-3000-0000015" gives "2430000000015"; an input made only of dashes gives an
            // empty string.
            if (string.IsNullOrEmpty(finalAcKeyTemp) || finalAcKeyTemp.Length == 13)
            {
                return finalAcKeyTemp;
            }

            var parts = acKey.Split("-");
            if (parts.Length == 3)
            {
                acYear = parts[0];
                acDocType = parts[1];
                acNumber = parts[2];
            } else if (parts.Length == 2)
            {
                acYear = parts[0];
                acDocType = parts[1];
                // Two pieces are joined with no padding or trimming, so "24-300" gives "24300".
                return acYear + acDocType;
            }

            // With no dash, or with more than two dashes, all three pieces stay empty and the
            // result is thirteen zeros. A short year is padded with zeros on the right, and a long
            // one keeps its last two characters ("2024" gives "24").
            if (acYear.Length < DocKeyLenYearDefault)
            {
                for(int i=acYear.Length; i < DocKeyLenYearDefault; i++)
                {
                    acYear += "0";
                }
            }
            else if (acYear.Length > DocKeyLenYearDefault)
            {
                acYear = acYear.Substring(acYear.Length - DocKeyLenYearDefault, DocKeyLenYearDefault);
            }

            if(acDocType.Length < DocKeyLenDocTypeDefault)
            {
                for (int i = acDocType.Length; i < DocKeyLenDocTypeDefault; i++)
                {
                    acDocType += "0";
                }
            } else if (acDocType.Length > DocKeyLenDocTypeDefault)
            {
                acDocType = acDocType.Substring(0, DocKeyLenDocTypeDefault);
            }

            // Only the number is padded on the left; for example "24-300-15" gives "24" + "3000" +
            // "0000015". A long number keeps its first seven characters.
            if (acNumber.Length < DocKeyLenNumberDefault)
            {
                for (int i = acNumber.Length; i < DocKeyLenNumberDefault; i++)
                {
                    acNumber = "0" + acNumber;
                }
            } else if (acNumber.Length > DocKeyLenNumberDefault)
            {
                acNumber = acNumber.Substring(0, DocKeyLenNumberDefault);
            }

            return acYear + acDocType + acNumber;
        }
    }
}
