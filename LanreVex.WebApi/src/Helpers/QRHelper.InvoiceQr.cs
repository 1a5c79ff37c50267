/*
 * Builds the digit string for an invoice's fiscal QR code from the hex fiscal code, the company
 * VAT ID and the fiscal date, then appends one check digit.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Globalization;
using System.Numerics;

namespace LanreVex.WebApi.Helpers
{
    public static class QRHelper
    {
        public static string GenerateQR(this THeMoveFiscalisation invoiceFiscalization, string companyVatID)
        {
            // A missing fiscalization or fiscal date gives null; any later failure gives an empty
            // string.
            if (invoiceFiscalization == null || !invoiceFiscalization.AdFiscalDate.HasValue)
            {
                return null;
            }
            try
            {
                // The leading "0" keeps a code starting with 8 to F from being read as a negative
                // number.
                BigInteger number = BigInteger.Parse("0" + invoiceFiscalization.AcZik, NumberStyles.HexNumber);
                string numberInStringFormat = number.ToString();
                // Left-pads the decimal form to 39 digits, so hex "1F" becomes 37 zeros followed
                // by "31".
                while (numberInStringFormat.Length < 39)
                {
                    numberInStringFormat = "0" + numberInStringFormat;
                }

                numberInStringFormat = numberInStringFormat + companyVatID;
                numberInStringFormat = numberInStringFormat + invoiceFiscalization.AdFiscalDate.Value.ToString("yyMMddHHmmss");
                int sum = 0;
                for (int i = 0; i < numberInStringFormat.Length; i++)
                {
                    // A non-digit character, such as a letter in the VAT ID, throws here, and the
                    // method returns the empty string.
                    sum += Convert.ToInt32(numberInStringFormat[i].ToString());
                }

                // The check digit is the digit sum modulo 10, so a sum of 137 gives 7.
                sum %= 10;

                numberInStringFormat = numberInStringFormat + sum.ToString();
                return numberInStringFormat;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
