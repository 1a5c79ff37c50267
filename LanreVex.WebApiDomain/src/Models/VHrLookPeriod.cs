namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_LookPeriod, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrLookPeriod
    {
        public string AcPeriod { get; set; }
    }
}
