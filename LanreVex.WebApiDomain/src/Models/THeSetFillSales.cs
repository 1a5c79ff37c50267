namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetFillSales, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetFillSales
    {
        public string AcPriceCalcForItem { get; set; }
    }
}
