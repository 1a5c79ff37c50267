namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_OrderPrSt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeOrderPrSt
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public int AnQid { get; set; }
        public int AnSubNo { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public double AnPrice { get; set; }
        public decimal? AnSalePrice { get; set; }
        public string AcOrder { get; set; }
        public decimal? AnOrderItemQid { get; set; }
        public decimal? AnPrstItemId { get; set; }
        public decimal? AnPrstParentId { get; set; }
    }
}
