/*
 * Represents one daily-plan line that ties a task, a resource and a work-order item to planned and
 * done quantities and times. Of its three navigation properties, the two virtual ones can be
 * overridden by lazy-loading proxies. ThfWoExItem is not virtual, so it is filled only by explicit
 * loading, Include or assignment. VhfWOExSetsItem holds a collection of these rows.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class VHfDailyPlanItem
    {
        /// <summary>
        /// AnQid is the only 64-bit id; the other Qid fields are int or int?.
        /// </summary>
        public long AnQid { get; set; }
        public int AnDailyPlanQid { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string AcDocType { get; set; }
        public string AcShift { get; set; }
        public string AcShiftName { get; set; }
        public string AcSuperior { get; set; }
        public string AcDept { get; set; }
        public DateTime AdDate { get; set; }
        public int AnStatus { get; set; }
        public string AcStatusName { get; set; }
        public int? AnQidGdprlogP1 { get; set; }
        public int AnTaskQid { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public decimal? AnTime { get; set; }
        public string AcFinished { get; set; }
        public string AcNote { get; set; }
        public int AnResourceQid { get; set; }
        public string AcResursId { get; set; }
        public string AcResourceName { get; set; }
        public string AcWorker { get; set; }
        public int? AnWoexQid { get; set; }
        public string AcWokey { get; set; }
        public string AcWokeyView { get; set; }
        public string AcProduct { get; set; }
        public string AcProductName { get; set; }
        public DateTime? AdSchedEndTime { get; set; }
        public decimal? AnWoplanQty { get; set; }
        public decimal? AnQtySeries { get; set; }
        public int? AnWoexItemQid { get; set; }
        public int? AnNo { get; set; }
        public string AcOperation { get; set; }
        public string AcOperationName { get; set; }
        public decimal AnDoneQty { get; set; }
        public decimal AnDoneTime { get; set; }
        public decimal AnPlanQty { get; set; }
        /// <summary>
        /// AnPlanTime is a double while AnDoneTime and AnPlanQty are decimal, so comparing planned
        /// and done time needs an explicit conversion.
        /// </summary>
        public double AnPlanTime { get; set; }
        public THfWoexItem ThfWoExItem { get; set; }
        public virtual VhfWOExSetsItem VHfWoexSetsItem { get; set; }
        public virtual THfWoexItemResource THfWoexItemResource { get; set; }
    }
}
