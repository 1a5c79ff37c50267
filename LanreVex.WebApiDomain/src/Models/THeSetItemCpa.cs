namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemCpa, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemCpa
    {
        public int AnItemQid { get; set; }
        public string AcClassProdByAct { get; set; }
        public string AcDocType { get; set; }
        public int AnQid { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
    }
}
