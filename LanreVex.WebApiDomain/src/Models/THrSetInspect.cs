namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetInspect, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetInspect
    {
        public string AcName { get; set; }
        public string AcSetOf { get; set; }
        public string AcType { get; set; }
        public int? AnPeriodical { get; set; }
        public string? AcPerformer { get; set; }
        public string AcNote { get; set; }
        public int AnQid { get; set; }
        public string AcDept { get; set; }
    }
}
