namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItemPrSt, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItemPrSt
    {
        public string AcIdentChild { get; set; }
        public string AcName { get; set; }
        public decimal AnQty { get; set; }
        public string AcUm { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public int AnSubNo { get; set; }
        public int AnQid { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnMoveItemQid { get; set; }
    }
}
