namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetWorkEntryTypeForException, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetWorkEntryTypeForException
    {
        public string AcSetOf { get; set; }
        public bool AbHoliday { get; set; }
        public bool AbNightWork { get; set; }
        public bool AbSaturday { get; set; }
        public bool AbSunday { get; set; }
        public int AnQid { get; set; }
        public int AnSetCalendarEntryTypeQid { get; set; }
        public string AcName { get; set; }
    }
}
