namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItem, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItem
    {
        public string AcIdent { get; set; }
        public string AcPacking { get; set; }
        public string AcActive { get; set; }
        public string AcVatcode { get; set; }
        public string AcVatcodeReceive { get; set; }
        public string AcClassif { get; set; }
        public string AcClassif2 { get; set; }
        public double AnWsprice { get; set; }
        public double AnWsprice2 { get; set; }
        public int AnRtprice { get; set; }
        public double AnPriceSupp { get; set; }
        public double AnPrStPrice { get; set; }
        public string AcForSubject { get; set; }
        public double? AnPrstTime { get; set; }
        public string AcCode { get; set; }
        public ICollection<VHeSetItemStock> VHeSetItemStock { get; set; }
        public string AcDept { get; set; }
        public string AcCostDrv { get; set; }
        public string AcCustTariff { get; set; }
        public double AnDimWeight { get; set; }
        public double AnDimWeightBrutto { get; set; }
        public int? AnColorCode { get; set; }
        public ICollection<THeSetAssPack> THeSetAssPack { get; set; }
        public string AcUm { get; set; }
        public string AcCurrency { get; set; }
        public string AcPrstUmtime { get; set; }
        public decimal? AnPlucode { get; set; }
        public decimal? AnUmtoUm2 { get; set; }
        public decimal? AnUmtoUm3 { get; set; }
        public string AcNote { get; set; }
        public double AnExcise { get; set; }
        public double AnExciseP { get; set; }
        public double AnWasteQty { get; set; }
        public string AcDocTypeProd { get; set; }
        public string AcOrderTransInMf { get; set; }
        public decimal? AnPrStOptimalQty { get; set; }
        public decimal? AnQtySeries { get; set; }
        public DateTime? AdDiscountBegin { get; set; }
        public DateTime? AdDiscountEnd { get; set; }
        public string AcName { get; set; }
        public string AcState { get; set; }
        public string AcBarCode { get; set; }
        public string AcExternalDesc { get; set; }
        public string AcProducerIdent { get; set; }
        public decimal? AnPriceRet { get; set; }
        public decimal? AnPriceRet2 { get; set; }
        public decimal? AnPriceRet3 { get; set; }
        public decimal AnDiscount { get; set; }
        public decimal? AnDiscountR { get; set; }
        public decimal? AnProStatus { get; set; }
        public decimal? AnProStatus2 { get; set; }
        public decimal? AnPriceInListBase { get; set; }
        public string AcGrozCeny { get; set; }
        public string AcGroupTR { get; set; }
        public string AcMetod { get; set; }
        public byte[] AcPicture { get; set; }
        public decimal AnVat { get; set; }
        public decimal AnVatreceive { get; set; }
        public decimal AnSalePrice { get; set; }
        public string AcSerialNo { get; set; }
        public string AcSupplier { get; set; }
        public double AnPrice { get; set; }
        public string AcSetOfItem { get; set; }
        public THeSetItemType TypeNavigation { get; set; }
        public int AnQid { get; set; }
        public double AnRebate { get; set; }
        public decimal? AnAllowedInvShort { get; set; }
        public string AcColumn { get; set; }
        public string AcSerialnoDueType { get; set; }
        public string AcDateDue { get; set; }
        public int? AnMonthDue { get; set; }
        public string AcDescr { get; set; }
    }
}
