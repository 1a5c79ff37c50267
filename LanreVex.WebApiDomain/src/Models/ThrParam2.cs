namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the parameter table ThrParam2, keyed by its anQId, with the fields the context and its callers use.
    /// </summary>
    public partial class ThrParam2
    {
        public int AnQid { get; set; }
        public string AcGeofenceRestrict { get; set; }
        public string AcLookupSB { get; set; }
        public string AcHourWorkPlan { get; set; }
        public DateTime? AdDateBeginHourWork { get; set; }
        public string AcStatusS { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcNightShift { get; set; }
        public DateTime? AdNightWorkFrom { get; set; }
        public DateTime? AdNightWorkTo { get; set; }
        public byte? AnCalendarRefPeriod { get; set; }
        public string AcCalendarRefPeriodStart { get; set; }
        public string AcNightShiftExcept { get; set; }
        public string AcNightEntryTypeExcept { get; set; }
    }
}
