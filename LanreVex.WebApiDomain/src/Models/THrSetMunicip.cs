namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetMunicip, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetMunicip
    {
        public string AcMunicipCode { get; set; }
        public string AcName { get; set; }
    }
}
