/*
 * Describes a dependent record that belongs to VHeOrder through AcKey and links to THeSetItem
 * through AcIdent and to THeSetTax through AcVatcode. Apart from these two navigations it holds
 * plain values: AnQty and the Pv amounts are decimal, AnPrice and the rebates are double, and some
 * fields are nullable so that null stays apart from zero. Error is not mapped and is kept only on
 * the instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeOrderItem
    {
        public string AcKey { get; set; }
        /// <summary>
        /// AcKey is the value that VHeOrder's ForeignKey("AcKey") on THeOrderItem matches against,
        /// so changing it moves the item to another header. AnNo sits beside it.
        /// </summary>
        public int AnNo { get; set; }
        public int AnQid { get; set; }
        public string AcIdent { get; set; }
        
        /// <summary>
        /// TheSetItemNavigation is filled from AcIdent. If AcIdent matches no THeSetItem, the
        /// navigation stays null.
        /// </summary>
        [ForeignKey("AcIdent")]
        public THeSetItem TheSetItemNavigation { get; set; }
        public string AcName { get; set; }
        public decimal AnQty { get; set; }
        public decimal? AnQtyConverted { get; set; }
        public decimal AnQtyDispDoc { get; set; }
        public string AcUm { get; set; }
        public string AcUmconverted { get; set; }
        public double AnPrice { get; set; }
        public double AnRebate { get; set; }
        public double AnRebate1 { get; set; }
        public double AnRebate2 { get; set; }
        public double AnRebate3 { get; set; }
        public string AcVatcode { get; set; }
        /// <summary>
        /// The string must match the property name exactly, AcVatcode with a lowercase c, even
        /// though the navigation is spelled AcVatCodeNavigation. Renaming AcVatcode without
        /// updating this string breaks the link.
        /// </summary>
        [ForeignKey("AcVatcode")]
        public THeSetTax AcVatCodeNavigation { get; set; }
        public double AnVat { get; set; }
        public string AcLnkKey { get; set; }
        public int AnLnkNo { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public double AnExcise { get; set; }
        public double AnExciseP { get; set; }
        public decimal AnSalePrice { get; set; }
        public decimal AnPackQty { get; set; }
        public DateTime? AdDeliveryDeadline { get; set; }
        public string AcDept { get; set; }
        public string AcCostDrv { get; set; }
        /// <summary>
        /// AnVariant is a byte, so it holds only 0 to 255. Assigning an int needs a cast, and 256
        /// becomes 0 in an unchecked context or throws OverflowException in a checked one.
        /// </summary>
        public byte AnVariant { get; set; }
        public double AnDimVolume { get; set; }
        public double AnDimWeight { get; set; }
        public double AnDimWeightBrutto { get; set; }
        /// <summary>
        /// AnForPay, AnPriceRebate and AnValue are double?, while AnSalePrice and AnRetailPrice are
        /// decimal. Arithmetic mixing them needs both a cast and a null default.
        /// </summary>
        public double? AnForPay { get; set; }
        public double? AnPriceRebate { get; set; }
        public double? AnValue { get; set; }
        public double? AnVdimWeight { get; set; }
        public double? AnVdimWeightBrutto { get; set; }
        public double? AnVdimVolume { get; set; }
        public string AcOrigin { get; set; }
        public decimal AnRetailPrice { get; set; }
        public double? AnExciseInc { get; set; }
        public double? AnExciseNotInc { get; set; }
        public double? AnExciseIncP { get; set; }
        public double? AnExciseNotIncP { get; set; }
        public decimal AnMinMargin { get; set; }
        public double? AnLastPrice { get; set; }
        public string AcActive { get; set; }
        public string AcUm2 { get; set; }
        public decimal AnReserved { get; set; }
        /// <summary>
        /// The AnPv… and AnPvoc… amounts are decimal? here but non-nullable on VHeMovePrnItem. A
        /// null here must be given a value, usually 0m, when copied there.
        /// </summary>
        public decimal? AnPvvalue { get; set; }
        public decimal? AnPvdiscount { get; set; }
        public decimal? AnPvexcise { get; set; }
        public decimal? AnPvvatbase { get; set; }
        public decimal? AnPvvat { get; set; }
        public decimal? AnPvforPay { get; set; }
        public decimal? AnPvocvalue { get; set; }
        public decimal? AnPvocdiscount { get; set; }
        public decimal? AnPvocexcise { get; set; }
        public decimal? AnPvocvatbase { get; set; }
        public decimal? AnPvocvat { get; set; }
        public decimal? AnPvocforPay { get; set; }
        public decimal? AnRtprice { get; set; }
        public decimal? AnUmdecPlaces { get; set; }
        public DateTime? AdDeliveryDate { get; set; }
        public string AcPackNum { get; set; }
        public string AcCustTariff { get; set; }
        public string AcWorker { get; set; }
        public int? AnColorCode { get; set; }
        public string AcFixedAsset { get; set; }
        public DateTime? AdStartTime { get; set; }
        public DateTime? AdEndTime { get; set; }
        public Double? AnPrstTime { get; set; }
        public string AcPrstUMTime { get; set; }
        /// <summary>
        /// Error is excluded from mapping, so it is never read from or written to the store and
        /// exists only on the instance.
        /// </summary>
        [NotMapped]
        public string Error { get; set; }
        public string AcDocType { get; set; }
    }
}
