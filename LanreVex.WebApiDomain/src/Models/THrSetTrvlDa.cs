namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetTrvlDa, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetTrvlDa
    {
        public decimal anPriceTo { get; set; }
        public decimal anPriceAbove { get; set; }
        public string acCurrency { get; set; }
        public DateTime? adDate { get; set; }
        public string acDailyAllow { get; set; }
        public int anQId { get; set; }
        public DateTime? adTimeIns { get; set; }
        public DateTime? adTimeChg { get; set; }
        public int? anUserChg { get; set; }
        public int? anUserIns { get; set; }
    }
}
