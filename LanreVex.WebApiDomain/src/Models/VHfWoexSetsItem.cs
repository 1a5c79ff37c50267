/*
 * Describes one row with planned, produced, waste and scrap quantities, schedule dates, link keys,
 * generic SI field slots and serviced-item data. It also has navigations to the item, the receiver
 * subject and the delivery priority. The constructor gives the three child collections empty
 * HashSet instances, so callers can add to or enumerate them at once. EF Core uses the ForeignKey
 * attributes to join AcIdent, AcReceiver and AnPriority to the related types.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using Newtonsoft.Json;
    using static LanreVex.WebApiDomain.Models.THeSetItem;

    public class VHfWoexSetsItem
    {
        /// <summary>
        /// Creating the sets here means a new object never starts with a null collection. A caller
        /// can still assign null later through the public setters.
        /// </summary>
        public VHfWoexSetsItem()
        {
            AnWOExRegOper = new HashSet<THfWoexRegOper>();
            AnWOExRegOperExp = new HashSet<THfWoexRegOperExp>();

            // This collection holds VHfDailyPlanItem rows, and VHfDailyPlanItem has its own
            // VHfWoexSetsItem navigation keyed on AcWokey. The two types therefore reference each
            // other, and serialising a loaded graph will meet the same objects again through this
            // pair.
            this.VHfDailyPlanItem = new HashSet<VHfDailyPlanItem>();
        }

        public string AcKey { get; set; } = null!;
        public string AcKeyView { get; set; } = null!;
        public int? AnNo { get; set; }
        public string? AcDocType { get; set; }
        public string? AcDocTypeView { get; set; }
        public DateTime? AdDate { get; set; }
        public string? AcConsignee { get; set; }
        public string AcIdent { get; set; } = null!;
        public string? AcUm { get; set; }
        /// <summary>
        /// AnPlanQty and AnProducedQty are non-nullable decimals, so unset values read as 0.
        /// AnWasteQty and AnScrapQty below are nullable and read as null instead.
        /// </summary>
        public decimal AnPlanQty { get; set; }
        public decimal AnProducedQty { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        public string? AcStatus { get; set; }
        public string? AcLnkKey { get; set; }
        public string? AcLnkKeyView { get; set; }
        public int? AnLnkNo { get; set; }
        public DateTime? AdLnkDate { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string? AcReceiver { get; set; }
        public string AcDept { get; set; }
        public string? AcCostDrv { get; set; }
        public decimal? AnQtySeries { get; set; }
        public decimal AnPlanWasteQty { get; set; }
        public decimal? AnWasteQty { get; set; }
        public decimal? AnFieldNa { get; set; }
        public DateTime? AdSchedStartTime { get; set; }
        public string? AcReversal { get; set; }
        public string? AcStatusMf { get; set; }
        public string? AcParentWo { get; set; }
        public string AcParentWoview { get; set; }
        public decimal AnParentWoqty { get; set; }
        public decimal AnPlanScrapQty { get; set; }
        public decimal? AnPrcCompleted { get; set; }
        public decimal? AnScrapQty { get; set; }
        public string AcScrapIdent { get; set; }
        public string? AcBuyOrdId { get; set; }
        public DateTime? AdWofinishDate { get; set; }
        public string? AcReceiveFinished { get; set; }
        public string AcPlanId { get; set; } = null!;
        public string AcPlanIdview { get; set; } = null!;
        public string AcName { get; set; } = null!;
        public string? AcCreateFrom { get; set; }
        public byte? AnSntransfer { get; set; }
        /// <summary>
        /// AnWorkTime and AnThroTime are doubles while the quantities are decimals, so combining
        /// them needs an explicit cast.
        /// </summary>
        public double? AnWorkTime { get; set; }
        public double? AnThroTime { get; set; }
        public string? AcNote { get; set; }
        public string? AcUm1 { get; set; }
        public string? AcSisetOfItem { get; set; }
        public string? AcSiclassif { get; set; }
        public string? AcSiclassif2 { get; set; }
        public string? AcSiserialNo { get; set; }
        /// <summary>
        /// The ten AcSifieldS strings are nullable, while the ten AnSifieldN decimals are not and
        /// default to 0.
        /// </summary>
        public string? AcSifieldSa { get; set; }
        public string? AcSifieldSb { get; set; }
        public string? AcSifieldSc { get; set; }
        public string? AcSifieldSd { get; set; }
        public string? AcSifieldSe { get; set; }
        public string? AcSifieldSf { get; set; }
        public string? AcSifieldSg { get; set; }
        public string? AcSifieldSh { get; set; }
        public string? AcSifieldSi { get; set; }
        public string? AcSifieldSj { get; set; }
        public decimal AnSifieldNa { get; set; }
        public decimal AnSifieldNb { get; set; }
        public decimal AnSifieldNc { get; set; }
        public decimal AnSifieldNd { get; set; }
        public decimal AnSifieldNe { get; set; }
        public decimal AnSifieldNf { get; set; }
        public decimal AnSifieldNg { get; set; }
        public decimal AnSifieldNh { get; set; }
        public decimal AnSifieldNi { get; set; }
        public decimal AnSifieldNj { get; set; }
        public byte? AnPrStWo { get; set; }
        public byte? AnPrStBasic { get; set; }
        public byte? AnWounion { get; set; }
        public string? AcProdWotype { get; set; }
        public int AnQidGdprlogS0 { get; set; }
        public string? AcNaturalPersonR { get; set; }
        public int AnQidGdprlogS1 { get; set; }
        public string? AcNaturalPerson3 { get; set; }
        public int AnQid { get; set; }
        public string? AcProdVariant { get; set; }
        /// <summary>
        /// AnPriority is a non-nullable byte and is also the foreign key for VHeDeliveryPriority,
        /// so an unset value of 0 is the key used when that navigation is loaded.
        /// </summary>
        public byte AnPriority { get; set; }
        public string AcVariantName { get; set; }
        public string AcLocation { get; set; }
        public string AcWotype { get; set; }
        public string AcServicedItem { get; set; }
        public string AcServicedItemName { get; set; }
        public string AcServicedItemStatus { get; set; }
        public int AnServicedItemType { get; set; }
        public int? AnState { get; set; }
        public int? AnMaintenance { get; set; }
        public int? AnServicedItemQid { get; set; }

        /// <summary>
        /// ForeignKey on a navigation names the property on this class that holds the key: here
        /// AcIdent for THeSetItem.
        /// </summary>
        [ForeignKey("AcIdent")]
        public virtual THeSetItem? AcIdentNavigation { get; set; }
        public virtual ICollection<THfWoexRegOper> AnWOExRegOper { get; set; }
        public virtual ICollection<THfWoexRegOperExp> AnWOExRegOperExp { get; set; }
        public virtual ICollection<VHfDailyPlanItem> VHfDailyPlanItem { get; set; }

        /// <summary>
        /// AcReveiverNavigation joins THeSetSubj through AcReceiver; when AcReceiver is null, the
        /// navigation stays null.
        /// </summary>
        [ForeignKey("AcReceiver")]
        public virtual THeSetSubj? AcReveiverNavigation { get; set; }
        [ForeignKey("AnPriority")]
        public virtual VHeDeliveryPriority? VHeDeliveryPriority { get; set; }
    }
}
