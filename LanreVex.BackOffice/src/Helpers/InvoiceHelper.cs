/*
 * Formats document keys and maps invoice type codes to localized names for display. FormatAcKey
 * splits a 13-character key into year, document type and number parts, with lengths taken from the
 * current user's settings and capped by the constants here. FormatDocType trims a type code using
 * the same user setting. The two lookup methods share the same ten codes; one reads the plain
 * labels and the other the _C labels.
 */
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public static class InvoiceHelper
    {
        /// <summary>
        /// These cap the three key segments; 2 + 4 + 7 adds up to the 13 characters FormatAcKey
        /// requires.
        /// </summary>
        public const int DocKeyLenYearDefault = 2;
        public const int DocKeyLenDocTypeDefault = 4;
        public const int DocKeyLenNumberDefault = 7;

        public static string FormatAcKey(string acKey)
        {
            // Null, short or already dashed keys come back unchanged, so formatting an already
            // formatted key does no harm.
            if (string.IsNullOrEmpty(acKey) || acKey.Length < 13 || acKey.Contains("-"))
            {
                return acKey;
            }

            // A user setting above the default is replaced by the default; a smaller one is kept.
            var docKeyLenYear = CurrentUser.DocKeyLenYear <= DocKeyLenYearDefault
                ? CurrentUser.DocKeyLenYear
                : DocKeyLenYearDefault;
            var docKeyLenDocType = CurrentUser.DocKeyLenDocType <= DocKeyLenDocTypeDefault
                ? CurrentUser.DocKeyLenDocType
                : DocKeyLenDocTypeDefault;
            var docKeyLenNumber = CurrentUser.DocKeyLenNumber <= DocKeyLenNumberDefault
                ? CurrentUser.DocKeyLenNumber
                : DocKeyLenNumberDefault;


            // Each segment is cut from a fixed slice: year from characters 0-1, type from 2-5 and
            // number from 6-12, keeping the last digits of the number. With all defaults,
            // "2401000000123" becomes "24-0100-0000123". With a type length of 2 and a number
            // length of 5, it becomes "24-01-00123". Characters after the thirteenth are dropped.
            var part1 = $"{acKey.Substring(0, 2).Substring(0, docKeyLenYear)}";
            var part2 = $"{acKey.Substring(2, 4).Substring(0, docKeyLenDocType)}";
            var part3 = $"{acKey.Substring(6, 7).Substring(7 - docKeyLenNumber, docKeyLenNumber)}";

            return $"{part1}-{part2}-{part3}";
        }

        public static string FormatDocType(string docType)
        {
            // Codes shorter than the user's type length pass through; longer ones keep their first
            // characters, so "NI01" with length 2 gives "NI".
            if (docType.Length < CurrentUser.DocKeyLenDocType)
            {
                return docType;
            }

            return docType.Substring(0, CurrentUser.DocKeyLenDocType);
        }

        public static string GetInvoiceDocumentTypeLoc(string invoiceType)
        {
            if (string.IsNullOrEmpty(invoiceType))
                return string.Empty;

            // Codes match exactly and by case; unknown codes give an empty string, as null or
            // empty input does.
            switch (invoiceType)
            {
                case "NI":
                    return Localizer.Loc.NormalInvoice;
                case "NC":
                    return Localizer.Loc.NormalCancel;
                case "AP":
                    return Localizer.Loc.AdvancePaymentInvoice;
                case "APC":
                    return Localizer.Loc.AdvancePaymentCancelInvoice;
                case "IC":
                    return Localizer.Loc.InvoiceCopy;
                case "ICC":
                    return Localizer.Loc.InvoiceCancelCopy;
                case "PI":
                    return Localizer.Loc.ProformaInvoice;
                case "PCI":
                    return Localizer.Loc.ProformaCancelInvoice;
                case "TI":
                    return Localizer.Loc.TestInvoice;
                case "TCI":
                    return Localizer.Loc.TestCancelInvoice;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Takes the same codes as GetInvoiceDocumentTypeLoc and answers from the _C resource
        /// entries.
        /// </summary>
        public static string GetInvoiceDocumentTypeCyrillicLoc(string invoiceType)
        {
            if (string.IsNullOrEmpty(invoiceType))
                return string.Empty;

            switch (invoiceType)
            {
                case "NI":
                    return Localizer.Loc.NormalInvoice_C;
                case "NC":
                    return Localizer.Loc.NormalCancel_C;
                case "AP":
                    return Localizer.Loc.AdvancePaymentInvoice_C;
                case "APC":
                    return Localizer.Loc.AdvancePaymentCancelInvoice_C;
                case "IC":
                    return Localizer.Loc.InvoiceCopy_C;
                case "ICC":
                    return Localizer.Loc.InvoiceCancelCopy_C;
                case "PI":
                    return Localizer.Loc.ProformaInvoice_C;
                case "PCI":
                    return Localizer.Loc.ProformaCancelInvoice_C;
                case "TI":
                    return Localizer.Loc.TestInvoice_C;
                case "TCI":
                    return Localizer.Loc.TestCancelInvoice_C;
                default:
                    return string.Empty;
            }
        }
    }
}
