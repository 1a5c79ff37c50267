namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the ThrPrsnStatus result set, with the fields the context and its callers use.
    /// </summary>
    public partial class ThrPrsnStatus
    {
        public string acWorker { get; set; }
        public string acStatus { get; set; }
        public DateTime? adTimeChg { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserChg { get; set; }
        public int? anUserIns { get; set; }
    }
}
