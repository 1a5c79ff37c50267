namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the ThrParam2 result set, with the fields the context and its callers use.
    /// </summary>
    public partial class ThrParam2
    {
        public string AcCalendarRefPeriodStart { get; set; }
        public string AcNightShift { get; set; }
        public string AcNightShiftExcept { get; set; }
        public string AcStatusS { get; set; }
        public DateTime? AdNightWorkFrom { get; set; }
        public DateTime? AdNightWorkTo { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public byte? AnCalendarRefPeriod { get; set; }
        public int? AnUserChg { get; set; }
    }
}
