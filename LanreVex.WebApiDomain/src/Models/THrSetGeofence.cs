namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetGeofence, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetGeofence
    {
        public string AcLocation { get; set; }
        public string AcName { get; set; }
        public string AcAddress { get; set; }
        public DateTime? AdDateFrom { get; set; }
        public DateTime? AdDateTo { get; set; }
        public string AcNote { get; set; }
        public string AcWorkFromHome { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public int AnQid { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
    }
}
