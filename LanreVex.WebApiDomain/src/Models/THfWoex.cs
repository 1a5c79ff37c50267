namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_Woex, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoex
    {
        public int AnQid { get; set; }
        public ICollection<THfWoexSideProduct> THfWoexSideProducts { get; set; }
        public decimal? AnQty { get; set; }
        public decimal? AnPlanQty { get; set; }
        public string AcKey { get; set; }
        public string AcNote { get; set; }
        public TPaSetDocType AcDocTypeNavigation { get; set; }
        public string AcDocType { get; set; }
        public string AcKeyView { get; set; }
        public string AcIdent { get; set; }
        public THeSetItem AcIdentNavigation { get; set; }
        public string AcConsignee { get; set; }
        public string AcStatusMf { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public string AcReceiver { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("AcReceiver")]
        public VHeSetSubj AcReceiverNavigation { get; set; }
        public string AcScrapIdent { get; set; }
        public THeSetItem AcScrapIdentNavigation { get; set; }
        public DateTime? AdDate { get; set; }
        public decimal? AnQtySeries { get; set; }
        public string AcDept { get; set; }
    }
}
