namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_CalendarEntryTypeGroup, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrCalendarEntryTypeGroup
    {
        public string AcEntryType { get; set; }
        public string AcGroup { get; set; }
        public int AnQid { get; set; }
        public string AcName { get; set; }
        public string AcWorkFromHome { get; set; }
        public int? AnLunchAfterStart { get; set; }
        public int? AnLunchBefore { get; set; }
        public int? AnMaxTimeAccount { get; set; }
        public int? AnMaxPauses { get; set; }
        public int? AnPauseDuration { get; set; }
        public int? AnPauseMaxDurationDay { get; set; }
        public string AcTimeTransfer { get; set; }
    }
}
