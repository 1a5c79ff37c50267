/*
 * Mapping row pairing a unit of measure from THeSetUm with AcFiscUmcode for a fiscal template,
 * keyed by AnQid.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkFiscTemplateUm
    {
        [Key]
        public int AnQid { get; set; }
        public int? AnFiscTemplateQid { get; set; }
        public string AcUm { get; set; }
        /// <summary>
        /// AcUm backs THeSetUmNavigation; the nullable AnFiscTemplateQid has no navigation and is
        /// matched by id.
        /// </summary>
        [ForeignKey("AcUm")]
        public THeSetUm THeSetUmNavigation { get; set; }
        public string AcFiscUmcode { get; set; }
        public string AcCodeDataType { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
