namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the LhfWoExtSideProductTemp result set, with the fields the context and its callers use.
    /// </summary>
    public partial class LhfWoExtSideProductTemp
    {
    }
}
