/*
 * Mapping row that pairs a payment method code with AcFiscPayMethodCode for a fiscal template,
 * identified by its own AnQid key.
 */
#nullable disable
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    public class THeLinkFiscTemplatePayMet
    {
        [Key]
        public int AnQid { get; set; }
        /// <summary>
        /// AnFiscTemplateQid is nullable and has no navigation, so the template is matched by id
        /// alone.
        /// </summary>
        public int? AnFiscTemplateQid { get; set; }
        public string AcPayMethod { get; set; }
        [ForeignKey("AcPayMethod")]
        public VHeSetPayMet VHeSetPayMetNavigation { get; set; }
        public string AcFiscPayMethodCode { get; set; }
        public string AcCodeDataType { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
    }
}
