namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItemPrSt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItemPrSt
    {
    }
}
