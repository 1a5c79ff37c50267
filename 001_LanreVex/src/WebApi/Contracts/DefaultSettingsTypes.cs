/*
 * Collects the string keys and single-letter values used for stored default settings, such as
 * document types, printer options, the bank account and sync text. As constants, the values are
 * compiled into every caller, so changing a key needs a rebuild of the code that uses it.
 */
namespace LanreVex.WebApi.Contracts
{
    public static class DefaultSettingsTypes
    {
        public const string LicencePARF = "PARF";
        public const string DefaultDocumentType = "DefaultDocumentType";
        public const string DefaultClassification = "DefaultClassification";
        /// <summary>
        /// Unlike the other keys, this value contains a space and is written as words rather than
        /// as an identifier.
        /// </summary>
        public const string DefaultSettings = "Default settings";
        public const string PrinterA4 = "printer_A4";
        public const string Printer80 = "printer_80";
        public const string Printer58 = "printer_58";
        public const string PrinterBillHeader = "printer_bill_header";
        public const string PrinterBillFooter = "printer_bill_footer";
        public const string PrinterMoreDetailsYn = "printer_more_details_yn";
        public const string CompanyBankAccount = "company_bank_account";
        public const string ComissionSales = "commission_sales";
        /// <summary>
        /// ValueN and ValueY are single-letter values, not setting keys like the members above.
        /// </summary>
        public const string ValueN = "N";
        public const string ValueY = "Y";
        public const string LastSyncText = "last_sync_text";
        public const string DefaultCashRegDocumentType = "DefaultCashRegDocumentType";
        public const string AutomaticallyFiscalizeUnconfirmedCashRegDocs = "AutomaticallyFiscalizeUnconfirmedCashRegDocs";
        public const string DefaultWholesaleDocumentType = "DefaultWholesaleDocumentType";
        public const string DefaultAjpesMaxResults = "DefaultAjpesMaxResults";
    }
}
