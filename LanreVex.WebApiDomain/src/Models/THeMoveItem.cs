namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_MoveItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeMoveItem
    {
        public THeMove AcKeyNavigation { get; set; }
        public int AnQid { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public double AnPrice { get; set; }
        public double AnRtprice { get; set; }
        public decimal? AnPvvatbase { get; set; }
        public decimal? AnPvforPay { get; set; }
        public decimal AnQty { get; set; }
        public string AcDept { get; set; }
        public double AnRebate1 { get; set; }
        public string AcNote { get; set; }
        public decimal AnVat { get; set; }
        public decimal? AnPvvat { get; set; }
        public string AcUm { get; set; }
        public decimal? AnPvdiscount { get; set; }
        public double AnRebate { get; set; }
        public string AcVatcode { get; set; }
        public decimal AnPvocincVat { get; set; }
        public decimal? AnPvocvat { get; set; }
        public decimal? AnPvocvatbase { get; set; }
        public double AnStockPrice { get; set; }
        public string AcVatcodeTr { get; set; }
        public decimal? AnPvocforPay { get; set; }
        public THeSetItem TheSetItemNavigation { get; set; }
        public THeSetTax AcVatCodeNavigation { get; set; }
        public double AnWsprice { get; set; }
        public decimal? AnSalePrice { get; set; }
        public double AnInRtpriceP { get; set; }
        public decimal? AnPvocexcise { get; set; }
        public string AcCostDrv { get; set; }
        public double AnPriceCurrency { get; set; }
        public string AcKey { get; set; }
        public decimal? AnDuty { get; set; }
        public decimal? AnInSalePrice { get; set; }
        public decimal? AnPvexcise { get; set; }
        public decimal AnPvvalue { get; set; }
        public int AnNo { get; set; }
        public decimal? AnPackQty { get; set; }
        public double AnRebate2 { get; set; }
        public double AnRebate3 { get; set; }
        public string AcExemptFromVATSType { get; set; }
        public string AcSknStockCodeName { get; set; }
        public string AcSknStockCode { get; set; }
    }
}
