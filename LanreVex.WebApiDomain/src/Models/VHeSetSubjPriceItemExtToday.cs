namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetSubjPriceItemExtToday, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetSubjPriceItemExtToday
    {
        public int AnQid { get; set; }
        public string AcSubject { get; set; }
        public string AcIdent { get; set; }
        public string AcInvoInOut { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public string AcType { get; set; }
        public decimal AnPrice { get; set; }
        public decimal? AnSalePrice { get; set; }
        public decimal AnRebate { get; set; }
        public decimal AnRebate2 { get; set; }
        public decimal AnRebate3 { get; set; }
        public string AcSetOf { get; set; }
        public string AcCurrency { get; set; }
        public string AcFormula { get; set; }
        public int AnDeliveryDeadline { get; set; }
        public int AnPaymentDeadline { get; set; }
        public string ItemName { get; set; }
        public string AcCode { get; set; }
        public string AcDocKey { get; set; }
        public string AcDocKeyView { get; set; }
        public string AcAcctCost { get; set; }
        public string AcNote { get; set; }
    }
}
