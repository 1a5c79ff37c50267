namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tTM_Calendar, with the columns the context and its callers use.
    /// </summary>
    public partial class TTmCalendar
    {
        public int AnCalendarQid { get; set; }
        public int? AnUserIns { get; set; }
        public string AcCostDrv { get; set; }
        public string AcLocation { get; set; }
        public string AcName { get; set; }
        public int AnUserId { get; set; }
        public int? AnSequence { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public DateTime AdTimeIns { get; set; }
        public decimal? AnOrganizerId { get; set; }
        public string AcCase { get; set; }
        public virtual TPACalendar TPACalendar { get; set; }
    }
}
