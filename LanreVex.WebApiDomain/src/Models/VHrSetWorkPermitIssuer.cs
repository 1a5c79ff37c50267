namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetWorkPermitIssuer, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetWorkPermitIssuer
    {
        public string AcIssuer { get; set; }
        public string AcName { get; set; }
    }
}
