namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_LookSufix, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrLookSufix
    {
        public string AcSufix { get; set; }
    }
}
