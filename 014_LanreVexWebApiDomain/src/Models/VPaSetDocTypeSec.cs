namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vPA_SetDocTypeSec, with the columns the context and its callers use.
    /// </summary>
    public partial class VPaSetDocTypeSec
    {
    }
}
