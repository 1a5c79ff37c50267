/*
 * Builds the printable pieces of an invoice from a document move: a hyphenated key, the invoice
 * number chosen by localization, the place of issue, a short document type code and the amount
 * paid per payment method. Every method is static and reads only its arguments, so they can be
 * called in any order. The move's navigation properties must already be loaded. The methods that
 * check a navigation return an empty string when it is missing.
 */
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Helpers
{
    public static class InvoiceHelper
    {
        /// <summary>
        /// Splits the first 13 characters into groups of 2, 4 and 7 and drops anything after them,
        /// so "2401000000123" becomes "24-0100-0000123".
        /// </summary>
        public static string FormatAcKey(string acKey)
        {
            // A shorter or empty key gives an empty string, since Substring would throw past the
            // end.
            if (string.IsNullOrEmpty(acKey) || acKey.Length < 13)
            {
                return string.Empty;
            }

            return $"{acKey.Substring(0, 2)}-{acKey.Substring(2, 4)}-{acKey.Substring(6, 7)}";
        }

        /// <summary>
        /// Takes the first number that applies: for HR the fiscal number of the POS move, then for
        /// SI the sales-book number, then the out-document fiscal number under any localization.
        /// The move itself must not be null.
        /// </summary>
        public static string FormatInvoiceNumber(THeMove move, Code localization)
        {
            if (move.VHeMoveOutPosNavigation != null && !string.IsNullOrEmpty(move.VHeMoveOutPosNavigation.AcHrfiskalNumber) && localization == Code.HR)
            {
                return $"{move.VHeMoveOutPosNavigation.AcHrfiskalNumber}";
            }
            else if (!string.IsNullOrEmpty(move.AcFiscSalesBookDocNo) && localization == Code.SI)
            {
                // Joins the book's document, set and serial numbers with hyphens and skips empty
                // parts, so "15", "A" and "" give "15-A".
                return $"{move.AcFiscSalesBookDocNo}" +
                        $"{(string.IsNullOrEmpty(move.AcFiscSalesBookSetNo) ? string.Empty : $"-{move.AcFiscSalesBookSetNo}")}" +
                        $"{(string.IsNullOrEmpty(move.AcFiscSalesBookSerNo) ? string.Empty : $"-{move.AcFiscSalesBookSerNo}")}";
            }
            else if (move.VHeMoveOutNavigation != null)
            {
                // Also reached for HR when no fiscal number is set; a null fiscal number
                // interpolates to an empty string.
                return $"{move.VHeMoveOutNavigation.AcFiscalNumber}";
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Works the same way for a row of the chronological bills list, but only SI is checked.
        /// Within SI, a filled HR fiscal number wins over the book number, and every other
        /// localization falls to the out fiscal number.
        /// </summary>
        public static string FormatInvoiceNumber(PaBillsChronologicallyByCopiesInt move, Code localization)
        {
            if (!string.IsNullOrEmpty(move.AcFiscSalesBookDocNo) && localization == Code.SI)
            {
                if (string.IsNullOrEmpty(move.AcHrfiskalNumber))
                {
                    return $"{move.AcFiscSalesBookDocNo}" +
                            $"{(string.IsNullOrEmpty(move.AcFiscSalesBookSetNo) ? string.Empty : $"-{move.AcFiscSalesBookSetNo}")}" +
                            $"{(string.IsNullOrEmpty(move.AcFiscSalesBookSerNo) ? string.Empty : $"-{move.AcFiscSalesBookSerNo}")}";
                }
                else
                {
                    return $"{move.AcHrfiskalNumber}";
                }

            }
            else if (!string.IsNullOrEmpty(move.AcFiscalNumberOut))
            {
                return $"{move.AcFiscalNumberOut}";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Extension method. RS takes the post name of the issuer, and every other localization
        /// takes the city of the document type's work place. Either way it returns an empty string
        /// when that navigation chain is not loaded.
        /// </summary>
        public static string InvoiceLocation(this THeMove move, Code localization)
        {
            if (localization == Code.RS)
            {
                if (move.AcIssuerNavigation == null || move.AcIssuerNavigation.AcPostNavigation == null)
                {
                    return string.Empty;
                }

                return move.AcIssuerNavigation.AcPostNavigation.AcName;
            }

            if (move.AcDocTypeNavigation == null || move.AcDocTypeNavigation.AcWorkPlaceNavigation == null)
            {
                return string.Empty;
            }

            return move.AcDocTypeNavigation.AcWorkPlaceNavigation.AcCity;
        }

        /// <summary>
        /// Runs the checks below in order, and each may overwrite the last, so a later match wins:
        /// normal, credit, advance, copy, training, proforma. Trace: AcIsDoc "T", AcTypeOfDoc "M",
        /// AnForPay -10 and one fiscal print give NI, then NC, then ICC. An empty result means no
        /// rule matched.
        /// </summary>
        public static string GetInvoiceDocumentType(THeMove move)
        {
            if (move == null || move.AcDocTypeNavigation == null)
            {
                return string.Empty;
            }

            string documentType = string.Empty;
            var topaSetDocType = move.AcDocTypeNavigation;

            if (topaSetDocType.AcIsDoc == "T")
            {
                if (topaSetDocType.AcTypeOfDoc == "M" || topaSetDocType.AcTypeOfDoc == "Z" || topaSetDocType.AcTypeOfDoc == "L")
                {
                    documentType = "NI";
                }
            }

            // A negative amount to pay turns a normal invoice into its credit form.
            if (documentType == "NI" && move.AnForPay < 0)
            {
                documentType = "NC";
            }

            //ADVANCE INVOICE
            if (topaSetDocType.AcIsDoc == "T" && topaSetDocType.AcTypeOfDoc == "A")
            {
                documentType = "AP";
            }
            if (documentType == "AP" && move.AnForPay < 0)
            {
                documentType = "APC";
            }

            // An existing fiscal print marks a copy. An IC result is not NC, so the next check
            // leaves it alone. THeMoveFiscalPrints is read without a null check, so it must be
            // loaded.
            if (documentType == "NI" && move.THeMoveFiscalPrints.Count > 0)
            {
                documentType = "IC"; //copy
            }
            if (documentType == "NC" && move.THeMoveFiscalPrints.Count > 0)
            {
                documentType = "ICC"; //copy
            }

            // Training documents override every earlier result, and a negative amount gives TCI.
            if (topaSetDocType.AcFiscTraining == "T")
            {
                documentType = "TI";
            }
            if (topaSetDocType.AcFiscTraining == "T")
            {
                if (move.AnForPay < 0)
                {
                    documentType = "TCI";
                }
            }

            //PROFORMA INVOICE
            if (topaSetDocType.AcSetOf == "N")
            {
                // The proforma check runs last, so it overrides even the training codes.
                if (topaSetDocType.AcType == "P" || topaSetDocType.AcType == "I")
                {
                    documentType = "PI";
                }
            }

            if (documentType == "PI" && move.AnForPay < 0)
            {
                documentType = "PCI";
            }

            return documentType;
        }

        /// <summary>
        /// What was paid by one payment method of an invoice: the amount the method's dimension
        /// holds, when it holds one; else the cash handed over, when it was entered; else the
        /// invoice total.
        /// </summary>
        public static decimal? GetInvoicePaid(decimal? totalInvoice, decimal cashAmount, string acKey, double paymentDimen)
        {
            // A positive dimension amount wins even over cash and is cast from double to decimal.
            // Example: dimension 0, cash 50, total 40 gives 50; dimension 0, cash 0, total null
            // gives 0.
            if (paymentDimen > 0)
            {
                return (decimal)paymentDimen;
            }

            return cashAmount > 0 ? cashAmount : totalInvoice ?? 0;
        }

        /// <summary>
        /// The number a text holds (invariant culture), or 0 when it holds none.
        /// </summary>
        public static double DoubleValue(this string value)
        {
            // NumberStyles.Any accepts signs, group separators and currency symbols, so "1,234.5"
            // gives 1234.5. Null, empty or unparsable text gives 0.
            return double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var result) ? result : 0;
        }
    }
}
