namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tTM_CostDrvTm, with the columns the context and its callers use.
    /// </summary>
    public partial class TTmCostDrvTm
    {
        public string AcCostDrv { get; set; }
        public string AcCurrency { get; set; }
        public int AnCourtId { get; set; }
        public TPaSetCourt CourtNavigation { get; set; }
        public string AcRefNum { get; set; }
        public decimal AnDisputeValue { get; set; }
        public string AcDocType { get; set; }
        public string AcItem { get; set; }
        public string AcBillingFee { get; set; }
        public string AcExternalId { get; set; }
        public string AcCaseJudge { get; set; }
        public int AnCourtNo { get; set; }
        public string AcTypeOfLaw { get; set; }
        public int AnQId { get; set; }
        public DateTime AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
    }
}
