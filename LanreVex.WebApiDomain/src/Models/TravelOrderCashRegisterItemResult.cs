namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the TravelOrderCashRegisterItemResult result set, with the fields the context and its callers use.
    /// </summary>
    public partial class TravelOrderCashRegisterItemResult
    {
        public string acKey { get; set; }
        public int anNo { get; set; }
        public string acName { get; set; }
        public string acPayMethod { get; set; }
        public string acDept { get; set; }
        public string acCostDrv { get; set; }
        public decimal anAmount { get; set; }
        public string acAcct { get; set; }
        public string acTrvlType { get; set; }
        public string acLnkKey { get; set; }
        public string acLnkKeyView { get; set; }
        public int? anUserIns { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserChg { get; set; }
        public DateTime? adTimeChg { get; set; }
    }
}
