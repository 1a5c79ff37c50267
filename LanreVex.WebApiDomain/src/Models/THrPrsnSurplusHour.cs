namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_PrsnSurplusHour, with the columns the context and its callers use.
    /// </summary>
    public partial class THrPrsnSurplusHour
    {
        public string AcWorker { get; set; }
        public string AcPeriod { get; set; }
        public decimal AnPlanedTime { get; set; }
        public decimal AnActualTime { get; set; }
        public decimal AnValidTime { get; set; }
        public string? AcPeriodTo { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
    }
}
