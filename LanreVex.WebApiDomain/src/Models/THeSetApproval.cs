/*
 * Holds one approval setting: a type, a month count, optional workflow ids, and an optional
 * validity window with a note.
 */
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Models
{
    public class THeSetApproval
    {
        public int AnQid { get; set; }
        public string AcType { get; set; }
        public int AnMonths { get; set; }
        public int? AnWorkflowId { get; set; }
        public int? AnWorkflowDelId { get; set; }
        /// <summary>
        /// Both ends of the validity window are nullable, so a row may have no start date, no end
        /// date, or neither.
        /// </summary>
        public DateTime? AdValidFrom { get; set; }
        public DateTime? AdValidTo { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
