using System.Linq;

namespace LanreVex.BackOffice.Validators
{
    /// <summary>
    /// Class for checking VAT numbers in different countries. Can be used for system wide validation.
    /// </summary>
    public class VATValidator
    {
        /// <summary>
        /// Property wich hold country codes that are valid
        /// </summary>
        private static string[] countryCodes = new[] {
        "AT", "ATU", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI",
        "FR", "DE", "EL", "HU", "IE", "IT", "LV", "LT", "LU", "MT",
        "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE","MK","ME", "UA", "BA", "RS"
        };

        /// <summary>
        /// Method that checks format of VAT numbers in different countries via different algorithms
        /// </summary>
        /// <param name="vat"></param>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        public static bool IsValid(string vat, string countryCode)
        {            
            if (vat == null)
                return false;

            // Surrounding spaces are removed before the prefix check, so " SI12345678" is still
            // recognised as a Slovenian number.
            vat = vat.Trim();
            if(countryCodes.Where(v => vat.StartsWith(v)).Any())
            {
                // The first matching code in array order wins, so "AT" is matched before "ATU" and
                // an input like "ATU12345678" leaves "U12345678" for the Austrian check.
                countryCode = countryCodes.Where(v => vat.StartsWith(v)).First();
                // Replace removes every occurrence of the code, not only the leading one, so the
                // prefix letters must not appear again inside the digits.
                vat = vat.Replace(countryCode, "");
            }
            // A missing or unlisted country code falls back to Slovenian rules, so an unknown
            // country is checked as an 8 digit number with the mod 11 check digit.
            if (countryCode == null || !countryCodes.Contains(countryCode))
                countryCode = "SI";

            switch (countryCode)
            {
                case "HR":
                    return isVATValidHR(vat);
                case "RS":
                    return IsVATValidGeneric(vat, 9, 9) || IsVATValidGeneric(vat, 13, 13);
                case "SI":
                case "BA":
                // "YU" is not in the country list and is replaced by "SI" above, so this label is
                // only reached through that fallback.
                case "YU": 
                case "ME":
                    return IsVATValidGeneric(vat, 8, 8) && ControlNumberCheck8(vat);
                case "MK":
                    return isVATValidMK(vat);
                case "IT":
                    return IsVATValidGeneric(vat, 11, 11);
                case "HU":
                    return IsVATValidGeneric(vat, 8, 8);
                case "CY":
                    return vat.Length == 9 && IsNumeric(vat.Substring(0, 8)) && char.IsLetter(vat[8]);
                case "BG":
                    return IsVATValidGeneric(vat, 9, 10);
                case "RO":
                    return IsVATValidGeneric(vat, 2, 10);
                case "UA":
                    return IsVATValidGeneric(vat, 10, 10);
                case "AT":
                    return IsVATValidAT(vat);
                // Listed countries without a rule of their own always pass.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Croatia VAT Check (Checks OIB for Validity)
        /// </summary>
        /// <param name="oib">string</param>
        /// <returns>bool</returns>
        private static bool isVATValidHR(string oib)
        {
            // so if length isn't 11 then this is not valid OIB
            if (!IsNumeric(oib) || oib.Length != 11)
                return false;

            // declare variables
            double q = 10;
            int i;

            // Only the first ten digits feed the running value; the eleventh is the check digit
            // compared at the end.
            for (i = 0; i < 10; i++)
            {
                q = q + double.Parse(oib.Substring(i, 1));
                q = q % 10;
                // A zero remainder is replaced by 10, so q after the doubling and mod 11 always
                // stays between 1 and 10.
                q = q == 0 ? 10 : q;
                q = q * 2;
                q = q % 11;
            }

            double c = 11 - q;
            // Example: when q ends at 1, c is 10, which maps to check digit 0.
            c = c == 10 ? 0 : c;

            return c == int.Parse(oib.Substring(oib.Length - 1));
            
        }

        /// <summary>
        /// Checks whether the string consists of digits only
        /// </summary>
        /// <param name="num">string</param>
        /// <returns>bool</returns>
        private static bool IsNumeric(string num)
        {
            return num.All(char.IsDigit);    
        }

        /// <summary>
        /// Generic algorithm for checking VAT by only checking length and if numeric
        /// </summary>
        /// <param name="ds">string, VAT number</param>
        /// <param name="minLength">int, min VAT length</param>
        /// <param name="maxLength">int, max VAT length</param>
        /// <returns></returns>
        private static bool IsVATValidGeneric(string ds, int minLength, int maxLength)
        {
            ds = ds.Trim();
            if (!IsNumeric(ds))
                return false;
            return (ds.Length >= minLength && ds.Length <= maxLength);
        }

        /// <summary>
        /// Algorithm for Slovenian, Bosnian, Macedonian and Yugoslavian VAT numbers.
        /// </summary>
        /// <param name="taxId">string</param>
        /// <returns>bool</returns>
        private static bool ControlNumberCheck8(string taxId)
        {
            if (taxId == null || taxId.Length != 8)
                return false;

            // declare variables
            int z = 8;
            int n = 0;
            int i;

            // Weights run from 8 down to 2 over the first seven digits; the eighth digit is the
            // check digit.
            for (i = 0; i < taxId.Length - 1; i++)
                n += int.Parse(taxId.Substring(i, 1)) * z--;

            // Example: a weighted sum of 99 gives 11 - 0 = 11, which matches no digit and so fails
            // the comparison.
            n = 11 - n % 11;

            // This branch cannot be reached, because n % 11 is at most 10, so n here is always at
            // least 1.
            if (n == 0)
                return false;

            // A computed value of 10 is written as check digit 0.
            if (n == 10)
                n = 0;

            return ((n == int.Parse(taxId.Substring(7, 1))));
        }

        /// <summary>
        /// Check Austrian VAT using two algorithms.
        /// 
        /// V1: If Value is different from "U" and is numeric, return True if it is shorter or equal to 8.
        /// V2: If "U" value is Numeric return False because Austrian VAT number cant have only letter "U" and numbers, reteurn True if length is 8
        /// </summary>
        /// <param name="uid">string</param>
        /// <returns>BOOL</returns>
        private static bool IsVATValidAT(string uid)
        {
            if (uid == null)
                return false;

            if(uid.Length < 8)
                return false;

            if(!IsNumeric(uid))
            {
                string idLettersTrimmed = "";
                // Non-numeric input is accepted only as "ATU" plus 8 digits or "U" plus 8 digits;
                // any other shape leaves the string empty.
                if(uid.StartsWith("ATU") && uid.Length == 11)
                {
                    idLettersTrimmed = uid.Substring(3);
                }
                else if(uid.StartsWith("U") && uid.Length == 9)
                {
                    idLettersTrimmed = uid.Substring(1);
                }
                // The empty string passes IsNumeric, so the length check below is what rejects it.
                if (!IsNumeric(idLettersTrimmed))
                    return false;
                return idLettersTrimmed.Length == 8;
            }
            else
            {
                return uid.Length == 8;
            }

        }

        /// <summary>
        /// Method that checks if VAT is valid for Macedonia's VAT numbers.
        /// </summary>
        /// <param name="db">string</param>
        /// <returns>bool</returns>
        private static bool isVATValidMK(string db)
        {
            return IsNumeric(db) && db.Length == 13;
        }
    }
}
