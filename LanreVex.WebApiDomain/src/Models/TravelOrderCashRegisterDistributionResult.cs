namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the TravelOrderCashRegisterDistributionResult result set, with the fields the context and its callers use.
    /// </summary>
    public partial class TravelOrderCashRegisterDistributionResult
    {
        public int? anID { get; set; }
        public string acKey { get; set; }
        public string acSelected { get; set; }
        public string acTrvlType { get; set; }
        public int? anTypeExp { get; set; }
        public decimal? anValue { get; set; }
        public decimal? anPayedCRAll { get; set; }
        public decimal? anValueForPay { get; set; }
    }
}
