namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tMN_LinkMnemoPrStVariant, with the columns the context and its callers use.
    /// </summary>
    public partial class TMnLinkMnemoPrStVariant
    {
        public int AnPrStVariantQid { get; set; }
        public decimal? AnDocumentQ { get; set; }
        public int AnQid { get; set; }
        public int AnDocumentQid { get; set; }
        public decimal? AnPrStVariantQ { get; set; }
    }
}
