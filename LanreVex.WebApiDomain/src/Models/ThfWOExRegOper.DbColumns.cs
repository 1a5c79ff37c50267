/*
 * Maps one database row to plain properties and links it to two related entities through its key
 * columns with foreign-key navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class ThfWOExRegOper
    {
        public string acWorker { get; set; }
        public DateTime adEventTime { get; set; }
        public string acEventType { get; set; }
        public string acKey { get; set; }
        public int anNo { get; set; }
        public string acIdent { get; set; }
        public string acDescr { get; set; }
        public string acUM { get; set; }
        public string acResursID { get; set; }
        public string acFinished { get; set; }
        public DateTime adTimeChg { get; set; }
        public int anUserChg { get; set; }
        public DateTime adTimeIns { get; set; }
        public int anUserIns { get; set; }
        public string acParentWorker { get; set; }
        public int anQId { get; set; }
        public int anPriority { get; set; }
        /// <summary>
        /// The only nullable number here, so a row may carry no value in this column.
        /// </summary>
        public int? anCalendarQId { get; set; }
        public string acShift { get; set; }
        public string acKeyView { get; set; }

        /// <summary>
        /// The composite key pairs acKey with anNo in that order, which must match THfWoexItem's
        /// key order.
        /// </summary>
        [ForeignKey("acKey,anNo")]
        public virtual THfWoexItem ThfWoExItem { get; set; }
        /// <summary>
        /// Only acKey links to VhfWOExSetsItem, so rows differing just in anNo share one item.
        /// </summary>
        [ForeignKey("acKey")]
        public virtual VhfWOExSetsItem VhfWOExSetsItem { get; set; }
    }
}
