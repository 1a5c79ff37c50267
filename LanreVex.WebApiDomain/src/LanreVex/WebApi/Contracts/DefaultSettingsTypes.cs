/*
 * Holds the key names for stored default settings. These cover default document types and
 * classification, printer_A4, printer_80 and printer_58 printers, bill header and footer, bank
 * account, commission sales, last sync text, fiscalization of unconfirmed cash register documents,
 * and the Ajpes result limit.
 */
namespace LanreVex.WebApi.Contracts
{
    public static class DefaultSettingsTypes
    {
        public const string LicencePARF = "PARF";
        public const string DefaultDocumentType = "DefaultDocumentType";
        public const string DefaultClassification = "DefaultClassification";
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
        /// ValueN and ValueY are setting values rather than keys; every other constant here names a
        /// setting.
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
