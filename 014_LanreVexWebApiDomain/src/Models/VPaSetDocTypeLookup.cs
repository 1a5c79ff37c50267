namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vPA_SetDocTypeLookup, with the columns the context and its callers use.
    /// </summary>
    public partial class VPaSetDocTypeLookup
    {
    }
}
