namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetWorkPermitIssuer, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetWorkPermitIssuer
    {
        public string AcIssuer { get; set; }
        public string AcName { get; set; }
    }
}
