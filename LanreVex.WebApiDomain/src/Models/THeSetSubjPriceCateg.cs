namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetSubjPriceCateg, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetSubjPriceCateg
    {
        public int AnQId { get; set; }
    }
}
