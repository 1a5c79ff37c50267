/*
 * Plain data holder for one imported row of contract prices: identifying text fields, a nullable
 * decimal price and three rebate values, nullable integer periods, and validity dates stored as
 * strings rather than dates.
 */
namespace LanreVex.BackOffice.Helpers
{
    internal class ExcelImportProductContractPricesData
    {
        public int Id { get; set; }
        public string AcIdent { get; set; }
        public string AcSubject { get; set; }
        public string AcClassif { get; set; }
        public string AcInvoInOut { get; set; }
        public decimal? AnContractPrice { get; set; }
        public decimal? AnRebate { get; set; }
        public decimal? AnRebate2 { get; set; }
        public decimal? AnRebate3 { get; set; }
        public string AcFormula { get; set; }
        public string AdValidityDateFrom { get; set; }
        public string AdValidityDateTo { get; set; }
        public int? AnPaymentPeriod { get; set; }
        public int? AnDeliveryDate { get; set; }
        public string AcCurrency { get; set; }
    }
}
