namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_OrderPrSt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeOrderPrSt
    {
        public string AcIdent { get; set; }
        public string AcKey { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public int AnSubNo { get; set; }
        public int? AnUserChg { get; set; }
    }
}
