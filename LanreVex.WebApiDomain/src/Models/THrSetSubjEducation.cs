namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetSubjEducation, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetSubjEducation
    {
        public string AcType { get; set; }
        public string? AcPerformer { get; set; }
        public string AcDept { get; set; }
        public string AcOccup { get; set; }
        public string AcNote { get; set; }
        public int? AnPeriodical { get; set; }
        public string AcDuration { get; set; }
        public string AcName { get; set; }
        public string AcCode { get; set; }
        public int AnQid { get; set; }
    }
}
