namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_WoexSideProduct, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoexSideProduct
    {
        public int AnQid { get; set; }
        public string AcKey { get; set; }
        public string AcType { get; set; }
        public string AcIdent { get; set; }
        public double AnPlanQty { get; set; }
        public THeSetItem AcIdentNavigation { get; set; }
    }
}
