/*
 * Flat, attribute-free row that puts one document line's quantities, prices, VAT values and
 * amounts beside values from related item records, so one object carries everything for that line.
 * It holds no logic; each property is an independent get/set value with only its type's default
 * (null or 0). Types are mixed: AnQty and the AnPv amounts are decimal while the price, rebate and
 * VAT fields are double, so combining them needs an explicit cast.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MoveItemWithExcise
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public decimal AnQty { get; set; }
        public string AcUm { get; set; }
        public double AnPrice { get; set; }
        public double AnRebate { get; set; }
        public string AcVatcode { get; set; }
        public string AcFiscalCode { get; set; }
        public double AnVat { get; set; }
        public double AnVatIn { get; set; }
        public double AnStockPrice { get; set; }
        public double AnPriceCurrency { get; set; }
        public double AnRtprice { get; set; }
        public double AnSalePrice { get; set; }
        public double AnWsprice { get; set; }
        public string AcDept { get; set; }
        public string AcVatcodeTr { get; set; }
        public string AcCostDrv { get; set; }
        public string AcNote { get; set; }
        public double AnInRtpriceP { get; set; }
        public decimal AnPvforPay { get; set; }
        public decimal AnRetailPrice { get; set; }
        public decimal AnPvvatbase { get; set; }
        public decimal AnPvdiscount { get; set; }
        public decimal AnPvocforPay { get; set; }
        public decimal AnPvocvat { get; set; }
        public decimal AnPvocvatbase { get; set; }
        public decimal AnPvvat { get; set; }
        public decimal AnPvocexcise { get; set; }
        public decimal AnPvocincVat { get; set; }
        public double AnPriceRebate { get; set; }
        public double AnRebate1 { get; set; }
        public string AcExemptFromVATSType { get; set; }
        public string AcTypeOfVatRate { get; set; }
        /// <summary>
        /// The TheSetItemNavigation and TheSetItemTypeNavigation groups are plain scalars, not
        /// object references; their double? values stay null when unset rather than reading as 0,
        /// and AcDateDue here is text, so callers parse it themselves.
        /// </summary>
        public string TheSetItemNavigationAcDescr { get; set; }
        public double? TheSetItemNavigationAnRtprice { get; set; }
        public double? TheSetItemNavigationAnWsprice { get; set; }
        public double? TheSetItemNavigationAnWsprice2 { get; set; }
        public double? TheSetItemNavigationAnPrStPrice { get; set; }
        public string TheSetItemNavigationAcSerialNo { get; set; }
        public string TheSetItemNavigationAcDateDue { get; set; }
        public string TheSetItemNavigationAcClassif { get; set; }
        public string TheSetItemTypeNavigationAcType { get; set; }
        public double AnIncBase { get; set; }
        public double AnIncBaseP { get; set; }
        public double AnNotIncBase { get; set; }
    }
}
