/*
 * String keys and flag values for default and printer settings, kept as constants so callers share
 * one spelling. Keys come in three styles: upper-case codes, snake_case names and nameof-built
 * names, plus one free-text label.
 */
namespace LanreVex.WebApi.Contracts
{
    public static class DefaultSettingsTypes
    {
        public const string LicencePARF = "PARF";
        /// <summary>
        /// nameof makes the value equal the constant's own name, "DefaultDocumentType" here, so
        /// renaming the constant also changes the key string.
        /// </summary>
        public const string DefaultDocumentType = nameof(DefaultDocumentType);
        public const string DefaultClassification = nameof(DefaultClassification);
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
        /// ValueN and ValueY are the N and Y values for yes/no settings such as the _yn key.
        /// </summary>
        public const string ValueN = "N";
        public const string ValueY = "Y";
        public const string LastSyncText = "last_sync_text";
        public const string DefaultCashRegDocumentType = nameof(DefaultCashRegDocumentType);
        public const string AutomaticallyFiscalizeUnconfirmedCashRegDocs = nameof(AutomaticallyFiscalizeUnconfirmedCashRegDocs);
        public const string DefaultWholesaleDocumentType = nameof(DefaultWholesaleDocumentType);
        public const string DefaultAjpesMaxResults = nameof(DefaultAjpesMaxResults);
    }
}
