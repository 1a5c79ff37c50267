/*
 * Records one tool, named by AcToolId with a sub number, quantity and note, attached to a
 * THfWoexItemResource through AnResursQid. The resource gathers these rows in its THfWoexItemTools
 * set.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexItemTool
    {
        public int AnSubNo { get; set; }
        public string AcToolId { get; set; }
        public double? AnQty { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcNote { get; set; }
        public int AnQid { get; set; }
        /// <summary>
        /// A plain int, so every tool row refers to a resource key, 0 until set.
        /// </summary>
        public int AnResursQid { get; set; }

        public virtual THfWoexItemResource AnResursQ { get; set; }
    }
}
