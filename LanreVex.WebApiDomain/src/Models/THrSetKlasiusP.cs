namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetKlasiusP, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetKlasiusP
    {
        public string? AcCodeP { get; set; }
        public string AcName { get; set; }
    }
}
