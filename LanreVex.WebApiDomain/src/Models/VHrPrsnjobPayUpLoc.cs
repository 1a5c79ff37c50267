namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnjobPayUpLoc, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnjobPayUpLoc
    {
        public string AcName { get; set; }
    }
}
