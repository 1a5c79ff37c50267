namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the TravelOrderCashRegisterResult result set, with the fields the context and its callers use.
    /// </summary>
    public partial class TravelOrderCashRegisterResult
    {
        public string acKey { get; set; }
        public DateTime? adDate { get; set; }
        public string acKeyView { get; set; }
        public int? anClerk { get; set; }
        public decimal? anPaid { get; set; }
        public string acCurrency { get; set; }
        public string acNote { get; set; }
        public string acDocType { get; set; }
        public decimal? CalcZNESEK { get; set; }
    }
}
