/*
 * Holds one plan item with its order, work-order and classification data. Quantities come in two
 * numeric types: the item's own AnQty, AnScrapQty and AnWasteQty are double?, while the order and
 * work-order quantities are decimal?, so mixing them requires a cast. Most fields are nullable.
 * AnNo, AnQidGdprlogS0, AnQidGdprlogS1 and AnQid are plain ints and read as 0 when unset.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHfPlanItemSi
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        /// <summary>
        /// Byte fields such as AnVariant and the later priority and status bytes hold 0 to 255 and
        /// stay null when not supplied.
        /// </summary>
        public byte? AnVariant { get; set; }
        public string AcName { get; set; }
        public double? AnQty { get; set; }
        public double? AnScrapQty { get; set; }
        public double? AnWasteQty { get; set; }
        public string AcScrapIdent { get; set; }
        public string AcUm { get; set; }
        public DateTime? AdSchedStartTime { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        public string AcDocType { get; set; }
        public string AcDocTypeView { get; set; }
        public string AcLnkKey { get; set; }
        public string AcLnkKeyView { get; set; }
        public int? AnLnkNo { get; set; }
        public DateTime? AdOrderDate { get; set; }
        public string AcOrderStatus { get; set; }
        public decimal? AnOrderQty { get; set; }
        public decimal? AnOrderQtyDispDoc { get; set; }
        /// <summary>
        /// AnOrderOpenQty is stored alongside AnOrderQty and AnOrderQtyDispDoc and is not derived
        /// from them.
        /// </summary>
        public decimal? AnOrderOpenQty { get; set; }
        public string AcConsignee { get; set; }
        public string AcReceiver { get; set; }
        public string AcDept { get; set; }
        public string AcCostDrv { get; set; }
        public string AcWokey { get; set; }
        public string AcWokeyView { get; set; }
        public string AcBuyOrdId { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcNote { get; set; }
        public string AcWostatusMf { get; set; }
        public decimal? AnWoplanQty { get; set; }
        public decimal? AnWoproducedQty { get; set; }
        /// <summary>
        /// Likewise, AnWoopenQty is not computed from the plan and produced quantities.
        /// </summary>
        public decimal? AnWoopenQty { get; set; }
        public string AcSisetOfItem { get; set; }
        public string AcSiclassif { get; set; }
        public string AcSiclassif2 { get; set; }
        public string AcSiorderTransInMf { get; set; }
        public byte? AnPrStPlan { get; set; }
        public byte? AnPrStBasic { get; set; }
        public byte? AnWounion { get; set; }
        public int AnQidGdprlogS0 { get; set; }
        public int AnQidGdprlogS1 { get; set; }
        public int AnQid { get; set; }
        public string AcProdVariant { get; set; }
        public byte? AnPriority { get; set; }
    }
}
