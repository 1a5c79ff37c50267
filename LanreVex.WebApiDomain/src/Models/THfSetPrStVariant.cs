namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_SetPrStVariant, with the columns the context and its callers use.
    /// </summary>
    public partial class THfSetPrStVariant
    {
        public string AcIdent { get; set; }
        public int AnQid { get; set; }
        public byte AnVariant { get; set; }
    }
}
