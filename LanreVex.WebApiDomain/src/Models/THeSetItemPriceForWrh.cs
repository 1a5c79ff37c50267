namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHE_SetItemPriceForWrh, with the columns the context and its callers use.
    /// </summary>
    public partial class THeSetItemPriceForWrh
    {
        public int AnQid { get; set; }
        public string AcWarehouse { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnBuyPrice { get; set; }
        public double AnPrStPrice { get; set; }
        public double AnPrStPriceP { get; set; }
        public double AnWsprice { get; set; }
        public double AnWspriceP { get; set; }
        public double AnWsprice2P { get; set; }
        public double AnWsprice2 { get; set; }
        public decimal AnDiscount { get; set; }
        public DateTime? AdDiscountBegin { get; set; }
        public DateTime? AdDiscountEnd { get; set; }
        public decimal? AnDiscountPrice { get; set; }
        public decimal? AnDiscountPriceRt { get; set; }
        public string AcFormula { get; set; }
        public double AnRtprice { get; set; }
        public double AnRtpriceP { get; set; }
        public decimal AnSalePrice { get; set; }
        public string AcIdent { get; set; }
        public DateTime AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
    }
}
