namespace LanreVex.WebApiDomain.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Threading.Tasks;
    using static LanreVex.WebApiDomain.Models.THeSetItem;

    /// <summary>
    /// Entity Type - View MF-WorkTasks
    /// </summary>
    public class VHfDailyPlanItem
    {
        /// <summary>
        /// Go to <see cref="THfWoexItem"/>
        /// </summary>
        public long? AnQid { get; set; }
        /// <summary>
        /// Go to <see cref="THfDailyPlan"/>
        /// </summary>
        public int AnDailyPlanQid { get; set; }
        /// <summary>
        /// Key of Work order - Link to <see cref="THfDailyPlan"/>
        /// </summary>
        public string AcKey { get; set; } = null!;
        /// <summary>
        /// Companion text to AcKey, declared non-null like AcKey.
        /// </summary>
        public string AcKeyView { get; set; } = null!;
        public string AcDocType { get; set; } = null!;
        /// <summary>
        /// Go to <see cref="THfShift"/>
        /// </summary>
        public string AcShift { get; set; } = null!;
        /// <summary>
        /// Shift name for AcShift; unlike AcShift it may be null.
        /// </summary>
        public string AcShiftName { get; set; }
        public string AcSuperior { get; set; }
        public string AcDept { get; set; }
        /// <summary>
        /// Non-nullable, so a row with no date reads as DateTime.MinValue.
        /// </summary>
        public DateTime AdDate { get; set; }
        /// <summary>
        /// Numeric status; AcStatusName holds its text and is declared non-null.
        /// </summary>
        public int AnStatus { get; set; }
        public string AcStatusName { get; set; } = null!;
        /// <summary>
        /// Nullable GDPR log id, where the other views declare theirs as non-nullable ints.
        /// </summary>
        public int? AnQidGdprlogP1 { get; set; }
        /// <summary>
        /// Task
        /// </summary>
        public int AnTaskQid { get; set; }
        /// <summary>
        /// Start and end are both optional; either can be set without the other.
        /// </summary>
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        /// <summary>
        /// Nullable, unlike AnDoneTime and AnPlanTime, which always carry a value.
        /// </summary>
        public decimal? AnTime { get; set; }
        public string AcFinished { get; set; }
        public string AcNote { get; set; }
        public int AnResourceQid { get; set; }

        /// <summary>
        /// Resource
        /// </summary>
        public string AcResursId { get; set; } = null!;
        public string AcResourceName { get; set; }
        public string AcWorker { get; set; }
        /// <summary>
        /// Work order Id - Go to <see cref="THfWoexSets"/>
        /// </summary>
        public int? AnWoexQid { get; set; }
        /// <summary>
        /// Work order No
        /// </summary>
        public string AcWokey { get; set; } = null!;
        /// <summary>
        /// Work order No View
        /// </summary>
        public string AcWokeyView { get; set; }
        /// <summary>
        /// Product (go to <see cref="THeSetItem"/>)
        /// </summary>
        public string AcProduct { get; set; }
        public string AcProductName { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        /// <summary>
        /// Planned quantity of the whole work order, separate from the per-task AnPlanQty below.
        /// </summary>
        public decimal? AnWoplanQty { get; set; }
        public decimal? AnQtySeries { get; set; }
        /// <summary>
        /// Nullable, so a task may have no work order item.
        /// </summary>
        public int? AnWoexItemQid { get; set; }
        /// <summary>
        /// Operation number
        /// </summary>
        public int? AnNo { get; set; }
        /// <summary>
        /// Operation - Go to <see cref="THeSetOper"/>
        /// </summary>
        public string AcOperation { get; set; }
        public string AcOperationName { get; set; }
        /// <summary>
        /// Quantity
        /// </summary>
        public decimal AnDoneQty { get; set; }
        /// <summary>
        /// Finished hours
        /// </summary>
        public decimal AnDoneTime { get; set; }
        /// <summary>
        /// Normative
        /// </summary>
        public decimal AnPlanQty { get; set; }
        /// <summary>
        /// Normative time
        /// </summary>
        public double AnPlanTime { get; set; }
        /// <summary>
        /// Nullable id that sits next to the THfWoexItemResource navigation.
        /// </summary>
        public int? AnWoexItemResourceQid { get; set; }

        /// <summary>
        /// The ForeignKey string names the key this navigation joins on; renaming either side
        /// breaks the mapping.
        /// </summary>
        [ForeignKey("AnWoexItemQid")]
        public virtual THfWoexItem THfWoexItem { get; set; }
        /// <summary>
        /// Both this navigation and the next join through AcWokey, so they resolve from the same
        /// work order number.
        /// </summary>
        [ForeignKey("AcWokey")]
        public virtual VHfWoexSetsItem VHfWoexSetsItem { get; set; }
        [ForeignKey("AcWokey")]
        public virtual THfWoexItemResource THfWoexItemResource { get; set; }
    }
}
