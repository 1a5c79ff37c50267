namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetKlasiusSRV, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetKlasiusSRV
    {
        public string? AcCodeSrv { get; set; }
        public string AcName { get; set; }
    }
}
