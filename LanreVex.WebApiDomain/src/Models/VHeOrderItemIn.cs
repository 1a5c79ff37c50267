/*
 * Holds one line-item row as plain settable properties with no logic of its own. Two string
 * properties double as foreign keys: AcIdent points to a THeSetItem and AcVatcode to a THeSetTax,
 * each exposed through a navigation property. One extra property sits outside the mapping so a
 * message can travel with the row. Amounts mix decimal and double types, so callers combining them
 * must cast explicitly.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class VHeOrderItemIn
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        /// <summary>
        /// The attribute names AcIdent as the foreign key for TheSetItemNavigation. When the
        /// navigation is loaded, EF Core matches it on that string, so the string and any attached
        /// THeSetItem should agree before saving.
        /// </summary>
        [ForeignKey("AcIdent")]
        public THeSetItem TheSetItemNavigation { get; set; }
        public string AcName { get; set; }
        public decimal AnQty { get; set; }
        /// <summary>
        /// AnQty is non-nullable and defaults to 0. This converted quantity is nullable, so a
        /// missing conversion reads as null rather than 0.
        /// </summary>
        public decimal? AnQtyConverted { get; set; }
        public decimal AnQtyDispDoc { get; set; }
        public string AcUm { get; set; }
        public string AcUmconverted { get; set; }
        /// <summary>
        /// Prices and rebates are double while quantities are decimal. C# will not mix them
        /// implicitly: AnQty * AnPrice does not compile without a cast such as (double)AnQty *
        /// AnPrice.
        /// </summary>
        public double AnPrice { get; set; }
        public double AnRebate { get; set; }
        public double AnRebate1 { get; set; }
        public double AnRebate2 { get; set; }
        public double AnRebate3 { get; set; }
        public string AcVatcode { get; set; }
        /// <summary>
        /// Binds AcVatcode as the foreign key of AcVatCodeNavigation, the same way AcIdent backs
        /// the item navigation above.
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
        /// Declared as byte, so it holds only 0 to 255; larger source values cannot be stored here.
        /// </summary>
        public byte AnVariant { get; set; }
        public double AnDimVolume { get; set; }
        public double AnDimWeight { get; set; }
        public double AnDimWeightBrutto { get; set; }
        public decimal? AnForPay { get; set; }
        public double? AnPriceRebate { get; set; }
        public decimal? AnValue { get; set; }
        public double? AnVdimWeight { get; set; }
        public double? AnVdimWeightBrutto { get; set; }
        public double? AnVdimVolume { get; set; }
        public string AcOrigin { get; set; }
        public double? AnExciseInc { get; set; }
        public double? AnExciseNotInc { get; set; }
        public double? AnExciseIncP { get; set; }
        public double? AnExciseNotIncP { get; set; }
        public decimal AnRetailPrice { get; set; }
        public string AcUm2 { get; set; }
        public string AcPriority { get; set; }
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
        public decimal? AnUmdecPlaces { get; set; }
        /// <summary>
        /// NotMapped keeps EF Core from reading or writing a column for Error. It is null on every
        /// queried row until code sets it, and it is never persisted.
        /// </summary>
        [NotMapped]
        public string Error { get; set; }

    }
}
