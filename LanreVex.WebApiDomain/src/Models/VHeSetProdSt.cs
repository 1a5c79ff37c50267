namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetProdSt, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetProdSt
    {
    }
}
