namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetWorkShift, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetWorkShift
    {
        public int AnQid { get; set; }
        public string AcWorkShift { get; set; }
        public string AcName { get; set; }
        public int AnBegin { get; set; }
        public int AnEnd { get; set; }
    }
}
