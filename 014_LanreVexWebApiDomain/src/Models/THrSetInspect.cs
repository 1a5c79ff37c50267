namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetInspect, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetInspect
    {
        public string AcName { get; set; }
        public string? AcPerformer { get; set; }
        public int AnQid { get; set; }
    }
}
