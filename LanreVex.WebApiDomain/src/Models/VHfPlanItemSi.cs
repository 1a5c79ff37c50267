/*
 * Holds one plan item row: an ident and variant with planned, scrap and waste quantities,
 * scheduled start and end times, linked order figures, an AcWokey key and audit stamps. It has no
 * navigation properties or logic. AcKey, AcKeyView and AcWokey start as null even though they are
 * declared non-null.
 */
namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using static LanreVex.WebApiDomain.Models.THeSetItem;

    public class VHfPlanItemSi
    {
        public string AcKey { get; set; } = null!;
        public string AcKeyView { get; set; } = null!;
        public int AnNo { get; set; }
        public string? AcIdent { get; set; }
        /// <summary>
        /// Byte-typed values such as AnVariant, AnPrStPlan, AnWounion and AnPriority hold 0 to 255
        /// when set and null otherwise.
        /// </summary>
        public byte? AnVariant { get; set; }
        public string? AcName { get; set; }
        /// <summary>
        /// The quantities here use double, while the order and AnWo figures further down use
        /// decimal. C# has no implicit conversion between the two, so arithmetic that mixes them
        /// needs an explicit cast.
        /// </summary>
        public double? AnQty { get; set; }
        public double? AnScrapQty { get; set; }
        public double? AnWasteQty { get; set; }
        public string? AcScrapIdent { get; set; }
        public string? AcUm { get; set; }
        public DateTime? AdSchedStartTime { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        public string? AcDocType { get; set; }
        public string? AcDocTypeView { get; set; }
        public string? AcLnkKey { get; set; }
        public string? AcLnkKeyView { get; set; }
        public int? AnLnkNo { get; set; }
        public DateTime? AdOrderDate { get; set; }
        public string? AcOrderStatus { get; set; }
        public decimal? AnOrderQty { get; set; }
        public decimal? AnOrderQtyDispDoc { get; set; }
        public decimal? AnOrderOpenQty { get; set; }
        public string? AcConsignee { get; set; }
        public string? AcReceiver { get; set; }
        public string? AcDept { get; set; }
        public string? AcCostDrv { get; set; }
        public string AcWokey { get; set; } = null!;
        public string AcWokeyView { get; set; }
        public string? AcBuyOrdId { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string? AcNote { get; set; }
        public string? AcWostatusMf { get; set; }
        public decimal? AnWoplanQty { get; set; }
        public decimal? AnWoproducedQty { get; set; }
        public decimal? AnWoopenQty { get; set; }
        public string? AcSisetOfItem { get; set; }
        public string? AcSiclassif { get; set; }
        public string? AcSiclassif2 { get; set; }
        public string? AcSiorderTransInMf { get; set; }
        public byte? AnPrStPlan { get; set; }
        public byte? AnPrStBasic { get; set; }
        public byte? AnWounion { get; set; }
        /// <summary>
        /// AnQidGdprlogS0, AnQidGdprlogS1 and AnQid are non-nullable ints, so a row built in code
        /// without them carries 0 for each.
        /// </summary>
        public int AnQidGdprlogS0 { get; set; }
        public int AnQidGdprlogS1 { get; set; }
        public int AnQid { get; set; }
        public string? AcProdVariant { get; set; }
        public byte? AnPriority { get; set; }
    }
}
