/*
 * Holds one line of a THeOrder, identified by AcKey plus AnNo, with item, quantities, prices,
 * rebates, excise and tax codes. It also stores a set of computed value columns in two parallel
 * groups, plus optional work-time and fixed-asset data. Navigations load the THeSetItem by AcIdent
 * and the THeSetTax by AcVatcode, and lead back to the owning order.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeOrderItem
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        public decimal AnQty { get; set; }
        public decimal AnQtyDispDoc { get; set; }
        public string AcUm { get; set; }
        /// <summary>
        /// AnPrice, AnRebate, AnVat and the excise fields are double, while AnSalePrice and
        /// AnRetailPrice are decimal, so combining them needs an explicit cast.
        /// </summary>
        public double AnPrice { get; set; }
        public double AnRebate { get; set; }
        public string AcVatcode { get; set; }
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
        /// AnVariant is a byte, so it only holds values from 0 to 255.
        /// </summary>
        public byte AnVariant { get; set; }
        public double AnDimVolume { get; set; }
        public double AnDimWeight { get; set; }
        public double AnDimWeightBrutto { get; set; }
        /// <summary>
        /// Three extra rebate values are kept next to AnRebate. Nothing here combines them into one
        /// figure.
        /// </summary>
        public double AnRebate1 { get; set; }
        public double AnRebate2 { get; set; }
        public double AnRebate3 { get; set; }
        public string AcOrigin { get; set; }
        public decimal AnRetailPrice { get; set; }
        public decimal? AnPriceCurrency { get; set; }
        /// <summary>
        /// Six nullable decimals (value, discount, excise, VAT base, VAT, for-pay) appear here, and
        /// the same six repeat with the Pvoc prefix. Each is stored as given, and null means not
        /// filled.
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
        public decimal AnReserved { get; set; }
        public double? AnExciseInc { get; set; }
        public double? AnExciseNotInc { get; set; }
        public double? AnExciseIncP { get; set; }
        public double? AnExciseNotIncP { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AnQtyConverted and AcUmconverted are stored apart from AnQty and AcUm. The class does no
        /// conversion between them.
        /// </summary>
        public decimal? AnQtyConverted { get; set; }
        public string AcUmconverted { get; set; }
        public double? AnLastprice { get; set; }
        public string AcUm2 { get; set; }
        public string AcPriority { get; set; }
        public decimal? AnUmdecPlaces { get; set; }
        public string AcWorker { get; set; }
        public DateTime? AdStartTime { get; set; }
        public DateTime? AdEndTime { get; set; }
        public double? AnPrstTime { get; set; }
        public string AcPrstUMTime { get; set; }
        public string AcFixedAsset { get; set; }
        public int? AnColorCode { get; set; }

        [ForeignKey("AcIdent")]
        public THeSetItem TheSetItemNavigation { get; set; }
        [ForeignKey("AcVatcode")]
        public THeSetTax AcVatCodeNavigation { get; set; }
        /// <summary>
        /// This back-reference carries no attribute. It is paired with THeOrder.THeOrderItem, whose
        /// attribute names AcKey as the key property.
        /// </summary>
        public THeOrder AcKeyNavigation { get; set; }
        /// <summary>
        /// AnSerialNo is a nullable decimal, not a string like the serial numbers in the
        /// serial-number line classes.
        /// </summary>
        public decimal? AnSerialNo { get; set; }
    }
}
