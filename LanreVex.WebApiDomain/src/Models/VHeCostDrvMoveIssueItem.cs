namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_CostDrvMoveIssueItem, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeCostDrvMoveIssueItem
    {
        public string AcCostDrv { get; set; }
        public string AcKeyView { get; set; }
        public string AcKey { get; set; }
        public string AcName { get; set; }
        public string AcIdent { get; set; }
        public string AcDept { get; set; }
        public string AcReceiver { get; set; }
        public DateTime? AdDate { get; set; }
        public VHeMoveOut VHeMoveOutNavigation { get; set; }
        public int AnNo { get; set; }
        public string AcPrsn3 { get; set; }
        public string AcIssuer { get; set; }
        public decimal AnQty { get; set; }
        public string AcCurrency { get; set; }
        public decimal AnFxrate { get; set; }
    }
}
