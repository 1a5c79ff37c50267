namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetPrsnStatus, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetPrsnStatus
    {
        public string AcName { get; set; }
        public string AcRegistryBook { get; set; }
        public string AcType { get; set; }
    }
}
