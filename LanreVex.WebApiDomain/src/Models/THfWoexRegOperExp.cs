/*
 * Holds one operation entry with its worker, key and line numbers, begin and end times, good,
 * scrap and hold-up pieces, ratified values and a string AcExported field. It also has virtual
 * navigations to the item, the work order, the resource and the priority. None of these
 * navigations carries a ForeignKey attribute, so EF takes their keys from convention or fluent
 * configuration.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexRegOperExp
    {
        public string AcWorker { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public int AnSubNo { get; set; }
        public string AcIdent { get; set; }
        public string AcDescr { get; set; }
        public string AcUm { get; set; }
        public string AcResursId { get; set; }
        public decimal? AnTime { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdBeginTime { get; set; }
        public DateTime? AdEndTime { get; set; }
        public decimal? AnGoodPcs { get; set; }
        public decimal? AnScrapPcs { get; set; }
        public decimal? AnHoldUp { get; set; }
        public string AcEt { get; set; }
        /// <summary>
        /// AnTn and AnTpf are double? here, unlike the decimal? pair with the same names in
        /// THfWoexItemWork, while AnTime and the piece counts are decimal?.
        /// </summary>
        public double? AnTn { get; set; }
        public double? AnTpf { get; set; }
        public string AcWorkTimeType { get; set; }
        public decimal? AnRatifyPcs { get; set; }
        public decimal? AnRatifyTime { get; set; }
        public string AcNote { get; set; }
        public string AcExported { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public string AcParentWorker { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// AnRepairQty is a non-nullable double here and reads as 0 when unset.
        /// </summary>
        public double AnRepairQty { get; set; }
        public byte AnPriority { get; set; }
        public int? AnCalendarQid { get; set; }
        public string AcShift { get; set; }

        public virtual THeSetItem AcIdentNavigation { get; set; }
        public virtual THfWoex AcKeyNavigation { get; set; }
        public virtual THfSetResurs AcResurs { get; set; }
        public virtual THfResourcePriority AnPriorityNavigation { get; set; }
        public string AcKeyView { get; set; }
    }
}
