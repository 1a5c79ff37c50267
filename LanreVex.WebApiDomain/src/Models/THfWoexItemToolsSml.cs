/*
 * Records one tool line with its own name and unit text, attached to a THfWoexItemResource through
 * AnResursQid and gathered in that resource's THfWoexItemToolsSmls set. AcToolSmlNavigation also
 * links the line to a THeSetItem.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THfWoexItemToolsSml
    {
        public int AnSubNo { get; set; }
        public string AcToolSml { get; set; }
        public string AcToolSmlName { get; set; }
        public string AcToolSmlUm { get; set; }
        public double? AnQty { get; set; }
        public string AcNote { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public int AnQid { get; set; }
        public int AnResursQid { get; set; }

        public virtual THfWoexItemResource AnResursQ { get; set; }
        /// <summary>
        /// AcToolSmlName and AcToolSmlUm are stored on this row beside the navigation. Nothing here
        /// keeps them in step with the linked THeSetItem.
        /// </summary>
        public virtual THeSetItem AcToolSmlNavigation { get; set; }
    }
}
