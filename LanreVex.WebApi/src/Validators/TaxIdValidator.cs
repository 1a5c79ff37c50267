/*
 * Validates a tax or VAT number against per-country format rules and returns a bool. IsValid trims
 * the input and strips a leading prefix found in countryCodes, and that prefix then replaces the
 * given code. A null or unlisted code falls back to SI. The switch then applies a
 * digits-and-length test through IsVATValidGeneric, a fixed pattern, or a check-digit routine for
 * HR and the SI group. Listed codes with no case, such as DE or FR, pass unchecked.
 */
using System;
using System.Linq;

namespace LanreVex.WebApi.Validators
{
    public class TaxIdValidator
    {
        /// <summary>
        /// Prefixes are tried in array order and the first match wins, so a number starting ATU
        /// matches AT first.
        /// </summary>
        static string[] countryCodes = { "AT", "ATU", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "EL", "HU", "IE", "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE", "MK", "ME", "UA", "BA", "RS" };

        /// <summary>
        /// Preveri pravilnost DS
        /// </summary>
        /// <param name="vat"></param>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        public static bool IsValid(string vat, string countryCode)
        {
            if (vat == null) return false;

            vat = vat.Trim();
            if (countryCodes.Where(v => vat.StartsWith(v)).Any())
            {
                countryCode = countryCodes.Where(v => vat.StartsWith(v)).First();
                // Replace strips every occurrence of the prefix: ATU12345678 becomes U12345678,
                // which IsVATValidAT accepts through its U branch.
                vat = vat.Replace(countryCode, "");
            }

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
                default:
                    return true;
            }
        }

        private static bool isVATValidHR(string oib)
        {
            if (!IsNumeric(oib) || oib.Length != 11)
                return false;

            // Carries a value through the first ten digits: add the digit, take mod 10 with 0 read
            // as 10, double it, take mod 11. Starting from 10 with first digit 6, 16 becomes 6,
            // then 12, then 1.
            double s = 10;
            for (int i = 0; i < 10; i++)
            {
                s = s + double.Parse(oib.Substring(i, 1));
                s = s % 10;
                s = (s == 0 ? 10 : s);
                s = s * 2;
                s = s % 11;
            }

            double c = 11 - s;
            // The check digit is 11 minus the carried value, with 10 mapped to 0, and it is
            // compared with the eleventh digit.
            c = (c == 10 ? 0 : c);

            return c == Int32.Parse(oib.Substring(oib.Length - 1));
        }

        private static bool IsNumeric(string num)
        {
            return num.All(char.IsDigit);
        }

        private static bool IsVATValidGeneric(string ds, int minLength, int maxLength)
        {
            ds = ds.Trim();
            if (!IsNumeric(ds)) return false;
            if (ds.Length < minLength) return false;
            if (ds.Length > maxLength) return false;
            return true;
        }

        private static bool ControlNumberCheck8(string taxId)
        {
            if (taxId == null || taxId.Length != 8)
                return false;

            // Weights 8 down to 2 apply to the first seven digits. For 1234567 the sum is 112, 112
            // mod 11 is 2, and 11 minus 2 gives 9, so 12345679 passes.
            int weight = 8;
            int sum = 0;
            for (int i = 0; i < taxId.Length - 1; i++)
                sum += int.Parse(taxId.Substring(i, 1)) * weight--;

            sum = 11 - (sum % 11);

            // 11 - (sum % 11) lies in 1..11, and a result of 11 matches no single digit.
            if (sum == 0)
                return false;

            if (sum == 10)
                sum = 0;

            return sum == int.Parse(taxId.Substring(7, 1));
        }

        private static bool IsVATValidAT(string uid)
        {
            if (uid == null) return false;
            if (uid.Length < 8) return false;

            if (!IsNumeric(uid))
            {
                string s = "";
                if (uid.StartsWith("ATU") && uid.Length == 11)
                    s = uid.Substring(3);
                else if (uid.StartsWith("U") && uid.Length == 9)
                    s = uid.Substring(1);
                // If neither prefix form fits, s stays empty, which passes IsNumeric but fails the
                // length test.
                if (!IsNumeric(s)) return false;

                return s.Length == 8;
            }

            return uid.Length == 8;
        }

        private static bool isVATValidMK(string db)
        {
            if (!IsNumeric(db)) return false;
            return db.Length == 13;
        }
    }
}
