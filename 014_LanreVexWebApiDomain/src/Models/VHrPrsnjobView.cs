namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnjobView, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnjobView
    {
    }
}
