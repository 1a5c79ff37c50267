namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHF_WoexItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THfWoexItem
    {
        public THfWoex AcKeyNavigation { get; set; }
        public ICollection<THfWoexItemWork> THfWoexItemWorks { get; set; }
        public ICollection<THfWoexItemResource> THfWoexItemResources { get; set; }
        public ICollection<VHfDailyPlanItem> VHfDailyPlanItem { get; set; }
        public string AcKeyView { get; set; }
        public DateTime? AdSchedStartTime { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        public byte AnVariant { get; set; }
        public string AcKey { get; set; }
        public int AnQid { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public string AcDescr { get; set; }
        public string AcUm { get; set; }
        public string AcOperationType { get; set; }
        public int AnQtyBase { get; set; }
        public double AnPlanQty { get; set; }
        public double AnQty1 { get; set; }
        public int AnIssuePerc { get; set; }
        public string AcScrapIdent { get; set; }
        public string AcDelayType { get; set; }
        public decimal AnQty { get; set; }
        public decimal? AnQty3 { get; set; }
        public decimal? AnQtySe { get; set; }
        public string AcUmtime { get; set; }
        public THeSetItem AcIdentNavigation { get; set; }
        public int AnUserChg { get; set; }
    }
}
