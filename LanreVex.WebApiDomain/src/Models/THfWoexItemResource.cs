/*
 * Describes one resource row attached to a THfWoexItem through AnWoexItemQid. It carries
 * quantities, dates, areas and formulas, plus navigations to THfSetResurs, THfResourcePriority,
 * two tool collections and daily plan items. Each [ForeignKey] attribute names the scalar property
 * that keys its reference navigation, so Entity Framework treats the key value and the navigation
 * as describing the same related row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexItemResource
    {
        /// <summary>
        /// Only the two tool collections are created here, as empty HashSets, so callers can Add to
        /// them without a null check. VHfDailyPlanItems stays null until it is assigned or loaded.
        /// </summary>
        public THfWoexItemResource()
        {
            THfWoexItemTools = new HashSet<THfWoexItemTool>();
            THfWoexItemToolsSmls = new HashSet<THfWoexItemToolsSml>();
        }

        public string AcResursId { get; set; }
        /// <summary>
        /// Quantities and areas use double?, so they carry binary rounding and may be null. This
        /// differs from AnExecutionPerc, which is decimal?.
        /// </summary>
        public double? AnQty { get; set; }
        public string AcNote { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnQid { get; set; }
        public string AcResType { get; set; }
        public double? AnPlanQty { get; set; }
        public int? AnShift { get; set; }
        public DateTime? AdSchedStartDate { get; set; }
        public DateTime? AdSchedEndDate { get; set; }
        public DateTime? AdStartDate { get; set; }
        public DateTime? AdEndDate { get; set; }
        public int? AnQidResGroup { get; set; }
        public double? AnPlanArea { get; set; }
        public double? AnArea { get; set; }
        public double? AnQty1 { get; set; }
        public double? AnQty2 { get; set; }
        public double? AnBatch { get; set; }
        public double? AnNoOfWorkers { get; set; }
        /// <summary>
        /// AnPriority is a non-nullable byte and the key for AnPriorityNavigation. Every resource
        /// therefore has some priority key, 0 when unset.
        /// </summary>
        public byte AnPriority { get; set; }
        /// <summary>
        /// A non-nullable int key for AnWoExItem, so the link to THfWoexItem cannot be null and
        /// defaults to 0.
        /// </summary>
        public int AnWoexItemQid { get; set; }
        public string AcEtadditive { get; set; }
        public string AcIncomeGrp { get; set; }
        public string AcQtyFormula { get; set; }
        public string AcIssueFinished { get; set; }
        public decimal? AnExecutionPerc { get; set; }

        [ForeignKey("AcResursId")]
        public virtual THfSetResurs AcResurs { get; set; }
        [ForeignKey("AnPriority")]
        public virtual THfResourcePriority AnPriorityNavigation { get; set; }
        [ForeignKey("AnWoexItemQid")]
        public virtual THfWoexItem AnWoExItem { get; set; }
        public virtual ICollection<THfWoexItemTool> THfWoexItemTools { get; set; }
        public virtual ICollection<THfWoexItemToolsSml> THfWoexItemToolsSmls { get; set; }
        public virtual ICollection<VHfDailyPlanItem> VHfDailyPlanItems { get; set; }
    }
}
