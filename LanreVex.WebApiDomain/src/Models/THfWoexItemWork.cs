/*
 * Records one work entry with its worker, quantities, times, scrap, hold-up and ratified values,
 * plus links to an item, a resource and a work-order item. Most numeric fields are nullable. AnNo,
 * AnVariant, AnSubNo and AnQid are not nullable and read as 0 when unset.
 */
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexItemWork
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcWorker { get; set; }
        public string AcIdent { get; set; }
        public decimal? AnQty { get; set; }
        public decimal? AnPlanQty { get; set; }
        public decimal? AnTime { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public byte AnVariant { get; set; }
        public decimal? AnScrapPcs { get; set; }
        public decimal? AnHoldUp { get; set; }
        public string AcHoldUpType { get; set; }
        public DateTime? AdBeginTime { get; set; }
        public DateTime? AdEndTime { get; set; }
        public string AcEt { get; set; }
        public string AcWorkTimeType { get; set; }
        public decimal? AnRatifyPcs { get; set; }
        public decimal? AnRatifyTime { get; set; }
        public int AnSubNo { get; set; }
        public string AcNote { get; set; }
        public string AcParentWorker { get; set; }
        public decimal? AnTn { get; set; }
        public decimal? AnTpf { get; set; }
        public decimal? AnPrice { get; set; }
        public string AcLnkKey { get; set; }
        public int? AnLnkNo { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AnRepairQty is double? while the other quantities are decimal?, so combining them needs
        /// a cast.
        /// </summary>
        public double? AnRepairQty { get; set; }
        public string AcResursId { get; set; }
        public int? AnCalendarQid { get; set; }
        public string AcShift { get; set; }
        public int? AnMoveItemQid { get; set; }
        public int? AnWorkId { get; set; }

        /// <summary>
        /// Two navigations target THfWoexItem. Only this one is virtual and so open to lazy-loading
        /// proxies; AcWoExItemNavigation below is filled only by explicit loading, Include or
        /// assignment.
        /// </summary>
        public virtual THfWoexItem WoExitemNavigation { get; set; }
        public THeSetItem AcIdentNavigation { get; set; }
        public THfSetResurs AcResurs { get; set; }
        public THfWoexItem AcWoExItemNavigation { get; set; }
        /// <summary>
        /// AnWoexItemQid is nullable, so a row can exist without a value here.
        /// </summary>
        public int? AnWoexItemQid { get; set; }
    }
}
