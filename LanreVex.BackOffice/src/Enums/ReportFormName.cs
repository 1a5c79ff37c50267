/*
 * Holds report form names as constants, most ending in _pmNatisni and a few in _fVrsta. Names that
 * contain {0} are format templates whose placeholder must be filled, for example with
 * string.Format, before use; the others are used as they stand.
 */
namespace LanreVex.BackOffice.Enums 
{
    public class ReportFormName 
    {
        /// <summary>
        /// string.Format(Wholesale, "X") gives "PrometIzdDobX_pmNatisni". Passing one of these
        /// templates to string.Format with no argument throws FormatException.
        /// </summary>
        public const string Wholesale = "PrometIzdDob{0}_pmNatisni";
        /// <summary>
        /// There is no placeholder here, so formatting leaves the name unchanged.
        /// </summary>
        public const string Stock = "PrometIzpisTrenZaloga_pmNatisni";
        public const string StockCard = "PrometSkladKarton_pmNatisni";
        public const string ReceivedBills = "PrometPreDob{0}_pmNatisni";
        public const string AdvancePaymentIssued = "PrometPreAvans{0}_pmNatisni";
        public const string AdvancePaymentReceived = "PrometAvans{0}_pmNatisni";
        public const string OrderBuyer = "Naroc{0}_pmNatisni";
        public const string OrderSupplier = "NarocDob{0}_pmNatisni";
        public const string POS = "PrometPos{0}_pmNatisni";
        public const string Transfer = "PrometPrenos{0}_pmNatisni";
        public const string Inventory = "PrometNeMat{0}_pmNatisni";
        public const string CashTransactions = "Blagajna{0}_pmNatisni";
        public const string AccountCard = "GLAccountCard_pmNatisni";
        public const string DebtStructures = "GKPlanPrilivovOdlivov_pmNatisni";
        public const string OutstandingItems = "GLOutstandingItems_pmNatisni";
        public const string IssuedInvoicesBilling = "PrometObracunIzdRac_pmNatisni";
        public const string IssuedInvoicesBillingDiffInPrice = "PrometObracunIzdRacRazVCeni_pmNatisni";
        public const string IssuedInvoicesBillingKEP = "PrometKEPU_pmNatisni";
        public const string TradeRecords = "PrometTDR_pmNatisni";
        public const string PriceChange = "PrometSprCene{0}_pmNatisni";
        public const string Subjects = "SifSubjIzpis{0}_pmNatisni";

        /// <summary>
        /// This group and the next end in _fVrsta instead of _pmNatisni, and none of them has a
        /// placeholder.
        /// </summary>
        public const string WholesaleMultiPrint = "PrometIzpis_fVrsta";
        public const string SerialNumbers = "PrometSerialNo_fVrsta";

        public const string CalculateVacations = "DopIzpis_fVrsta";
        public const string TravelOrders = "PotNalIzpisKriterij_fVrsta";
    }
}
