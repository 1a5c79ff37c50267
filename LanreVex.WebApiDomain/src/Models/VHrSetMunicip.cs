namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetMunicip, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetMunicip
    {
        public string AcMunicipCode { get; set; }
        public string AcName { get; set; }
    }
}
