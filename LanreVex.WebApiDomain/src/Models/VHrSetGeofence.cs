namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetGeofence, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetGeofence
    {
        public string AcLocation { get; set; }
        public string AcName { get; set; }
        public string AcAddress { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdDateFrom { get; set; }
        public DateTime? AdDateTo { get; set; }
        public int AnQid { get; set; }
        public string AcWorkFromHome { get; set; }
    }
}
