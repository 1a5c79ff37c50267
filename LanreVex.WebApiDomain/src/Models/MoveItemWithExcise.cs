/*
 * Holds one document line item with its quantity, price, rebates, VAT, excise, stock and margin
 * figures, as a flat set of properties with no behavior of its own. Values mix double and decimal.
 * C# has no implicit conversion between the two, so any arithmetic that combines them needs an
 * explicit cast. The TheSetItemNavigation* and TheSetItemTypeNavigation* members are flattened
 * copies of related item data. They are nullable, so they can be absent even when the line itself
 * is filled.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MoveItemWithExcise
    {
        /// <summary>
        /// Unlike the other string members, AcKey is not marked nullable, yet it has no
        /// initializer, so it still starts as null on a new instance.
        /// </summary>
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public string? AcIdent { get; set; }
        public string? AcName { get; set; }
        /// <summary>
        /// AnQty is decimal while AnPrice and the rebates are double, so computing a line value
        /// such as AnQty * AnPrice needs one side cast first.
        /// </summary>
        public decimal AnQty { get; set; }
        public string? AcUm { get; set; }
        public double AnPrice { get; set; }
        public double AnRebate { get; set; }
        public double AnRebate1 { get; set; }
        public double AnRebate2 { get; set; }
        public double AnRebate3 { get; set; }
        /// <summary>
        /// MaxRebate is decimal while AnRebate through AnRebate3 are double, so comparing a rebate
        /// against it needs a cast.
        /// </summary>
        public decimal MaxRebate { get; set; }
        public string? AcVatcode { get; set; }
        public string? AcFiscalCode { get; set; }
        public double AnVat { get; set; }
        public double AnVatIn { get; set; }
        public double AnStockPrice { get; set; }
        public double AnPriceCurrency { get; set; }
        public double AnRtprice { get; set; }
        public double AnSalePrice { get; set; }
        public double AnWsprice { get; set; }
        public string? AcDept { get; set; }
        public string? AcVatcodeTr { get; set; }
        public string? AcCostDrv { get; set; }
        public string? AcNote { get; set; }
        public double AnInRtpriceP { get; set; }
        /// <summary>
        /// The AnPv* members from here through AnPvocincVat are decimal, unlike the double price
        /// fields above, so they hold exact base-10 values such as 0.10 that double only
        /// approximates.
        /// </summary>
        public decimal AnPvforPay { get; set; }
        public decimal AnRetailPrice { get; set; }
        public decimal AnPvvatbase { get; set; }
        public decimal AnPvvalue { get; set; }
        public decimal AnPvdiscount { get; set; }
        public decimal AnPvocforPay { get; set; }
        public decimal AnPvocvat { get; set; }
        public decimal AnPvocvatbase { get; set; }
        public decimal AnPvvat { get; set; }
        public decimal AnPvocexcise { get; set; }
        public decimal AnPvocincVat { get; set; }
        public double AnPriceRebate { get; set; }
        public string? AcExemptFromVATSType { get; set; }
        public string? AcTypeOfVatRate { get; set; }
        public string? AcVatcalcReceiver { get; set; }
        /// <summary>
        /// These related-item values are nullable, so a missing related item yields null rather
        /// than 0, and readers must tell "no data" apart from a zero price.
        /// </summary>
        public string? TheSetItemNavigationAcDescr { get; set; }
        public double? TheSetItemNavigationAnRtprice { get; set; }
        public double? TheSetItemNavigationAnWsprice { get; set; }
        public double? TheSetItemNavigationAnWsprice2 { get; set; }
        public double? TheSetItemNavigationAnPrStPrice { get; set; }
        public string? TheSetItemNavigationAcSerialNo { get; set; }
        public string? TheSetItemNavigationAcDateDue { get; set; }
        public string? TheSetItemNavigationAcClassif { get; set; }
        public string? TheSetItemTypeNavigationAcType { get; set; }
        public double AnIncBase { get; set; }
        public double AnIncBaseP { get; set; }
        public double AnNotIncBase { get; set; }
        public string? AcCategory { get; set; }
        public double AnBeatShareProcP { get; set; }
        public double AnMargin { get; set; }
        public double AnRtpriceP { get; set; }
        public double AnDiffPriceRt { get; set; }
        public double AnProcDiffRt { get; set; }
        public double AnMarginRt { get; set; }
        public double AnWspriceP { get; set; }
        public double AnWsprice2P { get; set; }
        public double AnDiffPriceWs1 { get; set; }
        public double AnProcDiffWs1 { get; set; }
        public double AnMarginWs1 { get; set; }
        public double AnIncTax { get; set; }
        public double AnTransport { get; set; }
        public double AnDiffPriceWs2 { get; set; }
        public double AnProcDiffWs2 { get; set; }
        public double AnMarginWs2 { get; set; }
        public double AnDiffPriceAss { get; set; }
        public double AnProcDiffAss { get; set; }
        public double AnMarginAss { get; set; }
        public double AnDirectCost { get; set; }
    }
}
