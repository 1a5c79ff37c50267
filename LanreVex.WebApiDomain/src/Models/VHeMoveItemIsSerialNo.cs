namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_MoveItemIsSerialNo, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeMoveItemIsSerialNo
    {
        public decimal AnVat { get; set; }
        public string AcVatcode { get; set; }
        public string AcVatcodeTr { get; set; }
        public double AnRebate { get; set; }
        public double AnStockPrice { get; set; }
        public decimal? AnDuty { get; set; }
        public decimal? AnInSalePrice { get; set; }
        public double AnRtprice { get; set; }
        public decimal AnQty { get; set; }
        public string AcKey { get; set; }
        public decimal? AnID { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public double AnPrice { get; set; }
        public string AcDept { get; set; }
        public string AcNote { get; set; }
        public string AcUm { get; set; }
        public double AnWsprice { get; set; }
        public decimal? AnSalePrice { get; set; }
        public double AnRtpriceP { get; set; }
        public double AnPriceCurrency { get; set; }
        public double AnDirectCost { get; set; }
        public string AcCostDrv { get; set; }
        public decimal? AnWarehouseValue { get; set; }
        public decimal? AnAllowedShortage { get; set; }
        public decimal? AnAllowedShortagePercent { get; set; }
        public decimal? AnTurnoverQty { get; set; }
        public string AcIsSerialNo { get; set; }
        public THeSetItem AcIdentNavigation { get; set; }
        public decimal? AnLinkID { get; set; }
        public int AnIdent { get; set; }
        public int AnNo { get; set; }
    }
}
