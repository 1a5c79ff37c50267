namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetSubjEducation, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetSubjEducation
    {
        public string AcName { get; set; }
        public string? AcPerformer { get; set; }
        public string AcType { get; set; }
        public int AnQid { get; set; }
    }
}
