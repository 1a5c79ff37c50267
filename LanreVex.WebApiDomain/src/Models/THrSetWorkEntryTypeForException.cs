namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetWorkEntryTypeForException, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetWorkEntryTypeForException
    {
        public int AnQid { get; set; }
        public int AnSetCalendarEntryTypeQid { get; set; }
        public bool AbHoliday { get; set; }
        public bool AbNightWork { get; set; }
        public bool AbSaturday { get; set; }
        public bool AbSunday { get; set; }
    }
}
