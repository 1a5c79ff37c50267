namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHE_SetItemPriceForWrh, with the columns the context and its callers use.
    /// </summary>
    public partial class VHeSetItemPriceForWrh
    {
        public decimal? AnMarkLabelPrice { get; set; }
        public string AcIdent { get; set; }
        public bool AnWsprice { get; set; }
        public bool AnWsprice2 { get; set; }
        public bool AnPrStPrice { get; set; }
        public bool AnSalePrice { get; set; }
        public bool AnRtprice { get; set; }
        public bool AnBuyPrice { get; set; }
        public DateTime AdDiscountBegin { get; set; }
        public DateTime AdDiscountEnd { get; set; }
        public decimal AnDiscount { get; set; }
        public string AcWarehouse { get; set; }
        public double AnRtpriceP { get; set; }
        public decimal? AnPrStPriceP { get; set; }
        public double AnWspriceP { get; set; }
        public double AnWsprice2P { get; set; }
        public string AcCurrency { get; set; }
        public decimal? AnDiscountPrice { get; set; }
        public decimal? AnDiscountPriceRt { get; set; }
        public string AcFormula { get; set; }
    }
}
