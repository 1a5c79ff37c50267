/*
 * Builds a numeric QR payload for a fiscalised invoice in four parts. First comes the hex AcZik
 * rendered in decimal and zero-padded to at least 39 digits, then the company VAT id, then the
 * fiscal timestamp, and last a single check digit. A missing invoice or date gives null.
 */
using Microsoft.AspNetCore.Http;
using LanreVex.WebApiDomain.Models;
using System;
using System.Globalization;
using System.Numerics;

namespace LanreVex.WebApi.Helpers
{
    public static class QRHelper
    {
        public static string GenerateQR(
            this THeMoveFiscalisation invoiceFiscalization,
            string companyVatID)
        {
            if (invoiceFiscalization == null
                || !invoiceFiscalization.AdFiscalDate.HasValue)
            {
                return null;
            }

            try
            {
                // The leading "0" stops BigInteger from reading a hex value whose top bit is set
                // as negative; for example, "FF" alone parses as -1, but "0FF" parses as 255.
                var qrString = BigInteger.Parse("0" + invoiceFiscalization.AcZik, NumberStyles.HexNumber).ToString();
                while (qrString.Length < 39)
                {
                    qrString = "0" + qrString;
                }
                qrString += companyVatID;
                qrString += invoiceFiscalization.AdFiscalDate.Value.ToString("yyMMddHHmmss");

                int summed = 0;
                for (int i = 0; i < qrString.Length; i++)
                {
                    summed += Convert.ToInt32(qrString[i].ToString());
                }
                // The check digit is the digit sum modulo 10, so a sum of 47 appends 7. Any
                // non-digit character, for example in companyVatID, makes Convert throw, which
                // ends in the empty-string result.
                summed = summed % 10;
                qrString += summed;
                return qrString;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
