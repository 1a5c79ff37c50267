/*
 * Report kinds mapped to fixed form-name strings, so callers share one value instead of repeating
 * literals. These are const strings that the language inlines into each caller, so a change here
 * reaches another assembly only after that assembly is rebuilt.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class ReportTreeFormName
    {
        /// <summary>
        /// Each value is compared as an exact string, so spelling and letter case must stay exactly
        /// as written.
        /// </summary>
        public const string Wholesale = "TPrometIzdDobDok";
        public const string Stock = "TPrometIzpisTrenZaloga";
        /// <summary>
        /// StockCard and SerialNumbers hold different strings from the same-named constants in
        /// StockPrintType, so the two classes cannot be swapped.
        /// </summary>
        public const string StockCard = "TPrometSkladKarton";
        public const string ReceivedBills = "TPrometPreDob";
        public const string AdvancePaymentIssued = "TPrometPreAvans";
        public const string AdvancePaymentReceived = "TPrometAvans";
        public const string OrderBuyer = "TNaroc";
        public const string OrderSupplier = "TNarocDob";
        public const string POS = "TPrometPos";
        public const string Transfer = "TPrometPrenos";
        public const string Inventory = "TPrometNeMat";
        public const string CashTransactionReceipt = "TBlagajnaPre";
        public const string CashTransactionDisbursement = "TBlagajnaIzd";
        public const string AccountCard = "TGLAccountCard";
        public const string DebtStructures = "TGKPlanPrilivovOdlivov";
        public const string OutstandingItems = "TGLOutstandingItems";
        public const string IssuedInvoicesBilling = "TPrometObracunIzdRacIzdRac";
        public const string IssuedInvoicesBillingDiffInPrice = "TPrometObracunIzdRacRazVCeni";
        public const string IssuedInvoicesBillingKEP = "TPrometKEPU";
        public const string TradeRecords = "TPrometTDR";
        public const string PriceChange = "TPrometSprCene";
        public const string Subjects = "TSifSubjIzpis";
        public const string Balances = "TGKBilancaIzpis";
        public const string SerialNumbers = "TPrometSerialNo";
        public const string CalculateVacations = "TDopIzpis";
        public const string PartList = "TSifMSIzpis";
        public const string TravelOrders = "TPotNalIzpisKriterij";
    }
}
