/*
 * One row of a contract price import: identifier, subject, classification and currency strings, a
 * nullable decimal price and three rebates, two nullable int periods, and an error flag.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportProductContractPrice
    {
        public int Id { get; set; }

        public string AcIdent { get; set; }

        public string AcSubject { get; set; }

        public string AcClassif { get; set; }

        public string AcSubjectType { get; set; }

        public string AcInvoInOut { get; set; }

        public decimal? AnContractPrice { get; set; }

        public decimal? AnRebate { get; set; }

        public decimal? AnRebate2 { get; set; }

        public decimal? AnRebate3 { get; set; }

        public string AcFormula { get; set; }

        /// <summary>
        /// The validity bounds are strings, not dates, so they must be parsed before any range
        /// comparison.
        /// </summary>
        public string AdValidityDateFrom { get; set; }

        public string AdValidityDateTo { get; set; }

        public int? AnPaymentPeriod { get; set; }

        public int? AnDeliveryDate { get; set; }

        public string AcCurrency { get; set; }

        public bool HasErrors { get; set; }
    }
}
