namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_OrderPrSt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeOrderPrSt
    {
    }
}
