/*
 * Records one operation registration for a worker on a work-order item, with its event time and
 * type. Attribute-declared foreign keys link it to that item and to its work-order set row.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexRegOper
    {
        public string AcWorker { get; set; }
        public DateTime AdEventTime { get; set; }
        public string AcEventType { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public string AcDescr { get; set; }
        public string AcUm { get; set; }
        public string AcResursId { get; set; }
        public string AcFinished { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int AnUserChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int AnUserIns { get; set; }
        public string AcParentWorker { get; set; }
        public int AnQid { get; set; }
        public byte AnPriority { get; set; }
        public int? AnCalendarQid { get; set; }
        public string AcShift { get; set; }
        public string AcKeyView { get; set; }

        /// <summary>
        /// The composite key pairs AcKey and AnNo in that order, which has to match the order of
        /// THfWoexItem's key parts.
        /// </summary>
        [ForeignKey("AcKey,AnNo")]
        public virtual THfWoexItem THfWoexItem { get; set; }
        /// <summary>
        /// AcKey alone links to VhfWOExSetsItem, which exposes an AnWOExRegOper collection of this
        /// type.
        /// </summary>
        [ForeignKey("AcKey")]
        public virtual VhfWOExSetsItem VHfWoexSetsItem { get; set; }
    }
}
