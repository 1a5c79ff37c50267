namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_ApprenticeTreineeYr, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrApprenticeTreineeYr
    {
        public string AcName { get; set; }
        public int AnTreineeYr { get; set; }
    }
}
